using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json.Linq;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using AnalogInputDriverOperations = NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Configures the lowpass filter cutoff frequency.
    /// </summary>
    internal sealed class LowpassFilterCutoffFrequencyAttribute : EnumCoercibleAttribute<double>, IDriverAttribute
    {
        private const string AttributeTag = "DAQmx.AnalogInput.LowpassFilterCutoffFrequency";

        /// <summary>
        /// Formats cutoffs in hertz with metric full unit names and up to 10 significant digits,
        /// for the value list labels.
        /// </summary>
        private readonly DoubleValueFormatter valueFormatter = new DoubleValueFormatter(
            DoubleFormattingMode.ConcisePrecisionDigits, 10, false, 
            UnitsFactory.CreateMetricUnits(Units.Hertz),
            -1, MetricValueFormat.FullNames);
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LowpassFilterCutoffFrequencyAttribute"/> class.
        /// </summary>
        public LowpassFilterCutoffFrequencyAttribute(LowpassFilterCutoffFrequencyAttribute that)
            : base(that)
        {
            Label = that.Label;
            HelpSource.UpdateIdentifier(AttributeTag);  
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LowpassFilterCutoffFrequencyAttribute" /> class.
        /// </summary>
        public LowpassFilterCutoffFrequencyAttribute()
            : base(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.UseDeferredUpdate, new HelpSource(), 0.0)
        {
            Label = Strings.LowpassFilterCutoffFrequency;
            HelpSource.UpdateIdentifier(AttributeTag);
            DisableThrowOnFailedVerification();
        }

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

        #region IJsonConverter Members

        /// <summary>
        /// Gets or sets the JSON data used to persist the state of the attribute.
        /// </summary>
        /// <seealso cref="AttributeBase.CurrentValueAsJson"/>
        protected override JToken CurrentValueAsJson
        {
            get { return base.CurrentValueAsJson; }
            // On deserialize the saved value becomes the only allowed value so verification passes
            // before any device has been queried; Query later replaces the list with what the
            // device supports.
            set
            {
                // When we deserialize the attribute we need to ensure that KeyValuePairs has a value in it to pass
                // verification, so we just store the current value as the only possible value. This will be updated
                // when we actually query the value from the device.
                var currentValueAsJsonObject = (JObject)value;
                // Throws if the saved JSON has no CurrentValue entry or it is not a number.
                double currentValue = currentValueAsJsonObject["CurrentValue"].Value<double>();
                var valuePairs = new Dictionary<double, string>()
                {
                    {currentValue, StringForLowpassFilterCutoff(currentValue)},
                };

                // The pairs must hold the value before the base setter runs, or verification of
                // the loaded value would fail.
                UpdateSupportedEnumValuePairsAndValue(valuePairs, currentValue);
                
                base.CurrentValueAsJson = value;
            }
        }
        #endregion

        #region IDriverAttribute Members

        /// <inheritdoc />
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations)driverOperations;
            IAnalogInputDevice device = analogInputDriverOperations.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source, null);

            if (device.CanConfigureLowpassFilterCutoff)
            {
                MarkAvailable();

                double[] supportedCutoffFrequencies = device.SupportedLowpassFilterCutoffs.ToArray();

                // The list is rebuilt only when the device's cutoffs differ from the stored ones
                // in value or order, which avoids needless change notifications.
                if (!supportedCutoffFrequencies.SequenceEqual(SupportedEnumValueInformationPairs.Keys.ToArray()))
                {
                    UpdateSupportedValues(supportedCutoffFrequencies, value => new EnumValueInformation()
                    {
                        Enabled = true,
                        ValueAsString = StringForLowpassFilterCutoff(value)
                    });
                }

                // A cutoff of 0 means the filter is off, so 0 disables the lowpass filter and any
                // other value enables it.
                analogInputDriverOperations.Task.SetAILowpassEnable(channelParameters.Source, CurrentValue == 0 ? 0 : 1);

                // No cutoff is written when the filter is disabled, because 0 is not a frequency
                // to send to the driver.
                if (CurrentValueInternal != 0.0)
                {
                    analogInputDriverOperations.Task.SetAILowpassCutoffFreq(channelParameters.Source, CurrentValue);
                }
            }
            else
            {
                MarkNotAvailable();
            }
        }

        /// <inheritdoc />
        public void Query(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations)driverOperations;
            IAnalogInputDevice device = analogInputDriverOperations.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source, null);

            if (device.CanConfigureLowpassFilterCutoff)
            {
                MarkAvailable();

                IEnumerable<double> supportedCutoffFrequencies = device.SupportedLowpassFilterCutoffs;

                UpdateSupportedValues(supportedCutoffFrequencies,
                    value => new EnumValueInformation()
                        {
                            Enabled = true,
                            ValueAsString = StringForLowpassFilterCutoff(value)
                        }
                    );
            }
            else
            {
                MarkNotAvailable();
            }
        }

        /// <summary>
        /// Creates a duplicate of the <see cref="IDriverAttribute"/>.
        /// </summary>
        public IDriverAttribute Duplicate()
        {
            return new LowpassFilterCutoffFrequencyAttribute(this);
        }

        private string StringForLowpassFilterCutoff(double cutoff)
        {
            // 0 is shown as the disable-filter label, not as "0 Hz".
            if (cutoff == 0.0)
            {
                return Strings.DisableFilter;
            }

            return valueFormatter.FormatValueWithUnit(cutoff,
                                                       new ValuePresenterArgs(null, CultureInfo.CurrentCulture));
        }
        #endregion
    }
}
