/*
 * Manages the analog input filter response setting for one channel. Configure builds a device
 * reflection for the channel source and lets CheckState decide availability and which responses
 * are enabled. It then applies the datasheet default once, writes the response to the task, and
 * resets the filter order and frequency to the first values valid for that response. Query reads
 * the response back from the task, with a CheckState call before and after the read.
 * needsDefaultValueFromDatasheet is state shared by Configure, Query and ExchangeValue: once
 * cleared, later calls keep CurrentValue instead of the device default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.VI;
using AnalogInputDriverOperations = NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using DriverFilterResponse = NationalInstruments.DAQmx.Api.Internal.FilterResponse1;
using InstrumentsFilterResponse = NationalInstruments.DAQmx.Internal.FilterResponse;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Configures the analog input filter response.
    /// </summary>
    internal sealed class FilterResponseAttribute : EnumAttribute<InstrumentsFilterResponse>, IDriverAttribute
    {
        private const string AttributeTag = "DAQmx.AI.Filter.Response";

        /// <summary>
        /// True until the device default has been applied or a value has been imported; a copy made
        /// through Duplicate starts with it true again, because the copy constructor does not carry
        /// it over.
        /// </summary>
        private bool needsDefaultValueFromDatasheet = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterResponseAttribute"/> class.
        /// </summary>
        public FilterResponseAttribute(FilterResponseAttribute that)
            : base(that)
        {
            // Only the label is copied here; the value and enum pairs come from the base copy
            // constructor.
            Label = that.Label;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterResponseAttribute" /> class.
        /// </summary>
        public FilterResponseAttribute()
            : base(AttributeAccessBehavior.MonitorModeReadOnly, UpdateBehavior.UseDeferredUpdate, new HelpSource(), new Dictionary<InstrumentsFilterResponse, IEnumValueInformation>
                {
                    { InstrumentsFilterResponse.Brickwall, new EnumValueInformation { Enabled = true, ValueAsString = Strings.Brickwall } },
                    { InstrumentsFilterResponse.Bessel, new EnumValueInformation { Enabled = true, ValueAsString = Strings.Bessel } },
                    { InstrumentsFilterResponse.Butterworth, new EnumValueInformation { Enabled = true, ValueAsString = Strings.Butterworth } },
                    { InstrumentsFilterResponse.Comb, new EnumValueInformation { Enabled = true, ValueAsString = Strings.Comb } },
                }, InstrumentsFilterResponse.Brickwall)
        {
            // The help identifier is keyed by the same tag used for serialization.
            Label = Strings.FilterResponse;
            HelpSource.UpdateIdentifier(AttributeTag);
            DisableThrowOnFailedVerification();
        }

        #region IAttribute Members

        /// <summary>
        /// Gets the grouping the attribute is part of.
        /// </summary>
        public string Grouping
        {
            // An empty grouping places the attribute in no named group.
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
            // Exported and imported configurations are keyed by the tag string, so changing
            // AttributeTag breaks existing saved entries.
            get { return Tag; }
        }

        #endregion

        #region IDriverAttribute Members

        /// <inheritdoc />
        public void Configure(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            // convert driver ops to AI driver ops
            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations)driverOperations;

            // Create "device" with the channel specified
            IAnalogInputDevice device = analogInputDriverOperations.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source, null);

            // CheckState must run before the Available test, because it both sets availability and
            // may replace a disabled CurrentValue with the device default.
            CheckState(driverOperations, channelParameters, device);

            // if attribute isn't available, we're done, as we can't set invalid values
            if (!(Available))
                return;

            // ensure we have a valid value, since it's used throughout this method
            InitializeFromDatasheetIfNecessary(device);

            // Get the sample clock rate, timebase rate, and the virtual channel string for the task
            double sampleRate;
            // Both rates are read before the response changes and are only used afterwards to pick
            // a filter frequency valid for the new response.
            analogInputDriverOperations.Task.GetSampClkRate(out sampleRate);
            double timebaseRate;
            analogInputDriverOperations.Task.GetSampClkTimebaseRate(out timebaseRate);

            string virtualChannelString = FilterHelpers.GetDriverChannelString(channelParameters, driverOperations.DeviceManager, analogInputDriverOperations.ReflectionFactory);

            // The instrument enum is converted to the driver enum before being written for the
            // virtual channel.
            DriverFilterResponse driverFilterResponse = FilterHelpers.ConvertToDriverFilterResponse(CurrentValue);
            analogInputDriverOperations.Task.SetAIFilterResponse(virtualChannelString, driverFilterResponse);

            // Order and frequency are reset after every response write, since valid values depend
            // on the response; this throws InstrumentFrameworkException when no valid order
            // exists.
            SetValidValuesForDependentFilterAttributes(driverOperations, channelParameters, sampleRate, timebaseRate);
        }

        /// <inheritdoc />
        public void Query(IDriverOperations driverOperations, IChannelParameters channelParameters)
        {
            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations)driverOperations;

            IAnalogInputDevice device = analogInputDriverOperations.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source, null);

            // The state is refreshed before the read, so an unsupported device skips it.
            CheckState(driverOperations, channelParameters, device);
            // When filtering is unavailable, no driver read happens and CurrentValue keeps its
            // previous value.
            if (!Available)
                return;

            string virtualChannelString = FilterHelpers.GetDriverChannelString(channelParameters, driverOperations.DeviceManager, analogInputDriverOperations.ReflectionFactory);
            // Here this mainly clears the flag, since the driver read below overwrites
            // CurrentValue anyway.
            InitializeFromDatasheetIfNecessary(device);

            DriverFilterResponse driverFilterResponse;
            analogInputDriverOperations.Task.GetAIFilterResponse(virtualChannelString, out driverFilterResponse);
            CurrentValue = FilterHelpers.ConvertToFilterResponse(driverFilterResponse);

            // A second check re-validates the value read from the driver; if the device has that
            // response disabled, CheckState replaces it with the device default.
            CheckState(driverOperations, channelParameters, device);
        }

        /// <summary>
        /// Creates a duplicate of the <see cref="IDriverAttribute"/>
        /// </summary>
        public IDriverAttribute Duplicate()
        {
            // Copies through the copy constructor, so needsDefaultValueFromDatasheet is not
            // carried over.
            return new FilterResponseAttribute(this);
        }

        /// <summary>
        /// Exchanges the value from and to the lexicon.
        /// </summary>
        void IAttributeExchange.ExchangeValue(IConfigurationLexicon lexicon, JContainer container, string key,
            bool export)
        {
            // An imported value must survive the first Configure, so the datasheet default is
            // skipped from now on.
            if (!export)
            {
                // we're importing, so the value comes from the lexicon and
                // must not be replaced by the datasheet default afterwards.
                needsDefaultValueFromDatasheet = false;
            }

            // Export leaves the flag unchanged, so a later Configure can still apply the datasheet
            // default.
            base.ExchangeValue(lexicon, container, key, export);
        }
        #endregion

        private void CheckState(IDriverOperations driverOperations, IChannelParameters channelParameters, IAnalogInputDevice deviceReflection)
        {
            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations)driverOperations;
            // Materialized once, because the sequence is tested for emptiness and then enumerated
            // again.
            DriverFilterResponse[] supportedDriverFilterResponses = deviceReflection.SupportedFilterResponses.ToArray();

            // Any one of three conditions makes the attribute unavailable: the device cannot set a
            // response, it lists no responses, or filtering is off for this channel.
            if (deviceReflection.SupportsFilterResponse == false ||
                supportedDriverFilterResponses.Any() == false ||
                !DAQmxUtility.IsFilterEnabled(driverOperations, channelParameters, analogInputDriverOperations.ReflectionFactory))
            {
                MarkNotAvailable();
                return;
            }

            MarkAvailable();

            IDictionary<InstrumentsFilterResponse, IEnumValueInformation> valuePairs = GetSupportedEnumValuePairs(supportedDriverFilterResponses);

            // For example, if the device supports only Bessel and Butterworth while CurrentValue
            // is Brickwall, Brickwall is disabled and the value switches to the device default
            // response.
            if (!valuePairs[CurrentValue].Enabled)
            {
                InstrumentsFilterResponse instrumentsFilterResponse = FilterHelpers.ConvertToFilterResponse(deviceReflection.DefaultFilterResponse);
                UpdateSupportedEnumValueInformationPairsAndValue(valuePairs, instrumentsFilterResponse);
            }
            else
            {
                // Only the enabled flags are refreshed; CurrentValue stays as it is.
                UpdateSupportedEnumValueInformationPairs(valuePairs);
            }
        }

        private IDictionary<InstrumentsFilterResponse, IEnumValueInformation> GetSupportedEnumValuePairs(
            IEnumerable<DriverFilterResponse> supportedFilterResponses)
        {
            // The existing pairs supply the full key set and the display strings; each copy is
            // then marked disabled.
            var existingPairs = SupportedEnumValueInformationPairs;
            Dictionary<InstrumentsFilterResponse, IEnumValueInformation> result =
                new Dictionary<InstrumentsFilterResponse, IEnumValueInformation>();
            foreach (var pair in existingPairs)
            {
                var newInfo = new EnumValueInformation(pair.Value)
                {
                    Enabled = false
                };

                result[pair.Key] = newInfo;
            }

            foreach (var response in supportedFilterResponses)
            {
                // Every supported driver response must map to a key already present; otherwise the
                // dictionary indexer throws KeyNotFoundException.
                result[FilterHelpers.ConvertToFilterResponse(response)].Enabled = true;
            }
            
            return result;
        }

        private void SetValidValuesForDependentFilterAttributes(IDriverOperations driverOperations, IChannelParameters channelParameters, double sampleRate, double timebaseRate)
        {
            AnalogInputDriverOperations analogInputDriverOperations = (AnalogInputDriverOperations)driverOperations;
            IAnalogInputDevice deviceReflection = analogInputDriverOperations.ReflectionFactory.CreateDevice(driverOperations.DeviceManager, channelParameters.Source, null);
            List<uint> validFilterOrders;
            // The valid orders depend on the response, so they are recomputed for CurrentValue
            // after each response change.
            if (!FilterHelpers.TryGetValidOrderValues(CurrentValue, deviceReflection, out validFilterOrders))
            {
                throw new InstrumentFrameworkException(string.Format("Could not find a valid filter order for response {0}", CurrentValue));
            }

            // The first valid order is used; an empty list yields 0.
            uint validFilterOrder = validFilterOrders.FirstOrDefault();
            string virtualChannelString = FilterHelpers.GetDriverChannelString(channelParameters, driverOperations.DeviceManager, analogInputDriverOperations.ReflectionFactory);
            analogInputDriverOperations.Task.SetAIFilterOrder(virtualChannelString, validFilterOrder);

            // The frequency is derived from the response, the sample rate and the timebase rate
            // read before the response was written.
            double firstValidFilterFrequency = FilterHelpers.GetFirstValidFilterFrequency(
                CurrentValue, sampleRate, timebaseRate, deviceReflection);
            analogInputDriverOperations.Task.SetAIFilterFreq(virtualChannelString, firstValidFilterFrequency);
        }

        private void InitializeFromDatasheetIfNecessary(IAnalogInputDevice deviceReflection)
        {
            if (needsDefaultValueFromDatasheet)
            {
                // The device's datasheet default replaces whatever value the constructor gave,
                // which is Brickwall.
                CurrentValue = FilterHelpers.ConvertToFilterResponse(deviceReflection.DefaultFilterResponse);
                needsDefaultValueFromDatasheet = false;
            }
        }
    }
}
