namespace NationalInstruments.InstrumentFramework.DAQmx
{
    using NationalInstruments.DAQmx.NameValidation;
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;
    using NationalInstruments.InstrumentFramework.Document.SourceModel;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Base driver factory for DAQmx.
    /// </summary>
    public abstract class BaseDriverFactory : NationalInstruments.InstrumentFramework.BaseDriverFactory
    {
        /// <summary>
        /// Indicates whether DAQmx supports offline devices.
        /// </summary>
        public const bool SupportsOfflineDevices = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseDriverFactory"/> class.
        /// </summary>
        public BaseDriverFactory(IMergeScript mergeScript)
            : base(mergeScript)
        {
        }

        /// <inheritdoc/>
        public override IDriverUtility DriverUtility { get; } = new NullDriverUtility();

        /// <inheritdoc/>
        public override INameValidator CreateNameValidator()
        {
            // Each call returns a new validator; none is shared between callers.
            return new NationalInstruments.DAQmx.NameValidation.NameValidator();
        }

        /// <inheritdoc/>
        public override string CreatePanelMergeScript(string taskName, string configuration, ICeipLogger logger)
        {
            // The cast assumes that PanelMergeScript.Instance is a MergeScript and throws
            // InvalidCastException if it is not.
            return ((MergeScript)PanelMergeScript.Instance).CreateMergeScriptString(taskName, configuration, logger);
        }

        /// <inheritdoc/>
        public override IExceptionTranslator CreateDriverExceptionTranslator()
        {
            return new AnalogInput.Internal.DriverExceptionTranslator();
        }

        /// <inheritdoc/>
        public override IDriverDeployment CreateDriverDeployment()
        {
            return new DriverDeployment();
        }

        /// <inheritdoc/>
        public override void InitializeNewTask(ITask task)
        {
            // The base initialization runs first so that the task is fully set up before its
            // signature is replaced.
            base.InitializeNewTask(task);

            // Create a task dependency on the new DAQmx UDR class
            var dependency = TaskDependencyContent.Create(ElementCreateInfo.ForNew);
            // This links every new task to the shared NI.DAQmx Types.udr Task type, which lets
            // tasks refer to the common type definitions. The cast below requires the concrete
            // Task type.
            dependency.DependencyName = SourceModel.UdrClassTypes.TaskQualifiedName;
            ((Task)task).SetSignature(dependency);
        }
    }
}
