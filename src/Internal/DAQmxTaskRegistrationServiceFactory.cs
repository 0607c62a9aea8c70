using NationalInstruments.Core;
using NationalInstruments.InstrumentFramework.Document.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// A Task Registry Factory for DAQmx Tasks.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(UdrResourceRegistrationService))]
    [BindsToModelDefinitionType("NationalInstruments.InstrumentFramework.Document.SourceModel.Task")]
    [BindOnTargeted]
    [RequiredKeyword("DAQmx")]
    internal class DAQmxTaskRegistrationServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Construction method for registration services.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // A new service instance is created on every call.
            return new DAQmxTaskRegistrationService();
        }

        /// <summary>
        /// Service factory implementation for DAQmx Tasks
        /// </summary>
        private class DAQmxTaskRegistrationService : UdrResourceRegistrationService
        {
            /// <summary>
            /// Namespace in the UDR.
            /// </summary>
            protected override string UdrNamespace => "Types.udr";

            /// <summary>
            /// Class in UDR.
            /// </summary>
            protected override string UdrClass => "Task";

            /// <summary>
            /// Gets the name of the qualified resource
            /// </summary>
            /// <param name="resourceQualifiedName">QualifiedName of the resource</param>
            protected override string GetName(QualifiedName resourceQualifiedName)
            {
                // The display name comes from the task document's conversion of the relative
                // qualified name.
                return TaskDocument.ConvertRelativeQualifiedNameToDisplayName(resourceQualifiedName);
            }
        }

    }
}
