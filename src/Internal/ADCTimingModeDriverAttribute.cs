using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using DriverADCTimingMode = NationalInstruments.DAQmx.Api.Internal.ADCTimingMode;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents the ADC Timing Mode attribute support.
    /// </summary>
    internal sealed class ADCTimingModeDriverAttribute : EnumAttribute<ADCTimingMode>, IDriverAttribute
    {
        private const string AttributeTag = "DAQmx.AI.ADCTimingMode";

        /// <summary>
        /// Initializes a new instance of the <see cref="ADCTimingModeDriverAttribute"/> class.
        /// </summary>
        /// <param name="that">The attribute instance from which to copy field values.</param>
        public ADCTimingModeDriverAttribute(ADCTimingModeDriverAttribute that)
            : base(that)
        {
            Label = that.Label;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ADCTimingModeDriverAttribute" /> class.
        /// </summary>
        public ADCTimingModeDriverAttribute()
            : base(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.UseDeferredUpdate, new HelpSource(), new Dictionary<ADCTimingMode, IEnumValueInformation>
                {
                    { ADCTimingMode.Automatic, new EnumValueInformation { Enabled = true, ValueAsString = Strings.Automatic } },
                    { ADCTimingMode.HighResolution, new EnumValueInformation { Enabled = true, ValueAsString = Strings.HighResolution } },
                    { ADCTimingMode.HighSpeed, new EnumValueInformation { Enabled = true, ValueAsString = Strings.HighSpeed } },
                    { ADCTimingMode.Best50HzRejection, new EnumValueInformation { Enabled = true, ValueAsString = Strings.Best50HzRejection } },
                    { ADCTimingMode.Best60HzRejection, new EnumValueInformation { Enabled = true, ValueAsString = Strings.Best60HzRejection } },
                    { ADCTimingMode.Custom, new EnumValueInformation { Enabled = true, ValueAsString = Strings.Custom } },
                }, ADCTimingMode.Automatic)
        {
            Label = Strings.ADCTimingMode;
            HelpSource.UpdateIdentifier(AttributeTag);
            DisableThrowOnFailedVerification();
        }

        /// <summary>
        /// Gets a string that is the group label for the attribute.
        /// </summary>
        /// <value>String.Empty</value>
        public string Grouping
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the name by which the attribute may be located in an
        /// attribute exchange.
        /// </summary>
        public string Tag
        {
            get { return AttributeTag; }
        }

        /// <summary>
        /// Gets the name by which instances of this attribute will be identified
        /// if they are serialized.
        /// </summary>
        public string SerializationKey
        {
            get { return Tag; }
        }

        /// <summary>
        /// Configures the device using the current value of the attribute.
        /// </summary>
        /// <param name="driverOperations">The driver driverOperations class with which to access the
        /// device.</param>
        /// <param name="channelParameters">The initialized channel parameters.</param>
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            CheckState(driverOperations, channelParameters);
            // An unsupported device leaves the driver setting untouched.
            if(!Available)
            {
                return;
            }

            ((BaseDriverOperations)driverOperations).Task.SetAIADCTimingMode(channelParameters.Name, AnalogInput.Internal.DriverOperations.ADCTimingModeConverter.ConvertValueToDriver(CurrentValue));
        }

        /// <summary>
        /// Queries the device to update the attribute value.
        /// </summary>
        /// <param name="driverOperations">The driver driverOperations class with which to access the
        /// device.</param>
        /// <param name="channelParameters">The initialized channel parameters.</param>
        public void Query(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            CheckState(driverOperations, channelParameters);

            if(!Available)
            {
                return;
            }

            DriverADCTimingMode adcTimingMode;
            ((BaseDriverOperations)driverOperations).Task.GetAIADCTimingMode(channelParameters.Name, out adcTimingMode);
            // A user choice of Automatic or Custom is kept, and the value read back replaces only
            // the other modes.
            if(CurrentValue != ADCTimingMode.Automatic && CurrentValue != ADCTimingMode.Custom)
            {
                CurrentValue = AnalogInput.Internal.DriverOperations.ADCTimingModeConverter.ConvertValueFromDriver(adcTimingMode);
            }
        }

        /// <summary>
        /// Returns a copy of the attribute.
        /// </summary>
        /// <returns>A copy of the attribute.</returns>
        public IDriverAttribute Duplicate()
        {
            return new ADCTimingModeDriverAttribute(this);
        }

        /// <summary>
        /// Determines if the ADCTimingMode argument is supported by the device
        /// and updates the attribute information based upon the device driver capabilities.
        /// </summary>
        /// <param name="driverOperations">The driver driverOperations class with which to access the
        /// device.</param>
        /// <param name="channelParameters">Initialized channel parameters.</param>
        private void CheckState(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {   
            var inputOperations = (AnalogInput.Internal.DriverOperations)driverOperations;
            var device = inputOperations.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source, null);

            var supportedADCTimingModes = device.SupportedADCTimingModes.ToArray();
            // The attribute is hidden when the device reports no timing modes at all.
            if(!supportedADCTimingModes.Any())
            {
                MarkNotAvailable();
                return;
            }

            MarkAvailable();

            var supportedEnumValuePairs = GetSupportedEnumValuePairs(supportedADCTimingModes);

            // If the current choice is not supported on this device, it falls back to the device
            // default.
            if(!supportedEnumValuePairs[CurrentValue].Enabled)
            {
                var currentValue = AnalogInput.Internal.DriverOperations.ADCTimingModeConverter.ConvertValueFromDriver(device.DefaultADCTimingMode);				
                UpdateSupportedEnumValueInformationPairsAndValue(supportedEnumValuePairs, currentValue);
            }
            else
            {
                UpdateSupportedEnumValueInformationPairs(supportedEnumValuePairs);
            }
        }

        /// <summary>
        /// Gets the pairs of supported enum values along with associated enum information in an dictionary.
        /// </summary>
        /// <param name="supportedADCTimingModes">The supported ADCTimingModes identified through reflection.</param>
        /// <returns>The pair of supported enum values along with associated enum information.</returns>
        private IDictionary<ADCTimingMode, IEnumValueInformation> GetSupportedEnumValuePairs(IEnumerable<DriverADCTimingMode> supportedADCTimingModes)
        {
            var existingEnumValuePairs = SupportedEnumValueInformationPairs;
            var supportedEnumValuePairs = new Dictionary<ADCTimingMode, IEnumValueInformation>();
            // Every known mode starts out disabled; copies are made so the existing entries are
            // not changed.
            foreach(KeyValuePair<ADCTimingMode, IEnumValueInformation> keyValuePair in existingEnumValuePairs)
            {
                var valueInformation = new EnumValueInformation(keyValuePair.Value);
                valueInformation.Enabled = false;
                supportedEnumValuePairs[keyValuePair.Key] = valueInformation;
            }

            foreach(var adcTimingMode in supportedADCTimingModes)
            {
                // Only the modes the device reports are re-enabled. A driver mode with no matching
                // key throws.
                supportedEnumValuePairs[AnalogInput.Internal.DriverOperations.ADCTimingModeConverter.ConvertValueFromDriver(adcTimingMode)].Enabled = true;
            }

            return supportedEnumValuePairs;
        }
    }
}
