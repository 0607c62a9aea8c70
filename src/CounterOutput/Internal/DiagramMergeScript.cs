/*
 * Fills the counter-output diagram template with values taken from the channel configuration. The
 * base transformation runs first. The configuration JSON is then parsed, and only the first
 * channel is used. The frequency and the duty cycle, as a fraction, go into literals, and the node
 * labels are localized. With no channel, only the base transformation is applied, and the labels
 * are left unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System.Xml;
using NationalInstruments.InstrumentFramework.CounterOutput;
using NationalInstruments.InstrumentFramework.Resources;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal
{
    internal class DiagramMergeScript : InstrumentFramework.DiagramMergeScript
    {
        #region constructors

        /// <summary>
        /// The template file is loaded from resources keyed on the DriverFactory type.
        /// </summary>
        public DiagramMergeScript()
            : base(typeof(DriverFactory), "MergeScript.gvi")
        { }

        #endregion constructors

        #region properties\events

        public override Dictionary<string, string> EnglishToLocalizedNodeTerminalNames
        {
            get { return DAQmxUtility.EnglishToLocalizedNodeTerminalNameMap; }
        }

        #endregion properties\events

        #region methods

        protected override void TransformXml(XmlNode root, string taskName, string configuration)
        {
            base.TransformXml(root, taskName, configuration);

            ConfigurationLexicon lexicon = new ConfigurationLexicon();
            JObject jObject = BaseLexicon.ParseJson(configuration);
            JToken channel = lexicon.GetChannelsJson(jObject).FirstOrDefault();

            if (channel == null)
            {
                return;
            }

            double frequency = lexicon.GetFrequencyValue(channel);
            // The comma is swapped for a period so the literal parses the same under any culture,
            // for example "1000,5" becomes "1000.5".
            string frequencyString = frequency.ToString().Replace(',', '.');
            UpdateValueOfLiteral(root, "frequency", frequencyString);

            // The configuration holds a percentage, so 50 becomes 0.5, the same scaling
            // DriverOperations uses with the driver.
            double dutyCycle = lexicon.GetDutyCycleValue(channel) / 100;
            string dutyCycleString = dutyCycle.ToString().Replace(',', '.');
            UpdateValueOfLiteral(root, "duty cycle", dutyCycleString);

            UpdateNodeLabel(root, "frequency", Strings.MergeScriptFrequencyLabel);
            UpdateNodeLabel(root, "duty cycle", Strings.MergeScriptDutyCycleLabel);
            UpdateNameOfDataItem(root, "number of samples written per channel", Strings.MergeScriptNumberOfSamplesWrittenPerChannelLabel);
        }

        #endregion methods
    }
}
