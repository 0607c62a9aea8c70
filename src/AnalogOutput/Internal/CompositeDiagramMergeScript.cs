using NationalInstruments.InstrumentFramework.Timing;

using Newtonsoft.Json.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    /// <summary>
    /// Chooses the merge script from the timing type saved in the configuration.
    /// </summary>
    internal sealed class CompositeDiagramMergeScript : IMergeScript
    {
        /// <summary>
        /// Routes to two discrete diagram merge scripts, depending on configured timing type.
        /// </summary>
        /// <param name="taskName">The task name.</param>
        /// /// <param name="configuration">The configuration.</param>
        /// <param name="logger">The logger.</param>
        /// <returns>
        /// The string which is the contents of the finished merge script.
        /// </returns>
        public string CreateMergeScriptString(string taskName, string configuration, ICeipLogger logger)
        {
            // The configuration is parsed here to choose a script, and the chosen script is given
            // the same configuration string.
            return GetDiagramMergeScript(configuration).CreateMergeScriptString(taskName, configuration, logger);
        }

        /// <summary>
        /// Get the diagram merge script based on the specified configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns>
        /// The diagram merge script.
        /// </returns>
        private DiagramMergeScript GetDiagramMergeScript(string configuration)
        {
            var lexicon = new ConfigurationLexicon();
            JObject configurationDocument = BaseLexicon.ParseJson(configuration);

            // Only Single timing gets the single-sample script; every other timing type falls
            // through to multiple samples.
            if (lexicon.GetTimingType(configurationDocument).Equals(TimingType.Single))
            {
                // DriverFactory is the type key used to locate the diagram resource file.
                return new DiagramMergeScriptSingleSample(typeof(DriverFactory));
            }

            return new DiagramMergeScriptMultipleSamples(typeof(DriverFactory));
        }
    }
}
