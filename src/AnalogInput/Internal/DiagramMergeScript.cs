/*
 * Adjusts the diagram XML generated for an analog input task after the base transform has run. It
 * parses the task's JSON configuration, and for any timing type other than the onboard clock it
 * sets the "duration" literal to 1 and relabels that node. It then replaces the English axis and
 * plot labels with localized strings.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Resources;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    internal sealed class DiagramMergeScript : NationalInstruments.InstrumentFramework.DiagramMergeScript
    {
        public DiagramMergeScript(Type resourceTypeKey, string resourceFileName) : base(resourceTypeKey, resourceFileName) { }

        /// <inheritdoc/>
        public override Dictionary<string, string> EnglishToLocalizedNodeTerminalNames
        {
            get { return DAQmxUtility.EnglishToLocalizedNodeTerminalNameMap; }
        }

        /// <inheritdoc/>
        protected override void TransformXml(XmlNode root, string taskName, string configuration)
        {
            // The base transform runs first, so the edits below work on the XML it leaves in root.
            base.TransformXml(root, taskName, configuration);
            ConfigurationLexicon configurationLexicon = new ConfigurationLexicon();
            var jsonConfig = BaseLexicon.ParseJson(configuration);

            // The duration literal is left untouched only when the configuration uses the onboard
            // clock.
            if (configurationLexicon.GetTimingType(jsonConfig) != TimingType.OnboardClock)
            {
                UpdateValueOfLiteral(root, "duration", "1");
                UpdateNodeLabel(root, "duration", Strings.MergeScriptDurationLabel);
            }
            // Each query finds the label by its English text with the "[string]" prefix, and the
            // new value keeps that prefix in front of the localized text.
            root.SelectSingleNode("//controls:Axis[@Label='[string]Time']/@Label", NamespaceManager).Value = "[string]" + Strings.MergeScriptTimeLabel;
            root.SelectSingleNode("//controls:Axis[@Label='[string]Amplitude']/@Label", NamespaceManager).Value = "[string]" + Strings.MergeScriptAmplitudeLabel;
            root.SelectSingleNode("//controls:Plot[@Label='[string]Plot']/@Label", NamespaceManager).Value = "[string]" + Strings.MergeScriptPlotLabel;
        }
    }
}
