using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.InstrumentFramework.Resources;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Represents the attribute that exposes the set of AI filter frequencies available
    /// for various anti-aliasing filters.
    /// </summary>
    internal sealed class FilterFrequencyAttribute : EnumCoercibleAttribute<double>, IDriverAttribute
    {
        #region [Member Attribute]

        /// <summary>
        /// Tag of the attribute.
        /// </summary>
        #endregion [Member Attribute]
        private const string AttributeTag = "DAQmx.AI.Filter.Frequency";

        #region [Member Attribute]

        /// <summary>
        /// Formatter used to format Double values of this attribute.
        /// </summary>
        #endregion [Member Attribute]
        private readonly DoubleValueFormatter valueFormatter = new DoubleValueFormatter(
            DoubleFormattingMode.SignificantDigits,
            10,
            false,
            UnitsFactory.CreateMetricUnits(Units.Hertz),
            -1,
            default(MetricValueFormat));

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterFrequencyAttribute" /> class by copy.
        /// </summary>
        #endregion [Constructor Attribute]
        public FilterFrequencyAttribute(FilterFrequencyAttribute that)
            : base(that)
        {
            // The copy constructor re-registers the help identifier using the tag.
            Label = that.Label;
            HelpSource.UpdateIdentifier(AttributeTag);
        }

        #region [Constructor Attribute]

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterFrequencyAttribute" /> class.
        /// </summary>
        #endregion [Constructor Attribute]
        public FilterFrequencyAttribute()
            : base(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.UseDeferredUpdate, new HelpSource(), 0.0)
        {
            Label = Strings.FilterFrequency;
            HelpSource.UpdateIdentifier(AttributeTag);
            DisableThrowOnFailedVerification();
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

        #region [Property Attribute]

        /// <summary>
        /// Gets or sets the current value as JSON. The setter first makes the deserialized value
        /// the only supported value, so that it is accepted before the supported values are refreshed.
        /// </summary>
        #endregion [Property Attribute]
        protected override JToken CurrentValueAsJson
        {
            get
            {
                return base.CurrentValueAsJson;
            }

            set
            {
                // Assumes the JSON is an object with a numeric "CurrentValue" entry; any other
                // shape throws here.
                var currentValue = ((JObject)value)["CurrentValue"].Value<double>();

                var supportedEnumValuePairs = new Dictionary<double, string>
                {
                    { currentValue, StringForFilterFrequency(currentValue) },
                };
                // A saved frequency may not be in the current list yet, so it is made the only
                // allowed value before the base setter validates it. Zero shows as the
                // disable-filter text.
                UpdateSupportedEnumValuePairsAndValue(supportedEnumValuePairs, currentValue);

                base.CurrentValueAsJson = value;
            }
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
            // The frequency attribute is only available while the filter is enabled and the device
            // supports frequency selection.
            CheckState(driverOperations, channelParameters);

            if (!Available)
            {
                return;
            }

            var driver = (DriverOperations)driverOperations;
            var data = driver.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source);
            var convertedChannelName = FilterHelpers.GetDriverChannelString(
                channelParameters, 
                driverOperations.DeviceManager, 
                driver.ReflectionFactory);
            // When the device forces the filter on, the enable flag is left alone; otherwise a
            // frequency of 0 switches the filter off.
            if (!data.FilterMustBeEnabled)
            {
                driver.Task.SetAIFilterEnable(convertedChannelName, CurrentValue == 0 ? 0 : 1);
            }

            // 0 stands for a disabled filter and is never sent as a frequency.
            if (CurrentValue != 0)
            {
                driver.Task.SetAIFilterFreq(convertedChannelName, CurrentValue);
            }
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

            double filterFrequency;
            var driver = (DriverOperations)driverOperations;
            var convertedChannelName = FilterHelpers.GetDriverChannelString(
                channelParameters, 
                driverOperations.DeviceManager, 
                driver.ReflectionFactory);
            driver.Task.GetAIFilterFreq(convertedChannelName, out filterFrequency);
            CurrentValue = filterFrequency;

            // Runs again after the read so the supported list matches what the driver now reports.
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
            return new FilterFrequencyAttribute(this);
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
            var driver = (DriverOperations)driverOperations;
            var data = driver.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source);
            if (!data.SupportsFilterFrequency 
                || !DAQmxUtility.IsFilterEnabled(driverOperations, channelParameters, driver.ReflectionFactory))
            {
                MarkNotAvailable();
                return;
            }

            MarkAvailable();

            // Options come from the live sample clock, so they change with the sample rate or
            // timebase.
            var useable = FilterHelpers.GetFilterFrequencyOptions(driverOperations, channelParameters, driver.ReflectionFactory);
            // The list is only rebuilt when it differs in content or order, which avoids needless
            // updates to the current value.
            if (!useable.SequenceEqual(SupportedEnumValueInformationPairs.Keys.ToArray()))
            {
                UpdateSupportedValues(
                    useable,
                    value => new EnumValueInformation
                    {
                        Enabled = true,
                        ValueAsString = StringForFilterFrequency(value),
                    });
            }
        }

        #region [Member Attribute]

        /// <summary>
        /// Converts from double.
        /// </summary>
        /// <param name="frequency">Frequency in Hz to be stringized.</param>
        /// <returns>
        /// A <see cref="string" />.
        /// </returns>
        #endregion [Member Attribute]
        private string StringForFilterFrequency(double frequency)
        {
            // 0 is the sentinel for a disabled filter and is shown as text instead of 0 Hz.
            if (frequency == 0)
            {
                return Strings.DisableFilter;
            }

            return valueFormatter.FormatValueWithUnit(frequency, new NationalInstruments.Controls.Primitives.ValuePresenterArgs(null, CultureInfo.CurrentCulture));
        }
    }
}
