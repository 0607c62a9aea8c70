// Stand-in for the measurement host program's code generation (NationalInstruments.InstrumentFramework):
// merge scripts that turn a task configuration into diagram or panel code, and the configuration lexicons.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.InstrumentFramework
{
    public interface ICeipLogger
    {
    }

    public interface IMergeScript
    {
        string CreateMergeScriptString(string taskName, string configuration, ICeipLogger logger);
    }

    /// <summary>
    /// Loads the script's template, lets it transform the XML and returns the XML text.
    /// </summary>
    public abstract class MergeScript : IMergeScript
    {
        public string CreateMergeScriptString(string taskName, string configuration, ICeipLogger logger)
        {
            var document = new XmlDocument();
            document.LoadXml(LoadTemplate());
            TransformXml(document.DocumentElement, taskName, configuration);
            return document.OuterXml;
        }

        protected abstract string LoadTemplate();

        protected virtual void TransformXml(XmlNode root, string taskName, string configuration)
        {
            foreach (XmlAttribute attribute in root.SelectNodes("//@*"))
            {
                attribute.Value = attribute.Value.Replace("$(TaskName)", taskName);
            }
        }
    }

    /// <summary>
    /// Panel code for a task: the host draws the panel itself, so the script only names the task.
    /// </summary>
    public class PanelMergeScript : MergeScript
    {
        public PanelMergeScript(Type resourceTypeKey)
        {
        }

        protected override string LoadTemplate()
        {
            return "<Panel Task=\"$(TaskName)\" />";
        }
    }

    /// <summary>
    /// Diagram code for a task from the template embedded beside the type key.
    /// </summary>
    public abstract class DiagramMergeScript : MergeScript
    {
        public const string ControlsNamespace = "http://www.ni.com/Controls";

        private readonly Type resourceTypeKey;
        private readonly string resourceFileName;

        protected DiagramMergeScript(Type resourceTypeKey, string resourceFileName)
        {
            this.resourceTypeKey = resourceTypeKey;
            this.resourceFileName = resourceFileName;
        }

        public virtual Dictionary<string, string> EnglishToLocalizedNodeTerminalNames => new Dictionary<string, string>();

        protected XmlNamespaceManager NamespaceManager { get; private set; }

        protected override string LoadTemplate()
        {
            var name = resourceTypeKey.Namespace + "." + resourceFileName;
            using (var stream = resourceTypeKey.Assembly.GetManifestResourceStream(name)
                ?? throw new InvalidOperationException("No diagram template " + name))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        protected override void TransformXml(XmlNode root, string taskName, string configuration)
        {
            NamespaceManager = new XmlNamespaceManager(root.OwnerDocument.NameTable);
            NamespaceManager.AddNamespace("controls", ControlsNamespace);
            base.TransformXml(root, taskName, configuration);
            foreach (XmlAttribute terminal in root.SelectNodes("//Terminal/@Name"))
            {
                if (EnglishToLocalizedNodeTerminalNames.TryGetValue(terminal.Value, out var localized))
                {
                    terminal.Value = localized;
                }
            }
        }

        protected void UpdateValueOfLiteral(XmlNode root, string label, string value)
        {
            SetAttribute(root, $"//Literal[@Label='{label}']", "Value", value);
        }

        protected void UpdateNodeLabel(XmlNode root, string label, string newLabel)
        {
            SetAttribute(root, $"//*[@Label='{label}']", "Label", newLabel);
        }

        protected void UpdateNameOfDataItem(XmlNode root, string name, string newName)
        {
            SetAttribute(root, $"//DataItem[@Name='{name}']", "Name", newName);
        }

        protected void Update1DArraySize(XmlNode root, string size, string values)
        {
            SetAttribute(root, "//ArrayConstant", "Size", size);
            SetAttribute(root, "//ArrayConstant", "Values", values);
        }

        protected void Update2DArraySize(XmlNode root, string rows, string columns, string values)
        {
            SetAttribute(root, "//ArrayConstant", "Size", rows + ", " + columns);
            SetAttribute(root, "//ArrayConstant", "Values", values);
        }

        private static void SetAttribute(XmlNode root, string xpath, string attribute, string value)
        {
            var element = (XmlElement)root.SelectSingleNode(xpath)
                ?? throw new InvalidOperationException("The template has no " + xpath);
            element.SetAttribute(attribute, value);
        }
    }

    public class BaseLexicon
    {
        public static string EmptyJsonString => "{}";

        public static JObject ParseJson(string json)
        {
            return string.IsNullOrEmpty(json) ? new JObject() : JObject.Parse(json);
        }
    }

    public interface IConfigurationLexicon
    {
        void GetDriverTaskConfiguration(JObject configuration, out string taskString, out string configurationString);
    }

    /// <summary>
    /// Reads the driver's task string and its format out of an instrument configuration:
    /// {"driverTask": "...", "driverTaskFormat": "JSON", ...}.
    /// </summary>
    public class OfflineConfigurationLexicon : IConfigurationLexicon
    {
        public void GetDriverTaskConfiguration(JObject configuration, out string taskString, out string configurationString)
        {
            taskString = (string)configuration["driverTask"];
            configurationString = (string)configuration["driverTaskFormat"];
        }
    }

    /// <summary>
    /// Reads the timing of an instrument configuration: {"timing": {"type": "SampleClock", ...}, ...}.
    /// </summary>
    public class BaseConfigurationLexicon : OfflineConfigurationLexicon
    {
        public Timing.TimingType GetTimingType(JObject configuration)
        {
            var type = (string)configuration.SelectToken("timing.type");
            return type == null ? Timing.TimingType.None : Enum.Parse<Timing.TimingType>(type, true);
        }
    }

    /// <summary>
    /// Reads the host's instrument configuration: {"channels": [{"name": ..., "state": true, ...}],
    /// "timing": {"type": "SampleClock", "sampleCount": 1000}, ...}.
    /// </summary>
    public partial class ConfigurationLexicon : BaseConfigurationLexicon
    {
        public int GetSampleCount(JObject configuration)
        {
            return (int?)configuration["timing"]?["sampleCount"] ?? 0;
        }

        public JArray GetChannelsJson(JObject configuration)
        {
            return configuration["channels"] as JArray ?? new JArray();
        }

        public bool GetStateValue(JToken channel)
        {
            return (bool?)channel["state"] ?? false;
        }

        public double GetFrequencyValue(JToken channel)
        {
            return (double?)channel["frequency"] ?? 0;
        }

        /// <summary>
        /// The duty cycle of a channel, in percent.
        /// </summary>
        public double GetDutyCycleValue(JToken channel)
        {
            return (double?)channel["dutyCycle"] ?? 0;
        }
    }
}
