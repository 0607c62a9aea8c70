using NationalInstruments.InstrumentFramework.DAQmx;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    [Serializable]
    internal class DriverDeployment : IDriverDeployment
    {
        public string DriverLibraryPath { get; private set; } = "nilvai_utf8";
        public string DriverRegisterEntryPoint { get; private set; } = "ngProject_RegisterTask1";
        public string DriverUnregisterEntryPoint { get; private set; } = "ngProject_UnregisterTask1";
        public string DriverDeployEntryPoint { get; private set; } = "ngProject_DeployTask1";
        public string DriverUndeployEntryPoint { get; private set; } = "ngProject_UndeployTask1";
        
        /// <summary>
        /// The result is the task string with the task name replaced, or an empty string if the
        /// lexicon found no task.
        /// </summary>
        public string FormatDriverConfigurationString(string taskConfigString, string driverTaskName)
        {
            // Format a json that matches what the offline lexicon expects because the caller doesn't know what lexicon will need
            // to parse this json.
            var jsonContents = BaseLexicon.ParseJson(taskConfigString);
            string taskString, configurationString;
            var lexicon = new OfflineConfigurationLexicon();
            lexicon.GetDriverTaskConfiguration(jsonContents, out taskString, out configurationString);
            taskString = taskString ?? string.Empty;

            // Replace the task name from the default parent json task name ("task1") to the provided driver task name. In order to handle any virtual version
            // properties jam'd into the driver task name, split out the last string after the version delimiter ("::") and use that as the task name
            // to replace in the driver configuration task string.
            var separatingString = "::";
            // Only the text after the last "::" is used as the name to replace. For example,
            // "v2::MyTask" replaces "MyTask". Every occurrence of that text in the task string is
            // replaced, not only the task name.
            var splitTaskNameStrings = driverTaskName.Split(new string[] { separatingString }, StringSplitOptions.RemoveEmptyEntries);
            var taskName = splitTaskNameStrings[splitTaskNameStrings.Length - 1];
            var formattedConfigString = taskString.Replace(taskName, driverTaskName);

            return formattedConfigString;
        }
    }
}
