namespace NationalInstruments.InstrumentFramework.DAQmx
{
    /// <summary>
    ///    A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Strings
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings()
        {
        }
        
        /// <summary>
        ///    Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("NationalInstruments.InstrumentFramework.DAQmx.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///    Overrides the current thread's CurrentUICulture property for all
        ///    resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Custom Timing Mode.
        /// </summary>
        public static string ADCCustomTimingMode
        {
            get
            {
                return ResourceManager.GetString("ADCCustomTimingMode", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Timing Mode.
        /// </summary>
        public static string ADCTimingMode
        {
            get
            {
                return ResourceManager.GetString("ADCTimingMode", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Unable find matching attribute({0}, {1}, {2}) for the device({3}).
        /// </summary>
        public static string AttributeNotFoundException
        {
            get
            {
                return ResourceManager.GetString("AttributeNotFoundException", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Automatic.
        /// </summary>
        public static string Automatic
        {
            get
            {
                return ResourceManager.GetString("Automatic", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Bessel.
        /// </summary>
        public static string Bessel
        {
            get
            {
                return ResourceManager.GetString("Bessel", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Best 50 Hz Rejection.
        /// </summary>
        public static string Best50HzRejection
        {
            get
            {
                return ResourceManager.GetString("Best50HzRejection", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Best 60 Hz Rejection.
        /// </summary>
        public static string Best60HzRejection
        {
            get
            {
                return ResourceManager.GetString("Best60HzRejection", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Brickwall.
        /// </summary>
        public static string Brickwall
        {
            get
            {
                return ResourceManager.GetString("Brickwall", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Butterworth.
        /// </summary>
        public static string Butterworth
        {
            get
            {
                return ResourceManager.GetString("Butterworth", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Chop Enable.
        /// </summary>
        public static string ChopEnable
        {
            get
            {
                return ResourceManager.GetString("ChopEnable", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Comb.
        /// </summary>
        public static string Comb
        {
            get
            {
                return ResourceManager.GetString("Comb", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Current Threshold Detection Enable.
        /// </summary>
        public static string CurrentThresholdDetectionEnable
        {
            get
            {
                return ResourceManager.GetString("CurrentThresholdDetectionEnable", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Current Threshold Max.
        /// </summary>
        public static string CurrentThresholdMax
        {
            get
            {
                return ResourceManager.GetString("CurrentThresholdMax", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Current Threshold Min.
        /// </summary>
        public static string CurrentThresholdMin
        {
            get
            {
                return ResourceManager.GetString("CurrentThresholdMin", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Custom .
        /// </summary>
        public static string Custom
        {
            get
            {
                return ResourceManager.GetString("Custom", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Unable find matching device type({0}, {1}, {2}) for the device({3}).
        /// </summary>
        public static string DeviceNotFoundException
        {
            get
            {
                return ResourceManager.GetString("DeviceNotFoundException", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Disable Filter.
        /// </summary>
        public static string DisableFilter
        {
            get
            {
                return ResourceManager.GetString("DisableFilter", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Cannot register function &apos;{0}&apos;; a function with this signature is already registered and cannot be unregistered.
        ///    Versions prior to {0} do not support this.
        /// </summary>
        public static string Error_200488
        {
            get
            {
                return ResourceManager.GetString("Error_200488", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Filter Enable.
        /// </summary>
        public static string FilterEnable
        {
            get
            {
                return ResourceManager.GetString("FilterEnable", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Filter Frequency (Hz).
        /// </summary>
        public static string FilterFrequency
        {
            get
            {
                return ResourceManager.GetString("FilterFrequency", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Filter Order.
        /// </summary>
        public static string FilterOrder
        {
            get
            {
                return ResourceManager.GetString("FilterOrder", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Filter Response.
        /// </summary>
        public static string FilterResponse
        {
            get
            {
                return ResourceManager.GetString("FilterResponse", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Connect the channel here.
        /// </summary>
        public static string FilterScopeInstructions
        {
            get
            {
                return ResourceManager.GetString("FilterScopeInstructions", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Filter Scope Instructions.
        /// </summary>
        public static string FilterScopeInstructionsLabel
        {
            get
            {
                return ResourceManager.GetString("FilterScopeInstructionsLabel", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to High Resolution.
        /// </summary>
        public static string HighResolution
        {
            get
            {
                return ResourceManager.GetString("HighResolution", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to High Speed.
        /// </summary>
        public static string HighSpeed
        {
            get
            {
                return ResourceManager.GetString("HighSpeed", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Lowpass Filter Cutoff Frequency.
        /// </summary>
        public static string LowpassFilterCutoffFrequency
        {
            get
            {
                return ResourceManager.GetString("LowpassFilterCutoffFrequency", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Amplitude.
        /// </summary>
        public static string MergeScriptAmplitudeLabel
        {
            get
            {
                return ResourceManager.GetString("MergeScriptAmplitudeLabel", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to duration.
        /// </summary>
        public static string MergeScriptDurationLabel
        {
            get
            {
                return ResourceManager.GetString("MergeScriptDurationLabel", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to duty cycle.
        /// </summary>
        public static string MergeScriptDutyCycleLabel
        {
            get
            {
                return ResourceManager.GetString("MergeScriptDutyCycleLabel", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to frequency.
        /// </summary>
        public static string MergeScriptFrequencyLabel
        {
            get
            {
                return ResourceManager.GetString("MergeScriptFrequencyLabel", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to number of samples written per channel.
        /// </summary>
        public static string MergeScriptNumberOfSamplesWrittenPerChannelLabel
        {
            get
            {
                return ResourceManager.GetString("MergeScriptNumberOfSamplesWrittenPerChannelLabel", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Plot.
        /// </summary>
        public static string MergeScriptPlotLabel
        {
            get
            {
                return ResourceManager.GetString("MergeScriptPlotLabel", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Time.
        /// </summary>
        public static string MergeScriptTimeLabel
        {
            get
            {
                return ResourceManager.GetString("MergeScriptTimeLabel", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Unable find matching device type for the device(myDAQ) in which ref is &apos;{0}&apos;.
        /// </summary>
        public static string MyDAQRefException
        {
            get
            {
                return ResourceManager.GetString("MyDAQRefException", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Power Fault Detection Enable.
        /// </summary>
        public static string PowerFaultDetectionEnable
        {
            get
            {
                return ResourceManager.GetString("PowerFaultDetectionEnable", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to The task name must not be the same as a deployed task.
        /// </summary>
        public static string TaskNameDeployedError
        {
            get
            {
                return ResourceManager.GetString("TaskNameDeployedError", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to Value is not in the enum &apos;{0}&apos;.
        /// </summary>
        public static string UnknownEnumException
        {
            get
            {
                return ResourceManager.GetString("UnknownEnumException", resourceCulture);
            }
        }

        /// <summary>
        ///    Looks up a localized string similar to {0}.
        /// </summary>
        public static string WarningFormat
        {
            get
            {
                return ResourceManager.GetString("WarningFormat", resourceCulture);
            }
        }
    }
}
