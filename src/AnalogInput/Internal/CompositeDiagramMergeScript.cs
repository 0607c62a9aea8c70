/*
 * Builds the path of a diagram merge script from configuration and hands script creation to that
 * diagram script. The path joins fixed segments for waveform, multiple-channel and multiple-sample
 * reads with a segment chosen from the task's timing type. For example, Samples timing yields
 * "Waveform.MultipleChannels.MultipleSamples.Samples.MergeScript.gvi".
 */
using Newtonsoft.Json.Linq;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.Timing;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    internal sealed class CompositeDiagramMergeScript: IMergeScript
    {
        public string CreateMergeScriptString(string taskName, string configuration, ICeipLogger logger)
        {
            // A new diagram script is chosen on every call from the current configuration, so
            // nothing is cached between tasks.
            return GetDiagramMergeScript(configuration).CreateMergeScriptString(taskName, configuration, logger);
        }

        DiagramMergeScript GetDiagramMergeScript(string configuration)
        {
            ConfigurationLexicon lexicon = new ConfigurationLexicon();
            JObject configurationObject = BaseLexicon.ParseJson(configuration);            
            // The timing type parsed here is the only input that changes the path.
            TimingType timingType = lexicon.GetTimingType(configurationObject);

            List<string> configurationList = new List<string>()
            {
                GetReadDataFormat(),
                GetChannelCount(),
                GetSampleCount(),
                GetReadBy(timingType),
                "MergeScript.gvi"
            };

            // Dropping null or empty segments keeps the joined path from containing empty parts
            // such as "..".
            configurationList.RemoveAll((string s) => { return String.IsNullOrEmpty(s); });

            // With Timed or OnDemand timing the result is
            // "Waveform.MultipleChannels.MultipleSamples.Time.MergeScript.gvi".
            string relativeVirtualPath = string.Join(".", configurationList.ToArray());

            return new DiagramMergeScript(typeof(DriverFactory), relativeVirtualPath);
        }

        string GetReadDataFormat()
        {
            return Waveform;            
        }

        string GetChannelCount()
        {
            return MultipleChannels;            
        }

        string GetSampleCount()
        {
            return MultipleSamples;            
        }

        string GetReadBy(NationalInstruments.InstrumentFramework.Timing.TimingType timingType)
        {
            // Timed and OnDemand share the "Time" segment, so they resolve to the same script.
            var timingTypePairs = new Dictionary<TimingType, string>()
                {
                    { TimingType.Samples,           Samples },
                    { TimingType.Timed,             Time },
                    { TimingType.OnDemand,          Time },
                };
#pragma warning disable E211
            // Any timing type missing from the map falls back to the Timed entry, "Time", rather
            // than throwing on the lookup.
            if (!timingTypePairs.ContainsKey(timingType))
            {
                return timingTypePairs[TimingType.Timed];
            }
#pragma warning restore E211
            return timingTypePairs[timingType];
        }

        #region Constants

        const TimingType DefaultMergeScriptTimingType = TimingType.Timed;
        const string Waveform = "Waveform";
        const string MultipleChannels = "MultipleChannels";
        const string MultipleSamples = "MultipleSamples";
        const string Samples = "Samples";
        const string Time = "Time";
        #endregion
    }
}
