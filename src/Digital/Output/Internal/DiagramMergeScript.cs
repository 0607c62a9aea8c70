/*
 * Fills the digital-output diagram template with every configured channel's state. The base
 * transformation runs first. The configuration JSON is then parsed, and the state of each channel
 * is collected in JSON order. The template's one-dimensional array is then resized to the channel
 * count and seeded with those states.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System.Xml;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Output.Internal
{
    internal sealed class DiagramMergeScript : InstrumentFramework.DiagramMergeScript
    {
        #region constructors

        public DiagramMergeScript()
            : base(typeof(DriverFactory), "MergeScript.gvi")
        { }

        #endregion constructors

        #region methods

        protected override void TransformXml(XmlNode root, string taskName, string configuration)
        {
            base.TransformXml(root, taskName, configuration);

            ConfigurationLexicon lexicon = new ConfigurationLexicon();
            JObject jObject = BaseLexicon.ParseJson(configuration);
            JArray channels = lexicon.GetChannelsJson(jObject);

            var stateValues = from channel in channels
                              select lexicon.GetStateValue(channel);

            // States are joined with ", ", so three channels yield three comma-separated entries
            // in channel order.
            string values = string.Join(", ", stateValues.Select(b => b.ToString()).ToArray());

            // The array size is the channel count as text, for example "3", matching the number of
            // joined values.
            Update1DArraySize(root, channels.Count.ToString(), values);
        }

        #endregion methods

        #region properties\events

        public override Dictionary<string, string> EnglishToLocalizedNodeTerminalNames
        {
            get { return DAQmxUtility.EnglishToLocalizedNodeTerminalNameMap; }
        }

        #endregion properties\events
    }
}
