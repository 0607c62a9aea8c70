using System;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.InstrumentFramework.Resources;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents the Chop Enable attribute.
    /// </summary>
    internal sealed class ChopEnableAttribute : BooleanAttribute, IDriverAttribute
    {
        #region [Member Attribute]

        /// <summary>
        /// Tag of the attribute.
        /// </summary>
        #endregion [Member Attribute]
        private const string Identifier = "DAQmx.AI.Chop.Enable";

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="ChopEnableAttribute" /> class by copy.
        /// </summary>
        #endregion [Constructor Attribute]
        public ChopEnableAttribute(ChopEnableAttribute that)
            : base(that)
        {
            // The copy constructor carries over the label but, unlike the default constructor,
            // does not call HelpSource.UpdateIdentifier or DisableThrowOnFailedVerification
            // itself.
            Label = that.Label;
        }

        #region [Constructor Attribute]

        /// <summary>
        /// Constructs and initializes a new instance of the <see cref="ChopEnableAttribute" /> class.
        /// </summary>
        #endregion [Constructor Attribute]
        public ChopEnableAttribute()
            : base(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.UseDeferredUpdate, new HelpSource(), false, NationalInstruments.InstrumentFramework.Resources.Strings.True, NationalInstruments.InstrumentFramework.Resources.Strings.False)
        {
            Label = Strings.ChopEnable;
            // The help entry is keyed by the same tag that Tag and SerializationKey return, so
            // renaming Identifier changes all three together.
            HelpSource.UpdateIdentifier(Identifier);
            // Verification failures are not raised as exceptions for this attribute.
            DisableThrowOnFailedVerification();
        }

        #region [Property Attribute]

        /// <summary>
        /// Every instance of an attribute in a session needs a unique value for this property.
        /// </summary>
        #endregion [Property Attribute]
        public string Grouping
        {
            // Every instance returns the same empty grouping, so this attribute never
            // distinguishes instances by grouping.
            get { return string.Empty; }
        }

        #region [Property Attribute]

        /// <summary>Gets the tag identifying the attribute</summary>
        #endregion [Property Attribute]
        public string Tag
        {
            // The tag also serves as the serialization key, so changing Identifier breaks saved
            // configurations that use the old key.
            get { return Identifier; }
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
        /// <param name="driverOperations">A reference to the driver.</param>
        /// <param name="channelParameters">The channel parameters applicable to this attribute.</param>
        #endregion [Member Attribute]
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            var driver = (DriverOperations)driverOperations;
            // Device support is looked up again on every call, so a change of Source is reflected
            // without any cached state.
            var data = driver.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source);
            if (!data.SupportsChopEnable)
            {
                // On a device without chop support nothing is written to the driver and the
                // attribute is shown as unavailable.
                MarkNotAvailable();
                return;
            }

            MarkAvailable();
            // The driver takes an integer flag, so the boolean is converted to 1 for true and 0
            // for false.
            driver.Task.SetAIChopEnable(channelParameters.Source, Convert.ToInt32(CurrentValueInternal));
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
            var driver = (DriverOperations)driverOperations;
            var data = driver.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source);
            if (!data.SupportsChopEnable)
            {
                MarkNotAvailable();
                return;
            }

            MarkAvailable();
            // Initialised only because the value is then passed as an out argument.
            var enable = 0;
            driver.Task.GetAIChopEnable(channelParameters.Source, out enable);
            // Any non-zero value read back from the driver counts as enabled.
            CurrentValue = Convert.ToBoolean(enable);
        }

        #region [Member Attribute]

        /// <summary>
        /// Duplicates the attribute.
        /// </summary>
        /// <returns>The duplicated attribute.</returns>
        #endregion [Member Attribute]
        public IDriverAttribute Duplicate()
        {
            return new ChopEnableAttribute(this);
        }
    }
}
