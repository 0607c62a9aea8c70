/*
 * Fills the multi-sample analog output diagram with generated test signals, one row per channel.
 * TransformXml reads the channel list and sample count from the configuration and pairs each
 * channel with its task channel from the driver configuration JSON. It then passes a constant or
 * sine setup, plus the midpoint of the task range as an offset, to
 * DriverOperations.GenerateSignalValues, and writes the formatted rows through Update2DArraySize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using NationalInstruments.InstrumentFramework.AnalogOutput;
using NationalInstruments.InstrumentFramework.AnalogOutput.TestOutput.Sine;
using NationalInstruments.InstrumentFramework.AnalogOutput.TestOutput.Constant;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

using Newtonsoft.Json.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    internal sealed class DiagramMergeScriptMultipleSamples : DiagramMergeScript
    {
        /// <summary>
        /// Diagram block diagram resource file.
        /// </summary>
        private const string ResourceFileName = "FloatingPoint.MultipleChannels.MultipleSamples.MergeScript.gvi";

        public DiagramMergeScriptMultipleSamples(Type resourceTypeKey)
            : base(resourceTypeKey, ResourceFileName)
        {
        }

        public override Dictionary<string, string> EnglishToLocalizedNodeTerminalNames
            => DAQmxUtility.EnglishToLocalizedNodeTerminalNameMap;

        protected override void TransformXml(XmlNode root, string taskName, string configuration)
        {
            base.TransformXml(root, taskName, configuration);
            List<double> dataList = new List<double>();
            var lexicon = new ConfigurationLexicon();
            JObject configurationDocument = BaseLexicon.ParseJson(configuration);

            JArray channels = lexicon.GetChannelsJson(configurationDocument);
            int channelCount = channels.Count;

            int sampleCount = lexicon.GetSampleCount(configurationDocument);

            var taskChannels = DAQmxUtility.GetChannels(DAQmxUtility.GetDriverConfigurationJson(lexicon, configuration));
            // Zip stops at the shorter sequence, so a configuration channel without a matching
            // task channel contributes no values.
            foreach (var channelPair in channels.Zip(taskChannels, (c, t) => new { Configuration = c, Task = t }))
            {
                TestDataType testDataType = lexicon.GetTestDataType(channelPair.Configuration);
                double data;
                // The offset is the midpoint of the task range: a minimum of 0 and a maximum of 5
                // give 2.5. A missing bound counts as 0, so a channel with only a maximum of 10
                // gives 5.
                double offset = (GetTaskMinimumValue(channelPair.Task) + GetTaskMaximumValue(channelPair.Task)) / 2;
                ITestOutputParameters testOutputParameters;

                if (testDataType.Equals(TestDataType.Constant))
                {
                    data = lexicon.GetConstantValue(channelPair.Configuration);
                    testOutputParameters = new NationalInstruments.InstrumentFramework.AnalogOutput.TestOutput.Constant.TestOutputParameters(data);
                }
                else
                {
                    data = lexicon.GetAmplitudeValue(channelPair.Configuration);
                    // Any channel that is not Constant is treated as sine, built from its
                    // amplitude and the periods-per-buffer count read from its output
                    // configuration.
                    int periods = channelPair.Configuration[lexicon.OutputConfiguration][lexicon.PeriodsPerBuffer].ToObject<int>();
                    testOutputParameters = new NationalInstruments.InstrumentFramework.AnalogOutput.TestOutput.Sine.TestOutputParameters(data, periods);
                }

                // Values are appended channel by channel, so the flat list holds each channel's
                // samples in configuration order.
                dataList.AddRange(DriverOperations.GenerateSignalValues(testDataType, data, sampleCount, offset, testOutputParameters));
            }

            // Each number is formatted with the current culture and any comma in it is turned into
            // a period, so 2,5 becomes 2.5 before the values are joined with commas.
            string formattedData = string.Join(", ", dataList.Select(value => value.ToString().Replace(',', '.')).ToArray());
            Update2DArraySize(root, channelCount.ToString(), sampleCount.ToString(), formattedData);
        }

        /// <summary>
        /// Reads the channel's value stored under the key aOMin as a string. A null channel or a
        /// missing key yields 0.
        /// </summary>
        private double GetTaskMinimumValue(JToken channel)
        {
            if (channel == null)
            {
                return 0;
            }

            int aOMin = 4487;
            JToken minimum = channel[aOMin.ToString()];
            if (minimum == null)
            {
                return 0;
            }

            return minimum.Value<double>();
        }

        /// <summary>
        /// Same lookup as GetTaskMinimumValue, but under the key aOMax.
        /// </summary>
        private double GetTaskMaximumValue(JToken channel)
        {
            if (channel == null)
            {
                return 0;
            }

            int aOMax = 4486;
            JToken maximum = channel[aOMax.ToString()];
            if (maximum == null)
            {
                return 0;
            }

            return maximum.Value<double>();
        }
    }
}
