using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.InstrumentFramework.Resources;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents the attribute that enables current threshold detection.
    /// </summary>
    internal sealed class CurrentThresholdDetectionEnable : BooleanAttribute, IDriverAttribute
    {
        #region [Member Attribute]

        /// <summary>
        /// Tag of the attribute.
        /// </summary>
        #endregion [Member Attribute]
        private const string AttributeTag = "DAQmx.AI.CurrentThresholdDetection.Enable";

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentThresholdDetectionEnable" /> class.
        /// </summary>
        #endregion [Constructor Attribute]
        public CurrentThresholdDetectionEnable()
            : base(
                AttributeAccessBehavior.MonitorModeReadOnly,
                UpdateBehavior.UseDeferredUpdate,
                new HelpSource(),
                false,
                NationalInstruments.InstrumentFramework.Resources.Strings.True,
                NationalInstruments.InstrumentFramework.Resources.Strings.False)
        {
            // The help entry is keyed by the same tag that Tag and SerializationKey return.
            Label = Strings.CurrentThresholdDetectionEnable;
            HelpSource.UpdateIdentifier(AttributeTag);
            // Verification failures are not raised as exceptions for this attribute.
            DisableThrowOnFailedVerification();
        }

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentThresholdDetectionEnable" /> class by copy.
        /// </summary>
        #endregion [Constructor Attribute]
        public CurrentThresholdDetectionEnable(CurrentThresholdDetectionEnable that)
            : base(that)
        {
            Label = that.Label;
            // Unlike the copy constructors of the other boolean attributes, this one re-registers
            // the help identifier on the copy.
            HelpSource.UpdateIdentifier(AttributeTag);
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
            // The tag doubles as the serialization key, so renaming it breaks previously saved
            // settings.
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
            // Availability has to be refreshed before the check below, since Source may now name a
            // different device.
            CheckState(driverOperations, channelParameters);

            if (!Available)
            {
                return;
            }

            ((DriverOperations)driverOperations)
                .Task.SetAIInputLimitsFaultDetectEnable(channelParameters.Name, CurrentValue ? 1 : 0);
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

            int enable;
            ((DriverOperations)driverOperations)
                .Task.GetAIInputLimitsFaultDetectEnable(channelParameters.Name, out enable);
            // Any non-zero driver value is taken as enabled.
            CurrentValue = enable != 0;

            // Availability is checked again after the read, so the final state matches the device
            // as it is after the query.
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
            return new CurrentThresholdDetectionEnable(this);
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
            // Availability depends only on the device's SupportsCurrentThresholdDetection flag,
            // not on the enable value itself.
            var data = ((DriverOperations)driverOperations).ReflectionFactory
                .CreateDevice(driverOperations.DeviceManager, channelParameters.Source);
            if (!data.SupportsCurrentThresholdDetection)
            {
                // Marking the attribute unavailable makes Configure and Query return without
                // touching the driver.
                MarkNotAvailable();
                return;
            }

            MarkAvailable();
        }
    }
}
