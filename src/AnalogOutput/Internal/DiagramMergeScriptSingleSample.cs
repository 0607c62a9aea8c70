/*
 * Builds the single-sample analog output diagram. After the shared base transform, it reads each
 * configured channel's constant value and writes them into a one-dimensional array sized to the
 * channel count.
 */
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    using NationalInstruments.InstrumentFramework.AnalogOutput;

    using Newtonsoft.Json.Linq;

    internal sealed class DiagramMergeScriptSingleSample : DiagramMergeScript
    {
        /// <summary>
        /// Diagram block diagram resource file.
        /// </summary>
        private const string ResourceFileName = "FloatingPoint.MultipleChannels.SingleSample.MergeScript.gvi";
       
        public DiagramMergeScriptSingleSample(Type resourceTypeKey) : base(resourceTypeKey, ResourceFileName)
        {
        }
        public override Dictionary<string, string> EnglishToLocalizedNodeTerminalNames => DAQmxUtility.EnglishToLocalizedNodeTerminalNameMap;

        protected override void TransformXml(XmlNode root, string taskName, string configuration)
        {
            base.TransformXml(root, taskName, configuration);
            var lexicon = new ConfigurationLexicon();
            JObject configurationDocument = BaseLexicon.ParseJson(configuration);

            JArray channels = lexicon.GetChannelsJson(configurationDocument);

            // Every channel is read as a constant value, whatever its test data type. The sequence
            // is lazy and is evaluated once, by the join below.
            IEnumerable<double> dataList = channels.Select(channel => lexicon.GetConstantValue(channel));
            // Uses the same formatting as the multi-sample script: a comma inside a number becomes
            // a period, so 1,5 becomes 1.5.
            string formattedData = string.Join(", ", dataList.Select(value => value.ToString().Replace(',', '.')).ToArray());
            Update1DArraySize(root, channels.Count.ToString(), formattedData);
        }       
    }
}
