using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.InstrumentFramework.Resources;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents the attribute that enables the anti-aliasing filter.
    /// </summary>
    internal sealed class FilterEnableAttribute : BooleanAttribute, IDriverAttribute
    {
        #region [Member Attribute]

        /// <summary>
        /// Tag of the attribute.
        /// </summary>
        #endregion [Member Attribute]
        private const string AttributeTag = "DAQmx.AI.Filter.Enable";

        #region [Member Attribute]

        /// <summary>
        /// Previous source.
        /// </summary>
        #endregion [Member Attribute]
        private string previousSource = string.Empty;

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterEnableAttribute" /> class.
        /// </summary>
        #endregion [Constructor Attribute]
        public FilterEnableAttribute()
            : base(
                AttributeAccessBehavior.AlwaysReadWrite, 
                UpdateBehavior.UseDeferredUpdate, 
                new HelpSource(), 
                false, 
                NationalInstruments.InstrumentFramework.Resources.Strings.True,
                NationalInstruments.InstrumentFramework.Resources.Strings.False)
        {
            // This attribute is AlwaysReadWrite, unlike the MonitorModeReadOnly chop and threshold
            // enables.
            Label = Strings.FilterEnable;
            HelpSource.UpdateIdentifier(AttributeTag);
            DisableThrowOnFailedVerification();
        }

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterEnableAttribute" /> class by copy.
        /// </summary>
        #endregion [Constructor Attribute]
        public FilterEnableAttribute(FilterEnableAttribute that)
            : base(that)
        {
            // The copy constructor carries over the base state and label; previousSource restarts
            // empty, so the copy reloads the device default on its first check.
            Label = that.Label;
        }

        #region [Property Attribute]

        /// <summary>
        /// Every instance of an attribute in a session needs a unique value for this property.
        /// </summary>
        #endregion [Property Attribute]
        public string Grouping
        {
            get { return string.Empty; }
        }

        #region [Property Attribute]

        /// <summary>Gets the tag identifying the attribute</summary>
        #endregion [Property Attribute]
        public string Tag
        {
            get { return AttributeTag; }
        }

        #region [Property Attribute]

        /// <summary>
        /// Gets the serialization key of the attribute.
        /// </summary>
        #endregion [Property Attribute]
        public string SerializationKey
        {
            get { return Tag; }
        }

        #region [Member Attribute]

        /// <summary>
        /// Configures the driver.
        /// </summary>
        /// <param name="driverOperations">A reference to the driver proxy provider.</param>
        /// <param name="channelParameters">The channel parameters applicable to this attribute.</param>
        #endregion [Member Attribute]
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // CheckState may also overwrite CurrentValue with the device default when Source has
            // changed.
            CheckState(driverOperations, channelParameters);

            if (!Available)
            {
                return;
            }

            var driver = (DriverOperations)driverOperations;
            // On devices without per-channel filter settings this returns an empty string, so the
            // setting applies to the whole task.
            var convertedChannelName = FilterHelpers.GetDriverChannelString(
                channelParameters, 
                driverOperations.DeviceManager, 
                driver.ReflectionFactory);
            // The driver takes an integer flag: 1 when enabled, 0 when disabled.
            driver.Task.SetAIFilterEnable(convertedChannelName, CurrentValue ? 1 : 0);
        }

        #region [Member Attribute]

        /// <summary>
        /// Queries the driver for the attribute's value.
        /// </summary>
        /// <param name="driverOperations">A reference to the driver proxy provider.</param>
        /// <param name="channelParameters">The channel parameters applicable to this attribute.</param>
        #endregion [Member Attribute]
        public void Query(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            CheckState(driverOperations, channelParameters);

            if (!Available)
            {
                return;
            }

            int filterEnable;
            var driver = (DriverOperations)driverOperations;
            var convertedChannelName = FilterHelpers.GetDriverChannelString(
                channelParameters, 
                driverOperations.DeviceManager, 
                driver.ReflectionFactory);
            driver.Task.GetAIFilterEnable(convertedChannelName, out filterEnable);
            // Any non-zero driver value is taken as enabled.
            CurrentValue = filterEnable != 0;
            
            // Running the check again after the read lets a Source change reset the value and
            // re-apply FilterMustBeEnabled.
            CheckState(driverOperations, channelParameters);
        }

        #region [Member Attribute]

        /// <summary>
        /// Duplicates the attribute.
        /// </summary>
        /// <returns>The duplicated attribute.</returns>
        #endregion [Member Attribute]
        public IDriverAttribute Duplicate()
        {
            return new FilterEnableAttribute(this);
        }

        #region [Member Attribute]

        /// <summary>
        /// Checks if the attribute is available.
        /// </summary>
        /// <param name="driverOperations">A reference to the driver proxy provider.</param>
        /// <param name="channelParameters">The channel parameters applicable to this attribute.</param>
        #endregion [Member Attribute]
        private void CheckState(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            var data = ((DriverOperations)driverOperations).ReflectionFactory
                .CreateDevice(driverOperations.DeviceManager, channelParameters.Source);
            if (!data.SupportsFilterEnable)
            {
                MarkNotAvailable();
                return;
            }

            MarkAvailable();

            // When the source of this attribute updates (e.g. from dev1/ai0 to dev1/ai1),
            // the value of FilterEnable needs to be updated immediately, because the filter order
            // value can change as a result, and the filter order attribute doesn't query for a range
            // of values if the filter enable is not up to date.
            if (channelParameters.Source != previousSource)
            {
                previousSource = channelParameters.Source;
                // A value the user set on the previous channel is replaced by the new device's
                // default.
                CurrentValue = data.DefaultFilterEnableValue;
            }

            // If the filter *must* be enabled, mark this attribute as unavailable so that the
            // user can't disable it.
            if (data.FilterMustBeEnabled)
            {
                // Marking it unavailable happens after the default is loaded, so a filter that
                // must be on still gets its device default value.
                MarkNotAvailable();
            }
        }
    }
}
