/*
 * Chooses which diagram merge script file to use for a counter input task and delegates script
 * creation to it. The channels are read from the configuration JSON, and each channel yields a
 * measurement type. Those types decide a data format part and a channel count part, which are
 * joined with dots ahead of a fixed sample count part and the file extension.
 * CreateMergeScriptString builds a DiagramMergeScript around that file name and returns its
 * output.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
    internal sealed class CompositeDiagramMergeScript : IMergeScript
    {
        /// <summary>
        /// This fallback applies when there are no channels, when a channel is null or lacks the
        /// measurement property, and when no channel type appears in the format map; through that
        /// map it yields UnsignedInteger.
        /// </summary>
        private const CIMeasurementType DefaultMergeScriptMeasurementType = CIMeasurementType.CountEdges;

        private const string FloatingPoint = "FloatingPoint";
        private const string UnsignedInteger = "UnsignedInteger";
        private const string PulseFrequencyAndDutyCycle = "PulseFrequencyAndDutyCycle";
        private const string SingleChannel = "SingleChannel";
        private const string MultipleChannels = "MultipleChannels";
        private const string MultipleSamples = "MultipleSamples";

        public string CreateMergeScriptString(string taskName, string configuration, ICeipLogger logger)
        {
            return GetDiagramMergeScript(configuration).CreateMergeScriptString(taskName, configuration, logger);
        }

        private DiagramMergeScript GetDiagramMergeScript(string configuration)
        {
            // The configuration is parsed through the counter input lexicon, and each returned
            // token is one channel's property object.
            var channels = DAQmxUtility.GetChannels(DAQmxUtility.GetDriverConfigurationJson(new InstrumentFramework.CounterInput.ConfigurationLexicon(), configuration));
            var measurementTypes = GetCounterInputMeasurementType(channels);

            var diagramPart = new List<string>
            {
                GetReadDataFormat(channels, measurementTypes),
                GetChannelCount(channels, measurementTypes),
                GetSampleCount(channels, measurementTypes),
                "MergeScript.gvi" //If diagram part returns an empty string it will be removed in the RemoveAll below.
            };

            // Empty parts are dropped so the join leaves no doubled dots; one CountEdges channel
            // gives UnsignedInteger.SingleChannel.MultipleSamples.MergeScript.gvi, and a
            // PulseFrequency channel gives
            // PulseFrequencyAndDutyCycle.MultipleSamples.MergeScript.gvi.
            diagramPart.RemoveAll(s => string.IsNullOrEmpty(s));

            var fileName = string.Join(".", diagramPart.ToArray());

            return new DiagramMergeScript(typeof(DriverFactory), fileName);
        }

        private string GetReadDataFormat(JToken[] channels, IEnumerable<CIMeasurementType> measurementTypes)
        {
            var readDataFormatMap = new Dictionary<CIMeasurementType, string>
            {
                { CIMeasurementType.AngularEncoder, FloatingPoint },
                { CIMeasurementType.CountEdges, UnsignedInteger },
                { CIMeasurementType.DutyCycle, FloatingPoint },
                { CIMeasurementType.Frequency, FloatingPoint },
                { CIMeasurementType.LinearEncoder, FloatingPoint },
                { CIMeasurementType.PulseFrequency, PulseFrequencyAndDutyCycle},
                { CIMeasurementType.VelocityAngularEncoder, FloatingPoint },
                { CIMeasurementType.VelocityLinearEncoder, FloatingPoint },
                { CIMeasurementType.PulseWidth, FloatingPoint }
            };

            // The code is written in this way so that if any of the measurement types maps to floating point,
            // dataFormat is set to floatingpoint.
            var dataFormat = string.Empty;
            // Types missing from the map are skipped, and without a floating point type the last
            // mapped one wins, so PulseFrequency then CountEdges gives UnsignedInteger.
            foreach (var measurementType in measurementTypes)
            {
                if (readDataFormatMap.ContainsKey(measurementType))
                {
                    dataFormat = readDataFormatMap[measurementType];
                    if (dataFormat == FloatingPoint)
                        break;
                }
            }

            // This is reached only when no measurement type was found in the map.
            if (string.IsNullOrEmpty(dataFormat))
            {
                dataFormat = readDataFormatMap[DefaultMergeScriptMeasurementType];
            }
            return dataFormat;
        }

        private string GetChannelCount(JToken[] channels, IEnumerable<CIMeasurementType> measurementTypes)
        {
            var containsPulseFrequency = measurementTypes.Contains(CIMeasurementType.PulseFrequency);
            // Any pulse frequency channel removes this part from the file name, and an empty
            // channel array counts as MultipleChannels because its length is not 1.
            return containsPulseFrequency ? string.Empty : channels.Length != 1 ? MultipleChannels : SingleChannel;
        }

        private string GetSampleCount(JToken[] channels, IEnumerable<CIMeasurementType> measurementTypes)
        {
            // The result ignores both arguments, so every file name carries MultipleSamples.
            return MultipleSamples;
        }

        private IEnumerable<CIMeasurementType> GetCounterInputMeasurementType(JToken[] channels)
        {
            // A one-element default list lets the format lookup still find a known type.
            if (channels == null || channels.Length == 0)
                return new List<CIMeasurementType> { DefaultMergeScriptMeasurementType };

            var measurementTypes = new List<CIMeasurementType>();
            foreach (var channel in channels)
            {
                measurementTypes.Add(GetCounterInputMeasurementType(channel));
            }
            return measurementTypes;
        }

        private CIMeasurementType GetCounterInputMeasurementType(JToken channel)
        {
            if (channel == null)
                return DefaultMergeScriptMeasurementType;

            const int measurementTypePropertyId = 6304;
            // Channel properties are keyed by the property id as a decimal string; an int that
            // matches no enum member still casts, and the format lookup then skips it.
            var properties = channel[measurementTypePropertyId.ToString()];
            return properties == null ? DefaultMergeScriptMeasurementType : (CIMeasurementType)properties.Value<int>();
        }
    }
}
