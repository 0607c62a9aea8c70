/*
 * Tests services shared by the DAQmx plugins, reached through Host.Factory for the digital input
 * and output identifiers. The tests cover name validation, translating driver exceptions into
 * error text, device compatibility and chassis expansion, renaming the driver task on deployment,
 * linking a new task to its type, and panel and diagram merge scripts. Several tests first trigger
 * a real DaqException from the simulated driver through driver operations, then close the
 * operations and translate the captured error. Others build a DaqException by hand, with a JSON
 * "dynamic" array of entries that the translator turns into lines of text.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.DAQmx.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using Newtonsoft.Json.Linq;
using Xunit;
using Digital = NationalInstruments.InstrumentFramework.Digital;
using HostTask = NationalInstruments.InstrumentFramework.Document.SourceModel.Task;

namespace Tests
{
    public class CommonJobsTests
    {
        private const string Input = "NationalInstruments.InstrumentFramework.DigitalInput";
        private const string Output = "NationalInstruments.InstrumentFramework.DigitalOutput";
        private static readonly IUpdateInformation Cleared = new UpdateInformation(true);

        /// <summary>
        /// Cases cover an empty name, a slash, '!' in a device name, a leading underscore and a
        /// trailing space. Each case is expected to be rejected with the result given.
        /// </summary>
        [Theory]
        [InlineData("Task 1", NameValidationType.ElementName, NameValidationResult.Valid)]
        [InlineData("Dev1", NameValidationType.Device, NameValidationResult.Valid)]
        [InlineData("", NameValidationType.ElementName, NameValidationResult.Empty)]
        [InlineData("a/b", NameValidationType.ElementName, NameValidationResult.NameContainsIllegalCharacters)]
        [InlineData("Dev!", NameValidationType.Device, NameValidationResult.NameContainsIllegalCharacters)]
        [InlineData("_lead", NameValidationType.ElementName, NameValidationResult.NameContainsIllegalCharacters)]
        [InlineData("trail ", NameValidationType.GroupName, NameValidationResult.NameContainsIllegalCharacters)]
        public void NameValidation(string name, NameValidationType type, NameValidationResult expected)
        {
            var validator = Host.Factory(Input).CreateNameValidator();
            Assert.Equal(expected, validator.ValidateName(name, type));
        }

        [Fact]
        public void DeviceNamesRejectMoreCharactersThanTaskNames()
        {
            var validator = Host.Factory(Output).CreateNameValidator();
            // Device names have a larger set of invalid characters than element names: '!' is in
            // the device set only.
            Assert.Contains('!', validator.GetInvalidNameCharacters(NameValidationType.Device));
            Assert.DoesNotContain('!', validator.GetInvalidNameCharacters(NameValidationType.ElementName));
        }

        [Fact]
        public void TranslatesADriverErrorWithItsUsageEntries()
        {
            var output = Host.Operations<Digital.IDriverOperations>(Output, "TranslateMissingLine");
            // Configuring this line on Dev2 makes the simulated driver throw. The exception is
            // kept for translation after the operations are closed.
            var error = Assert.Throws<DaqException>(() => output.ConfigureWrite("z", true, "Dev2/port3/line0", Cleared));
            output.Close();

            var translator = Host.Factory(Output).CreateDriverExceptionTranslator();
            // Only DaqException is accepted for translation; an ordinary InvalidOperationException
            // is not.
            Assert.True(translator.CanTranslate(error));
            Assert.False(translator.CanTranslate(new InvalidOperationException()));
            var information = translator.ErrorDelegate(error, "Title", new InstrumentInformation(new System.Collections.Generic.Dictionary<string, string>()));
            Assert.Equal("Title", information.Title);
            Assert.Equal(error.Code, information.Code);
            // The text begins with the driver's own message and continues with the usage entries,
            // such as the physical channel.
            Assert.StartsWith(error.Message, information.Text);
            Assert.Contains("Physical Channel: Dev2/port3/line0", information.Text);
        }

        [Fact]
        public void TranslationShowsTheChannelAlias()
        {
            var input = Host.Operations<Digital.IDriverOperations>(Input, "TranslateAlias");
            input.ConfigureRead("line", true, "Dev1/port0/line5", Cleared);
            // Configuring the same channel name again, on another line, throws. This gives an
            // error whose usage entries name the channel.
            var error = Assert.Throws<DaqException>(() => input.ConfigureRead("line", true, "Dev1/port0/line6", Cleared));
            input.Close();

            var aliases = new System.Collections.Generic.Dictionary<string, string> { { "line", "Door switch" } };
            // The aliases map the channel name "line" to a display name, and the translator shows
            // that display name in the Channel Name entry.
            var information = Host.Factory(Input).CreateDriverExceptionTranslator().ErrorDelegate(error, "Title", new InstrumentInformation(aliases));
            Assert.Contains("Channel Name: Door switch", information.Text);
        }

        [Fact]
        public void TranslationNamesPropertiesFromTheHostStringTable()
        {
            // A hand-built error whose dynamic entries are a header, an empty entry and a usage
            // entry. The usage rawValue pairs the name AIMin with its numeric Id.
            var error = new DaqException(-200077, "Invalid value.", new JObject(new JProperty("dynamic", new JArray(
                new JObject { ["type"] = "header", ["value"] = "Task: T" },
                new JObject { ["type"] = "empty" },
                new JObject { ["type"] = "usage", ["key"] = "Property", ["value"] = "AIMin", ["rawKey"] = "Property:3", ["rawValue"] = "AIMin:" + (int)Id.AIMin }))).ToString());
            var information = Host.Factory(Input).CreateDriverExceptionTranslator().ErrorDelegate(error, "Title", new InstrumentInformation(new System.Collections.Generic.Dictionary<string, string>()));
            var lines = information.Text.Split(Environment.NewLine);
            // The message is followed by a blank line and the header. The empty entry gives two
            // blank lines, and the property is shown by its host string "Minimum" rather than
            // "AIMin".
            Assert.Equal(new[] { "Invalid value.", "", "Task: T", "", "", "Property: Minimum" }, lines);
        }

        [Fact]
        public void SpecialErrorCodes()
        {
            var translator = Host.Factory(Output).CreateDriverExceptionTranslator();
            var none = new InstrumentInformation(new System.Collections.Generic.Dictionary<string, string>());

            var registered = translator.ErrorDelegate(new DaqException(-200488, "Driver text", "{}"), "Title", none);
            // For code -200488, the text is replaced entirely by the resource string, whatever the
            // driver message says.
            Assert.Equal(NationalInstruments.InstrumentFramework.Resources.Strings.Error_200488, registered.Text);

            var scale = new JObject(new JProperty("dynamic", new JArray(
                new JObject { ["type"] = "usage", ["key"] = "Channel Name", ["value"] = "ch", ["rawKey"] = "Channel Name:2", ["rawValue"] = "ch" },
                new JObject { ["type"] = "usage", ["key"] = "Scale Name", ["value"] = "S1", ["rawKey"] = "Scale Name:4", ["rawValue"] = "S1" }))).ToString();
            // For code -200409, the Scale Name entry is left out while the Channel Name entry is
            // kept.
            var withoutScale = translator.ErrorDelegate(new DaqException(-200409, "Scale missing", scale), "Title", none);
            Assert.Contains("Channel Name: ch", withoutScale.Text);
            Assert.DoesNotContain("S1", withoutScale.Text);
        }

        [Fact]
        public void DevicesAreCompatibleOnOneBusAndOneChassis()
        {
            var deviceManager = new DeviceManager();
            // Each call builds capabilities for one device name from the same DeviceManager.
            IDeviceCapabilities Capabilities(string name) => Host.Factory(Input).GetDeviceCapabilities(deviceManager, new DeviceCreationInformation { DeviceName = name });
            var module = Capabilities("cDAQ1Mod1");
            // Modules in the same chassis are compatible; a device outside it, or a name the
            // manager does not know, is not.
            Assert.True(module.IsDeviceCompatible("cDAQ1Mod2"));
            Assert.False(module.IsDeviceCompatible("Dev1"));
            Assert.False(module.IsDeviceCompatible("Nowhere9"));
            Assert.True(Capabilities("Dev1").IsDeviceCompatible("Dev2"));
            // Expansion is allowed only into the same chassis; an empty DeviceInformation has no
            // chassis name and is refused.
            Assert.True(module.CanExpandAcrossChassis(new DeviceInformation { ChassisOrParentName = "cDAQ1" }));
            Assert.False(module.CanExpandAcrossChassis(new DeviceInformation { ChassisOrParentName = "cDAQ2" }));
            Assert.False(module.CanExpandAcrossChassis(new DeviceInformation()));
            // The model name reported for a source on the module equals the module's product name.
            module.GetModelNamesForSource(new SourceIdentificationInformation("cDAQ1Mod1/ai0", module.ProductIdentifier), out var model, out _);
            Assert.Equal(module.ProductName, model);
        }

        [Fact]
        public void DeploymentRenamesTheDriverTask()
        {
            var output = Host.Operations<Digital.IDriverOperations>(Output, "task1");
            output.ConfigureWrite("w", true, "Dev1/port1/line2", Cleared);
            // The exported task string carries the task name "task1", which deployment replaces
            // below.
            output.ExportConfiguration("task1", out var taskString, out var format);
            output.Close();

            var deployment = Host.Factory(Output).CreateDriverDeployment();
            var configuration = new JObject { ["driverTask"] = taskString, ["driverTaskFormat"] = format }.ToString();
            // FormatDriverConfigurationString puts the given name into the task JSON's "name"
            // field.
            var formatted = deployment.FormatDriverConfigurationString(configuration, "v2::task1");
            Assert.Equal("v2::task1", (string)JObject.Parse(formatted)["name"]);
            // A configuration with no driverTask yields an empty string.
            Assert.Equal(string.Empty, deployment.FormatDriverConfigurationString("{}", "task1"));
        }

        [Fact]
        public void NewTaskIsLinkedToTheTaskType()
        {
            var task = new HostTask();
            // InitializeNewTask sets the task signature's dependency name to the DAQmx Task type's
            // qualified name.
            Host.Factory(Input).InitializeNewTask(task);
            Assert.Equal(UdrClassTypes.TaskQualifiedName, task.Signature.DependencyName);
            Assert.Equal("NI::DAQmx::Types.udr::Task", task.Signature.DependencyName.ToString());

            // Reflection finds the one type in that assembly marked with
            // ExportEnvoyServiceFactoryAttribute; Single throws if there is not exactly one.
            // Activator passes true so that a non-public constructor can be used.
            var factoryType = typeof(UdrClassTypes).Assembly.GetTypes().Single(t => t.GetCustomAttribute<ExportEnvoyServiceFactoryAttribute>() != null);
            var service = (UdrResourceRegistrationService)((EnvoyServiceFactory)Activator.CreateInstance(factoryType, true)).GetService();
            // The registration service maps the Task qualified name to its path inside Types.udr.
            Assert.Equal("Types.udr/Task/Task", service.RegistrationFor(UdrClassTypes.TaskQualifiedName));
        }

        [Fact]
        public void PanelMergeScriptNamesTheTask()
        {
            // The panel merge script is XML whose root element carries the task name in its Task
            // attribute.
            var panel = Host.Factory(Output).CreatePanelMergeScript("PanelTask", "{}", null);
            Assert.Equal("PanelTask", new XmlDocument { InnerXml = panel }.DocumentElement.GetAttribute("Task"));
        }

        [Fact]
        public void DigitalDiagramMergeScripts()
        {
            // Two channels with states true and false become a two-element ArrayConstant with the
            // values "True, False".
            var configuration = new JObject { ["channels"] = new JArray(new JObject { ["state"] = true }, new JObject { ["state"] = false }) }.ToString();
            var output = new XmlDocument { InnerXml = Host.Factory(Output).DiagramMergeScript.CreateMergeScriptString("OutTask", configuration, null) };
            Assert.Equal("OutTask", output.DocumentElement.GetAttribute("Task"));
            var array = (XmlElement)output.SelectSingleNode("//ArrayConstant");
            Assert.Equal("2", array.GetAttribute("Size"));
            Assert.Equal("True, False", array.GetAttribute("Values"));
            // The output script also has a terminal labelled with the auto-start resource string.
            Assert.NotNull(output.SelectSingleNode($"//Terminal[@Name='{NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptAutoStartLabel}']"));

            // An input configuration of "{}" still yields a script named for the task, with a
            // timeout terminal.
            var input = new XmlDocument { InnerXml = Host.Factory(Input).DiagramMergeScript.CreateMergeScriptString("InTask", "{}", null) };
            Assert.Equal("InTask", input.DocumentElement.GetAttribute("Task"));
            Assert.NotNull(input.SelectSingleNode($"//Terminal[@Name='{NationalInstruments.InstrumentFramework.Resources.Strings.MergeScriptTimeoutLabel}']"));
        }
    }
}
