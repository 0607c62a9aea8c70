using System;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents the ADC Timing Mode attribute support.
    /// </summary>
    internal sealed class ADCCustomTimingModeDriverAttribute : IntegerAttribute, IDriverAttribute
    {
        private const string AttributeTag = "DAQmx.AI.ADCCustomTimingMode";

        /// <summary>
        /// Initializes a new instance of the <see cref="ADCCustomTimingModeDriverAttribute"/> class.
        /// </summary>
        public ADCCustomTimingModeDriverAttribute()
            : base(AttributeAccessBehavior.AlwaysReadWrite,
                   UpdateBehavior.ApplyTaskIfRunning,
                   new HelpSource(),
                   0,
                   10,
                   0,
                   0,
                   new IntegerValueFormatter(UnitsFactory.CreateIntegerUnits(Units.None)))
        {
            // Using this constructor also updates the UnitsExpression property
            Label = Strings.ADCCustomTimingMode;
            // The help entry is keyed by the same tag used for exchange and serialization.
            HelpSource.UpdateIdentifier(AttributeTag);
            // A failed verification does not throw, so values outside the range can be set without
            // an exception.
            DisableThrowOnFailedVerification();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ADCCustomTimingModeDriverAttribute"/> class.
        /// </summary>
        /// <param name="that">The attribute instance from which to copy field values.</param>
        public ADCCustomTimingModeDriverAttribute(ADCCustomTimingModeDriverAttribute that)
            : base(that)
        {
            Label = that.Label;
        }

        #region IDriverAttribute

        /// <summary>
        /// Gets a string that is the group label for the attribute.
        /// </summary>
        /// <value>String.Empty</value>
        public string Grouping
        {
            get { return string.Empty; }
        }
        #endregion

        #region IAttributeExchange

        /// <summary>
        /// Gets the name by which the attribute may be located in an
        /// attribute exchange.
        /// </summary>
        public string Tag
        {
            get { return AttributeTag; }
        }

        #endregion

        #region IAttribute

        /// <summary>
        /// Gets the name by which instances of this attribute will be identified
        /// if they are serialized.
        /// </summary>
        public string SerializationKey
        {
            get { return Tag; }
        }

        #endregion

        #region IDriverAttribute

        /// <summary>
        /// Configures the device using the current value of the attribute.
        /// </summary>
        /// <param name="driverOperations">The driver driverOperations class with which to access the
        /// device.</param>
        /// <param name="channelParameters">The initialized channel parameters.</param>
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // The state is refreshed before the write, so an unsupported device skips it and the
            // value is clamped to the device range first.
            CheckState(driverOperations, channelParameters);
            if(!Available)
            {
                return;
            }

            // The attribute range starts at 0, so the cast to uint does not wrap for values that
            // pass the range.
            uint currentValue = (uint)CurrentValue;
            ((BaseDriverOperations)driverOperations).Task.SetAIADCCustomTimingMode(channelParameters.Name, currentValue);
        }

        /// <summary>
        /// Queries the device to update the attribute value.
        /// </summary>
        /// <param name="driverOperations">The driver driverOperations class with which to access the
        /// device.</param>
        /// <param name="channelParameters">The initialized channel parameters.</param>
        public void Query(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // The state is refreshed before the read, so an unsupported device skips it.
            CheckState(driverOperations, channelParameters);
            if(!Available)
            {
                return;
            }

            uint adcCustomTimingMode;
            ((BaseDriverOperations)driverOperations).Task.GetAIADCCustomTimingMode(channelParameters.Name, out adcCustomTimingMode);
            CurrentValue = Convert.ToInt64(adcCustomTimingMode);
            // Rechecked after reading so that the read value is clamped to the device range.
            CheckState(driverOperations, channelParameters);
        }

        /// <summary>
        /// Returns a copy of the attribute.
        /// </summary>
        /// <returns>A copy of the attribute.</returns>
        public IDriverAttribute Duplicate()
        {
            return new ADCCustomTimingModeDriverAttribute(this);
        }
        #endregion

        /// <summary>
        /// Determines if the ADCTimingMode custom argument is supported by the device
        /// and updates the attribute information based upon the device driver capabilities.
        /// </summary>
        /// <param name="driverOperations">The driver driverOperations class with which to access the
        /// device.</param>
        /// <param name="channelParameters">The initialized channel parameters.</param>
        private void CheckState(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // Requires the analog input driver operations; any other type throws an
            // InvalidCastException.
            var inputOperations = (AnalogInput.Internal.DriverOperations)driverOperations;
            var device = inputOperations.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source, null);

            var supportedADCTimingModes = device.SupportedADCTimingModes.ToArray();
            if(!supportedADCTimingModes.Contains(ADCTimingMode.Custom))
            {
                // The attribute is offered only when the device supports the Custom timing mode.
                MarkNotAvailable();
                return;
            }

            MarkAvailable();

            var properties = device.ADCCustomTimingModeRange.ToArray();
            // With fewer than two range entries the bounds become 0 to uint.MaxValue and the value
            // is reset to 0.
            if(properties.Length < 2)
            {
                UpdateRangeAndValue(0, 0, uint.MaxValue, Units);
            }
            else
            {
                var minValue = properties[0];
                var maxValue = properties[1];
                // Clamp example: range [1, 5] with a current value of 8 gives 5; a current value
                // of 0 gives 1.
                var currentValue = Math.Max(Math.Min(CurrentValue, maxValue), minValue);
                UpdateRangeAndValue(currentValue, minValue, maxValue, Units);
            }
        }

    }
}
