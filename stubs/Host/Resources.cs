// Stand-in for the measurement host program's string tables (NationalInstruments.InstrumentFramework.Resources
// and NationalInstruments.InstrumentFramework.AnalogInput.Resources), in English.
namespace NationalInstruments.InstrumentFramework.Resources
{
    public static class Strings
    {
        public static string True => "True";

        public static string False => "False";

        public static string Error_200488 => "Cannot register function '{0}'; a function with this signature is already registered and cannot be unregistered.";

        public static string MergeScriptAutoStartLabel => "auto start";

        public static string MergeScriptDataLabel => "data";

        public static string MergeScriptDurationLabel => "duration";

        public static string MergeScriptDutyCycleLabel => "duty cycle";

        public static string MergeScriptErrorInLabel => "error in";

        public static string MergeScriptErrorOutLabel => "error out";

        public static string MergeScriptFrequencyLabel => "frequency";

        public static string MergeScriptNumberOfSamplesLabel => "number of samples per channel";

        public static string MergeScriptNumberOfSamplesWrittenPerChannelLabel => "number of samples written per channel";

        public static string MergeScriptTaskInLabel => "task in";

        public static string MergeScriptTaskOutLabel => "task out";

        public static string MergeScriptTimeoutLabel => "timeout";
    }
}

namespace NationalInstruments.InstrumentFramework.AnalogInput.Resources
{
    public static class Strings
    {
        public static string Minimum => "Minimum";

        public static string Maximum => "Maximum";

        public static string GageFactor => "Gage Factor";

        public static string NominalResistance => "Nominal Resistance";

        public static string GainAdjustmentForCalibration => "Gain Adjustment";

        public static string ExcitationValue => "Excitation Value";

        public static string RtdSensorResistanceR0 => "R0";

        public static string RtdAConstant => "A";

        public static string RtdBConstant => "B";

        public static string RtdCConstant => "C";

        public static string ExcitationSource => "Excitation Source";

        public static string Sensitivity => "Sensitivity";
    }
}
