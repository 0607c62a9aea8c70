using System;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using AnalogInputDriverOperations = NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// A Boolean attribute that controls the enabling of power fault detection.
    /// </summary>
    internal sealed class PowerFaultDetectionEnable : BooleanAttribute, IDriverAttribute
    {
        private const string AttributeTag = "DAQmx.AI.PowerFaultDetection.Enable";
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerFaultDetectionEnable"/> class.
        /// </summary>
        public PowerFaultDetectionEnable()
            : base(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.NotifyIfSucceeded, new HelpSource(), false, 
                    NationalInstruments.InstrumentFramework.Resources.Strings.True, NationalInstruments.InstrumentFramework.Resources.Strings.False)
        {
            Label = Strings.PowerFaultDetectionEnable;
            HelpSource.UpdateIdentifier(AttributeTag);
            // Verification failures do not throw.
            DisableThrowOnFailedVerification();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerFaultDetectionEnable"/> class.
        /// </summary>
        public PowerFaultDetectionEnable(PowerFaultDetectionEnable that)
            : base(that)
        {
            Label = that.Label;
            HelpSource.UpdateIdentifier(AttributeTag);
        }

        #endregion
        #region IAttribute Members

        /// <summary>
        /// Gets the grouping the attribute is part of.
        /// </summary>
        public string Grouping
        {
            get { return String.Empty; }
        }

        /// <summary>
        /// Gets the attribute tag.
        /// </summary>
        public string Tag
        {
            get { return AttributeTag; }
        }

        /// <summary>
        /// Gets the serialization key used to identify this attribute for exchange.
        /// </summary>
        public string SerializationKey
        {
            get { return Tag; }
        }

        #endregion

        #region IDriverAttribute Members

        /// <inheritdoc />
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // Availability is checked again on each call because the device is resolved from the
            // channel source each time.
            CheckState(driverOperations, channelParameters);

            if(Available == false)
                return;
            
            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations) driverOperations;
            // An empty channel string applies the setting at task level rather than to one
            // channel.
            analogInputDriverOperations.Task.SetAIPowerSupplyFaultDetectEnable(String.Empty, (CurrentValue ? 1 : 0));       
        }

        /// <inheritdoc />
        public void Query(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            CheckState(driverOperations, channelParameters);

            if (Available == false)
                return;

            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations) driverOperations;
            
            int value;
            analogInputDriverOperations.Task.GetAIPowerSupplyFaultDetectEnable(string.Empty, out value);
            // Any nonzero driver value counts as enabled.
            CurrentValue = (value != 0);

            // Rechecked after the read so availability reflects the device state after the query.
            CheckState(driverOperations, channelParameters);
        }

        /// <inheritdoc />
        public IDriverAttribute Duplicate()
        {
            return new PowerFaultDetectionEnable(this);
        }
        #endregion

        /// <summary>
        /// Checks the state of the attribute and marks it as available or not available based on whether
        /// the device supports power fault detection.
        /// </summary>
        /// <param name="driverOperations">The driver operations for the channel.</param>
        /// <param name="channelParameters">The parameters of the channel.</param>
        private void CheckState(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations)driverOperations;

            IAnalogInputDevice device = analogInputDriverOperations.ReflectionFactory.CreateDevice(
                driverOperations.DeviceManager,
                channelParameters.Source, null);

            if (device.SupportsPowerFaultDetection == false)
            {
                MarkNotAvailable();
                return;
            }

            MarkAvailable();
        }
    }
}
