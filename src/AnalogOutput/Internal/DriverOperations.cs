using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogOutput;
using NationalInstruments.InstrumentFramework.AnalogOutput.TestOutput.Sine;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    /// <summary>
    /// Task operations using DAQmx.  This class will configure a task defined by
    /// task configuration attributes from the Configuration class.
    /// </summary>
    internal sealed class DriverOperations : DAQmx.Internal.BaseDriverOperations, NationalInstruments.InstrumentFramework.AnalogOutput.IDriverOperations, IDriverOperations
    {
        /// <summary>
        /// Keyed by channel name; filled by the configure methods and emptied by
        /// ClearConfiguration. Its enumeration order sets the order in which channel data is laid
        /// out in the write buffer.
        /// </summary>
        private Dictionary<string, ChannelConfiguration> channels;
        private delegate void DeviceSpecificTask(IDaqTask task, IDictionary<string, ChannelConfiguration> channels, ILogger warningLogger);

        /// <summary>
        /// Keyed by the product type string the driver reports; a device whose type is not listed
        /// gets no extra check.
        /// </summary>
        private static readonly Dictionary<string, DeviceSpecificTask> DeviceSpecificTasksDictionary = new Dictionary<string, DeviceSpecificTask>
        {
            { "NI myDAQ", MyDaqDacReferenceReconfiguration }
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="DriverOperations"/> class.
        /// </summary>
        /// <param name="deviceManager">This interface provides device information.</param>
        /// <param name="notificationCollection">The shared collection of notifications.</param>
        public DriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection)
            : base(deviceManager, notificationCollection)
        {
        }

        /// <summary>
        /// Gets the converter for the output type values.
        /// </summary>
        public static readonly IDriverValueConverter<OutputType, AOOutputChannelType> OutputTypeConverter = DriverValueConverterFactory.Create(new Dictionary<OutputType, AOOutputChannelType>
        {
            { OutputType.Voltage, AOOutputChannelType.Voltage },
            { OutputType.Current, AOOutputChannelType.Current }
        });

        /// <summary>
        /// Gets the converter for the voltage units  values.
        /// </summary>
        public static readonly IDriverValueConverter<Units, VoltageUnits2> VoltageUnits2Converter = DriverValueConverterFactory.Create(new Dictionary<Units, VoltageUnits2>
        {
            { Units.Volts, VoltageUnits2.Volts },
            { Units.Custom, VoltageUnits2.FromCustomScale }
        });

        /// <summary>
        /// Generates the specified number of output values following the selected waveform
        /// data type parameters.
        /// </summary>
        /// <param name="testDataType">The waveform waveforms to use for testing.</param>
        /// <param name="value">The calculated waveform value.</param>
        /// <param name="signalLength">The size of the waveform.</param>
        /// <param name="midpoint">The midpoint of the waveform.</param>
        /// <param name="parameters">The waveform parameters configured for the waveform data type.</param>
        /// <returns>The values of the waveform.</returns>
        public static IEnumerable<double> GenerateSignalValues(TestDataType testDataType, double value, int signalLength, double midpoint, ITestOutputParameters parameters)
        {
            if(testDataType == TestDataType.Constant)
            {
                // A constant signal is the channel value repeated once per sample. A length of
                // zero gives an empty list.
                return Enumerable.Repeat(value, signalLength).ToList();
            }

            // Any data type other than Constant is treated as a sine, so the parameters must then
            // be TestOutputParameters; any other type yields null and the next line throws.
            var sineTestOutputParameters = parameters as TestOutputParameters;
            return CreateSineWave(value, midpoint, signalLength, sineTestOutputParameters.PeriodsPerBuffer).ToList();
        }

        /// <summary>
        /// Queries if the output type is enabled on the device and its output type.
        /// </summary>
        /// <param name="name">The channel name.</param>
        /// <param name="enabled">Indicates if this channel is enabled.</param>
        /// <param name="outputType">The output type.</param>
        public void QueryOutputType(string name, out bool enabled, out OutputType outputType)
        {
            // A channel that is not in the task reports Voltage as a placeholder output type and
            // is never looked up in the channel map.
            enabled = Task.ContainsChannel(name);
            if(!enabled)
            {
                outputType = OutputType.Voltage;
                return;
            }

            outputType = channels[name].OutputType;
        }

        /// <summary>
        /// Queries the parameters for the voltage output type channel.
        /// </summary>
        /// <param name="name">The channel name.</param>
        /// <param name="enabled">Indicates if this channel is enabled.</param>
        /// <param name="source">The physical channel name that identifies the physical counter to use to create the virtual channel.</param>
        /// <param name="testOutputParameters">The waveform output parameters for voltage type.</param>
        public void QueryVoltage(string name, out bool enabled, out string source, out ITestOutputParameters testOutputParameters)
        {
            ((VoltageChannelConfiguration)(channels[name])).Query(Task, out enabled, out source, out testOutputParameters);
        }

        /// <summary>
        /// Configures the voltage output channel.
        /// </summary>
        /// <param name="name">The channel name.</param>
        /// <param name="enabled">Indicates if this channel is enabled.</param>
        /// <param name="source">The physical channel name that identifies the physical counter to use to create the virtual channel.</param>
        /// <param name="minimum">The minimum value.</param>
        /// <param name="maximum">The maximum value.</param>
        /// <param name="testDataType">Selects the type of test waveform data that is written.</param>
        /// <param name="parameters">The test waveform parameters configured for the selected test data type.</param>
        /// <param name="updateInformation">Specifies the interface that contain the operations to reconfigure the task.</param>
        public void ConfigureVoltage(string name, bool enabled, string source, double minimum, double maximum, TestDataType testDataType, ITestOutputParameters parameters, IUpdateInformation updateInformation)
        {
            // A disabled channel is neither added to the task nor recorded, so later queries see
            // it as absent.
            if (!enabled)
            {
                return;
            }

            var configuration = new BaseChannelParameters(name, enabled, source);

            var voltageChannelConfiguration = new VoltageChannelConfiguration(DeviceManager.GetDeviceCapabilitiesForSource(source), name, source, minimum, maximum, testDataType, parameters, WarningLogger);
            // A fresh channel is created in the task and added to the map, which throws if the
            // name is already present. Otherwise only the range of the existing channel is updated
            // and its map entry replaced.
            if(ShouldReconfigureChannel(updateInformation, configuration))
            {
                voltageChannelConfiguration.Configure(Task);
                channels.Add(name, voltageChannelConfiguration);
            }
            else
            {
                voltageChannelConfiguration.UpdateConfiguration(Task);
                channels[name] = voltageChannelConfiguration;
            }
        }

        /// <summary>
        /// Reconfigures the output generation parameters of waveform.
        /// </summary>
        /// <param name="name">The channel name.</param>
        /// <param name="outputParameters">The test waveform output parameters.</param>
        public void ReconfigureOutputParameters(string name, ITestOutputParameters outputParameters)
        {
            // Throws if the channel was never configured.
            channels[name].TestOutputParameters = outputParameters;
        }

        /// <summary>
        /// Queries the parameters for the current output type channel.
        /// </summary>
        /// <param name="name">The channel name.</param>
        /// <param name="enabled">Indicates if this channel is enabled.</param>
        /// <param name="source">The physical channel name that identifies the physical counter to use to create the virtual channel.</param>
        /// <param name="testOutputParameters">The waveform output parameters for voltage type.</param>
        public void QueryCurrent(string name, out bool enabled, out string source, out ITestOutputParameters testOutputParameters)
        {
            ((CurrentChannelConfiguration)(channels[name])).Query(Task, out enabled, out source, out testOutputParameters);
        }

        /// <summary>
        /// Configures the current output channel.
        /// </summary>
        /// <param name="name">The channel name.</param>
        /// <param name="enabled">Indicates if this channel is enabled.</param>
        /// <param name="source">The physical channel name that identifies the physical counter to use to create the virtual channel.</param>
        /// <param name="minimum">The minimum value.</param>
        /// <param name="maximum">The maximum value.</param>
        /// <param name="testDataType">Selects the type of test waveform data that is written.</param>
        /// <param name="parameters">The test waveform parameters configured for the selected test data type.</param>
        /// <param name="updateInformation">Specifies the interface that contain the operations to reconfigure the task.</param>
        public void ConfigureCurrent(string name, bool enabled, string source, double minimum, double maximum, TestDataType testDataType, ITestOutputParameters parameters, IUpdateInformation updateInformation)
        {
            if (!enabled)
            {
                return;
            }

            // The device capabilities are resolved from the physical source before the
            // configuration object is built.
            var capabilities = DeviceManager.GetDeviceCapabilitiesForSource(source);
            var configuration = new BaseChannelParameters(name, enabled, source);

            var currentChannelConfiguration = new CurrentChannelConfiguration(capabilities, name, source, minimum, maximum, testDataType, parameters, WarningLogger);
            // The same create-or-update rule as for voltage applies: Add throws on a duplicate
            // name.
            if (ShouldReconfigureChannel(updateInformation, configuration))
            {
                currentChannelConfiguration.Configure(Task);
                channels.Add(name, currentChannelConfiguration);
            }
            else
            {
                currentChannelConfiguration.UpdateConfiguration(Task);
                channels[name] = currentChannelConfiguration;
            }
        }


        /// <summary>
        /// Performs the device specific tasks.
        /// </summary>
        public void PerformDeviceSpecificTasks()
        {
            foreach(var device in Task.Devices())
            {
                string productType;
                DaqSystem.GetDevProductType(device, out productType, WarningLogger);
                // The product type decides which extra device check runs, if any.
                if(DeviceSpecificTasksDictionary.ContainsKey(productType))
                {
                    DeviceSpecificTasksDictionary[productType].Invoke(Task, channels, WarningLogger);
                }
            }
        }

        /// <summary>
        /// Validates the configuration parameters. If any parameter fails validation, then an
        /// error will be reported for that parameter. The driver is assumed to be initialized
        /// prior to calling this method.
        /// </summary>
        public override void ValidateConfiguration()
        {
            // The device-specific checks run before the base validation, so an exception from them
            // stops validation early.
            PerformDeviceSpecificTasks();
            base.ValidateConfiguration();
        }

        /// <summary>
        /// Initializes acquisition via the driver.  The Task is configured by adding an
        /// analog output voltage or current channel.  Configuration information for the task
        /// is defined by calls to set attributes on the drivers' arguments object.
        /// </summary>
        /// <param name="taskName">The task identifier in a DAQmx system.</param>
        /// <param name="reset">Specifies if the task should be reset or reinitialized.</param>
        public override void Initialize(string taskName, bool reset)
        {
            base.Initialize(taskName, reset);
            // Each initialization starts with an empty channel map, so channels from an earlier
            // task do not remain.
            channels = new Dictionary<string, ChannelConfiguration>();
        }

        /// <summary>
        /// Clears the configuration from the driver.
        /// </summary>
        /// <param name="taskName">The task identifier in a DAQmx system.</param>
        public override void ClearConfiguration(string taskName)
        {
            base.ClearConfiguration(taskName);
            // The map is cleared together with the task so the two stay in step.
            channels.Clear();
        }

        /// <summary>
        /// Configures the driver to start one or more channels for voltage and/or
        /// current output. 
        /// Pre-generates the data to write to the hardware.
        /// </summary>
        public void Write(int samplesToWrite)
        {
            SampleTimingType timingType;
            Task.GetSampTimingType(out timingType);
            // On-demand timing has no start trigger, so the write must start the task itself. With
            // any other timing type the task is started separately.
            int autoStart = timingType == SampleTimingType.OnDemand ? 1 : 0;
            // The buffer holds samplesToWrite values per channel, one channel after another, which
            // matches GroupByChannel.
            var writeValues = CreateOutputData(samplesToWrite);
            int sampsPerChanWritten;
            // The 10.0 is the write timeout in seconds.
            Task.WriteAnalogF64(samplesToWrite, autoStart, 10.0, FillMode.GroupByChannel, writeValues, out sampsPerChanWritten);
        }

        /// <summary>
        /// Stop the task by freeing all of its reserved resources and returning
        /// the driver to its default state.
        /// </summary>
        public override void Stop()
        {
            base.Stop();
            // Unreserving releases the hardware so that another task can use it.
            Task.TaskControl(TaskMode.TaskUnreserve);
        }

        /// <summary>
        /// Gets the current status of the task.
        /// </summary>
        public void Status()
        {        
            int status;
            // The status is read but not returned.
            Task.IsTaskDone(out status);
        }

        /// <summary>
        /// Creates the sample clock timing capabilities for the task.
        /// </summary>
        public override ITimingCapabilities CreateSampleClockTimingCapabilities()
        {
            return new SampleClockTimingCapabilities(DeviceManager, Task);
        }

        /// <summary>
        /// Creates ISampleClockTimingOperations object.
        /// </summary>
        public override ITimingOperations CreateSampleClockTimingOperations(double pollInterval)
        {
            return new SampleClockTimingOperations(Task, WarningLogger);
        }

        private static IEnumerable<double> CreateSineWave(double amplitudePeakToPeak, double midpoint, int bufferSize, int periods)
        {
            // Example: a buffer of 1000 samples with 4 periods gives 250 samples per period. The
            // step is then 1/250, so sample i is at angle 2π·i/250.
            var samplesPerPeriod = (double)bufferSize / periods;
            var angularRateStep = 1.0 / samplesPerPeriod;

            // Create a sine wave with a bipolar range from -amplitude to +amplitude.
            // Subtract midpoint to give a range that will work for a given range and offset
            // on the channel.
            var waveform = new double[bufferSize];
            for(int i = 0; i < bufferSize; i++)
            {
                // The value is half the peak-to-peak amplitude times the sine, plus the midpoint.
                // Example: a value of 2 with a midpoint of 0 swings from -1 to +1.
                waveform[i] = ((amplitudePeakToPeak / 2) * Math.Sin(2.0 * Math.PI * i * angularRateStep)) + midpoint;
            }

            return waveform;
        }

        private static void MyDaqDacReferenceReconfiguration(IDaqTask task, IDictionary<string, ChannelConfiguration> channels, ILogger warningLogger)
        {
            // The check applies only when exactly two channels are configured. Any other count
            // passes without a check.
            if(channels.Count != 2)
            {
                return;
            }

            List<bool> channelVoltPeakInRange = new List<bool>();
            foreach(var channel in channels.Values)
            {
                // A channel counts as in range only when both its minimum and maximum lie inside
                // [-2, 2].
                var isVoltMinInRange = (channel.Minimum >= -2.0) && (channel.Minimum <= 2.0);
                var isVoltMaxInRange = (channel.Maximum >= -2.0) && (channel.Maximum <= 2.0);
                channelVoltPeakInRange.Add(isVoltMinInRange && isVoltMaxInRange);
            }

            // Both channels must agree: either both inside the ±2 window or both outside it. A mix
            // throws.
            if(!channelVoltPeakInRange[0].Equals(channelVoltPeakInRange[1]))
            {
                throw new InstrumentFrameworkException(string.Format(Strings.MyDAQRefException, string.Join(", ", channels.Keys)));
            }
        }

        private double[] CreateOutputData(int outputBufferSize)
        {
            var writeValuesList = new List<double>();
            foreach(var channel in channels)
            {
                // Example: a range from -5 to 5 gives a midpoint of 0, and a range from 0 to 10
                // gives 5.
                var midpoint = (channel.Value.Maximum + channel.Value.Minimum) / 2;
                writeValuesList.AddRange(GenerateSignalValues(channel.Value.TestDataType, channel.Value.Data, outputBufferSize, midpoint, channel.Value.TestOutputParameters));
            }

            return writeValuesList.ToArray();
        }
    }
}
