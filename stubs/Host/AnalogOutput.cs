// Stand-in for the measurement host program's analog output instrument types (NationalInstruments.InstrumentFramework.AnalogOutput).
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.InstrumentFramework.AnalogOutput
{
    public enum OutputType
    {
        Voltage,
        Current
    }

    public enum TestDataType
    {
        Constant,
        Sine
    }

    public interface ITestOutputParameters
    {
        double Value { get; }
    }

    public interface IDeviceCapabilities : InstrumentFramework.IDeviceCapabilities, Timing.IDeviceCapabilities
    {
        IEnumerable<OutputType> SupportedOutputTypes { get; }

        IEnumerable<string> SourcesForOutputType(OutputType outputType);
    }

    public interface ISourceCapabilities : InstrumentFramework.ISourceCapabilities
    {
        IEnumerable<TestDataType> TestDataTypes { get; }

        IEnumerable<IRange> RangesForOutputType(OutputType outputType);

        IRange MaximumRangeForOutputType(OutputType outputType);
    }

    public interface IDriverOperations : InstrumentFramework.IDriverOperations
    {
        void ConfigureVoltage(string name, bool enabled, string source, double minimum, double maximum, TestDataType testDataType, ITestOutputParameters parameters, IUpdateInformation updateInformation);

        void ConfigureCurrent(string name, bool enabled, string source, double minimum, double maximum, TestDataType testDataType, ITestOutputParameters parameters, IUpdateInformation updateInformation);

        void QueryOutputType(string name, out bool enabled, out OutputType outputType);

        void QueryVoltage(string name, out bool enabled, out string source, out ITestOutputParameters testOutputParameters);

        void QueryCurrent(string name, out bool enabled, out string source, out ITestOutputParameters testOutputParameters);

        void ReconfigureOutputParameters(string name, ITestOutputParameters outputParameters);

        void Write(int samplesToWrite);

        void Status();
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogOutput.TestOutput.Constant
{
    public class TestOutputParameters : ITestOutputParameters
    {
        public TestOutputParameters(double value)
        {
            Value = value;
        }

        public double Value { get; }
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogOutput.TestOutput.Sine
{
    /// <summary>
    /// A sine of peak-to-peak amplitude Value, repeated PeriodsPerBuffer times in each buffer.
    /// </summary>
    public class TestOutputParameters : ITestOutputParameters
    {
        public TestOutputParameters(double value, int periodsPerBuffer)
        {
            Value = value;
            PeriodsPerBuffer = periodsPerBuffer;
        }

        public double Value { get; }

        public int PeriodsPerBuffer { get; }
    }
}

namespace NationalInstruments.InstrumentFramework
{
    public static partial class UIInformationProvider
    {
        public static IKeyedEnumValueInformation GetSupportedUIInformation(AnalogOutput.OutputType outputType)
        {
            return new KeyedEnumValueInformation(outputType.ToString());
        }
    }

    /// <summary>
    /// An output channel of the configuration: {"testDataType": "Sine", "outputConfiguration":
    /// {"value": 2.0, "periodsPerBuffer": 4}}; the value is the constant or the peak-to-peak amplitude.
    /// </summary>
    public partial class ConfigurationLexicon
    {
        public string OutputConfiguration => "outputConfiguration";

        public string PeriodsPerBuffer => "periodsPerBuffer";

        public AnalogOutput.TestDataType GetTestDataType(JToken channel)
        {
            return channel["testDataType"].ToObject<AnalogOutput.TestDataType>();
        }

        public double GetConstantValue(JToken channel)
        {
            return (double)channel[OutputConfiguration]["value"];
        }

        public double GetAmplitudeValue(JToken channel)
        {
            return (double)channel[OutputConfiguration]["value"];
        }
    }
}
