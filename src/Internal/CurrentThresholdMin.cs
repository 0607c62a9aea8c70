using NationalInstruments.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.InstrumentFramework.Resources;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents the minimum value of the current threshold attribute.
    /// </summary>
    internal sealed class CurrentThresholdMin : BaseDoubleDriverAttribute, IDriverAttribute
    {
        #region [Member Attribute]

        /// <summary>
        /// Tag of the attribute.
        /// </summary>
        #endregion [Member Attribute]
        private const string AttributeTag = "DAQmx.AI.CurrentThresholdDetection.Min";

        #region [Member Attribute]

        /// <summary>
        /// Number formatter.
        /// </summary>
        #endregion [Member Attribute]
        private static readonly DoubleValueFormatter DoubleValueFormatter = new DoubleValueFormatter(
            DoubleFormattingMode.SignificantDigits,
            10,
            false,
            UnitsFactory.CreateMetricUnits(Units.Ampere),
            -1,
            default(MetricValueFormat));

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentThresholdMin" /> class.
        /// </summary>
        #endregion [Constructor Attribute]
        public CurrentThresholdMin()
            : base(Strings.CurrentThresholdMin, 0, DoubleValueFormatter)
        {
        }

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="CurrentThresholdMin" /> class by copy.
        /// </summary>
        #endregion [Constructor Attribute]
        public CurrentThresholdMin(CurrentThresholdMin that)
            : base(that)
        {
        }

        #region [Property Attribute]

        /// <summary>Gets the tag identifying the attribute</summary>
        #endregion [Property Attribute]
        public override string Tag
        {
            // The same tag is returned as the serialization key, so changing it breaks saved
            // settings.
            get { return AttributeTag; }
        }

        #region [Property Attribute]

        /// <summary>
        /// Gets the serialization key of the attribute.
        /// </summary>
        #endregion [Property Attribute]
        public override string SerializationKey
        {
            get { return AttributeTag; }
        }

        #region [Member Attribute]

        /// <summary>
        /// Gets the driver attribute value.
        /// </summary>
        /// <param name="driverOperations">A reference to the driver proxy provider.</param>
        /// <param name="channelName">Name of the channel (Analog Input).</param>
        /// <returns>
        /// A <see cref="double" /> that represents the attribute value.
        /// </returns>
        #endregion [Member Attribute]
        public override double GetDriverAttributeValue(IDriverOperations driverOperations, string channelName)
        {
            // The driver call reports the lower limit through an out parameter.
            double value;
            ((DriverOperations)driverOperations)
                .Task.GetAIInputLimitsFaultDetectLowerLimit(channelName, out value);
            return value;
        }

        #region [Member Attribute]

        /// <summary>
        /// Sets the driver attribute value.
        /// </summary>
        /// <param name="driverOperations">A reference to the driver proxy provider.</param>
        /// <param name="channelName">Name of the channel (Analog Input).</param>
        /// <param name="value">Value of the attribute to be set.</param>
        #endregion [Member Attribute]
        public override void SetDriverAttributeValue(IDriverOperations driverOperations, string channelName, double value)
        {
            ((DriverOperations)driverOperations)
                .Task.SetAIInputLimitsFaultDetectLowerLimit(channelName, value);
        }

        #region [Member Attribute]

        /// <summary>
        /// Queries if the attribute is supported by the device.
        /// </summary>
        /// <param name="device">The device to query information about.</param>
        /// <returns>
        /// <see langword="true"/> if the attribute is supported; otherwise, <see langword="false"/>.
        /// </returns>
        #endregion [Member Attribute]
        public override bool IsDriverAttributeSupported(IAnalogInputDevice device)
        {
            // Both limits follow the same support flag as the enable attribute, so all three
            // appear or disappear together.
            return device.SupportsCurrentThresholdDetection;
        }

        #region [Member Attribute]

        /// <summary>
        /// Duplicates the attribute.
        /// </summary>
        /// <returns>The duplicated attribute.</returns>
        #endregion [Member Attribute]
        public IDriverAttribute Duplicate()
        {
            return new CurrentThresholdMin(this);
        }
    }
}
