using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.CounterInput;
using NationalInstruments.InstrumentFramework.CounterInput.DutyCycle;
using NationalInstruments.InstrumentFramework.CounterInput.Encoder;
using NationalInstruments.InstrumentFramework.CounterInput.Encoder.Position;
using NationalInstruments.InstrumentFramework.CounterInput.EventCounter;
using NationalInstruments.InstrumentFramework.CounterInput.FrequencyCounter;
using NationalInstruments.InstrumentFramework.CounterInput.PulseWidth;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using System;
using System.Collections.Generic;
using System.Linq;
using Counter = NationalInstruments.InstrumentFramework.CounterInput;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
	/// <summary>
	/// Implements driver-specific functionality for the DAQmx Counter Input.
	/// </summary>
	internal sealed class DriverOperations : DAQmx.Internal.BaseDriverOperations, Counter.IDriverOperations
	{
		#region Member Variables

		/// <summary>
		/// The maximum number of duty cycle samples to read.
		/// </summary>
		private const int ReadBufferSize = 10000;

		/// <summary>Delegate for each measurement type.</summary>
		private readonly IDictionary<MeasurementType, CounterOperationDelegate> counterDelegates;
		
		/// <summary>A Reflection Factory used to create Reflection Classes.</summary>
		private readonly ICounterInputReflectionFactory reflectionFactory;

		/// <summary>Stores the driver measurement type for each counter.</summary>
		private readonly Dictionary<string, CIMeasurementType> driverMeasurementTypeForCounter = new Dictionary<string, CIMeasurementType>();

		/// <summary>
		/// Indicates whether the task was stopped, closed, aborted or cleared since the last read.
		/// </summary>
		private bool taskCleared = false;

		#endregion

		#region Public Value Converters

		/// <summary>Driver value converter for the measurement type.</summary>
		public static readonly IDriverValueConverter<MeasurementType, CIMeasurementType> MeasurementTypeConverter =
			DriverValueConverterFactory.Create<MeasurementType, CIMeasurementType>(
				new Dictionary<MeasurementType, CIMeasurementType>
				{
					{ MeasurementType.DutyCycle, CIMeasurementType.DutyCycle },
					{ MeasurementType.EventCounter, CIMeasurementType.CountEdges },
					{ MeasurementType.FrequencyCounter, CIMeasurementType.Frequency },
					{ MeasurementType.AngularPosition, CIMeasurementType.AngularEncoder },
					{ MeasurementType.AngularVelocity, CIMeasurementType.VelocityAngularEncoder },
					{ MeasurementType.LinearPosition, CIMeasurementType.LinearEncoder },
					{ MeasurementType.LinearVelocity, CIMeasurementType.VelocityLinearEncoder },
					{ MeasurementType.PulseWidth, CIMeasurementType.PulseWidth }	
				});
	
		/// <summary>Driver value converter for active edge.</summary>
		public static readonly IDriverValueConverter<ActiveEdge, Edge1> ActiveEdgeConverter =
			DriverValueConverterFactory.Create<ActiveEdge, Edge1>(
				new Dictionary<ActiveEdge, Edge1>
				{
					{ ActiveEdge.Rising, Edge1.Rising },
					{ ActiveEdge.Falling, Edge1.Falling }
				});

		/// <summary>Driver value converter for measurement units of the pulse width measurement.</summary>
		public static readonly IDriverValueConverter<Units, TimeUnits3> TimeUnitsConverter =
			DriverValueConverterFactory.Create<Units, TimeUnits3>(
				new Dictionary<Units, TimeUnits3>
				{
					{ Units.Seconds, TimeUnits3.Seconds },
					{ Units.Ticks, TimeUnits3.Ticks }
				});

		/// <summary>Driver value converter for count direction.</summary>
		public static readonly IDriverValueConverter<CountDirection, CountDirection1> CountDirectionConverter =
			DriverValueConverterFactory.Create<CountDirection, CountDirection1>(
				new Dictionary<CountDirection, CountDirection1>
				{
					{ CountDirection.Up, CountDirection1.Up },
					{ CountDirection.Down, CountDirection1.Down }
				});

		/// <summary>Driver value converter for measurement units for Angular Position.</summary>
		public static readonly IDriverValueConverter<Units, AngleUnits2> AngleUnits2Converter =
			DriverValueConverterFactory.Create<Units, AngleUnits2>(
				new Dictionary<Units, AngleUnits2>
				{
					{ Units.Degrees, AngleUnits2.Degrees },
					{ Units.Radians, AngleUnits2.Radians },
					{ Units.FromCustomScale, AngleUnits2.FromCustomScale },
					{ Units.None, AngleUnits2.Ticks },
				});

		/// <summary>Driver value converter for decoding type.</summary>
		public static readonly IDriverValueConverter<DecodingType, EncoderType2> EncoderType2Converter =
			DriverValueConverterFactory.Create<DecodingType, EncoderType2>(
				new Dictionary<DecodingType, EncoderType2>
				{
					{ DecodingType.TwoPulse, EncoderType2.TwoPulseCounting },
					{ DecodingType.X1, EncoderType2.X1 },
					{ DecodingType.X2, EncoderType2.X2 },
					{ DecodingType.X4, EncoderType2.X4 }
				});

		/// <summary>Driver value converter for ZPhase.</summary>
		public static readonly IDriverValueConverter<ZPhase, EncoderZIndexPhase1> EncoderZIndexPhase1Converter =
			DriverValueConverterFactory.Create<ZPhase, EncoderZIndexPhase1>(
				new Dictionary<ZPhase, EncoderZIndexPhase1>
				{
					{ ZPhase.AHighBHigh, EncoderZIndexPhase1.AHighBHigh },
					{ ZPhase.AHighBLow, EncoderZIndexPhase1.AHighBLow },
					{ ZPhase.ALowBHigh, EncoderZIndexPhase1.ALowBHigh },
					{ ZPhase.ALowBLow, EncoderZIndexPhase1.ALowBLow }
				});

		/// <summary>Driver value converter for Angular velocity units.</summary>
		public static readonly IDriverValueConverter<Units, AngularVelocityUnits> AngularVelocityUnitsConverter =
			DriverValueConverterFactory.Create<Units, AngularVelocityUnits>(
				new Dictionary<Units, AngularVelocityUnits>
				{
					{ Units.DegreesPerSeconds, AngularVelocityUnits.DegreesPerSecond },
					{ Units.RadiansPerSeconds, AngularVelocityUnits.RadiansPerSecond },
					{ Units.RPM, AngularVelocityUnits.RPM },
					{ Units.FromCustomScale, AngularVelocityUnits.FromCustomScale }
				});

		/// <summary>Driver value converter for linear velocity units.</summary>
		public static readonly IDriverValueConverter<Units, VelocityUnits> VelocityUnitsConverter =
			DriverValueConverterFactory.Create<Units, VelocityUnits>(
				new Dictionary<Units, VelocityUnits>
				{
					{ Units.InchesPerSeconds, VelocityUnits.InchesPerSecond },
					{ Units.MetersPerSeconds, VelocityUnits.MetersPerSecond },
					{ Units.FromCustomScale, VelocityUnits.FromCustomScale}
				});

		/// <summary>Driver value converter for linear position.</summary>
		public static readonly IDriverValueConverter<Units, LengthUnits3> LengthUnits3Converter =
			DriverValueConverterFactory.Create<Units, LengthUnits3>(
				new Dictionary<Units, LengthUnits3>
				{
					{ Units.Meters, LengthUnits3.Meters },
					{ Units.Inches, LengthUnits3.Inches },
					{ Units.FromCustomScale, LengthUnits3.FromCustomScale },
					{ Units.Ticks, LengthUnits3.Ticks }
				});

		#endregion

		#region Constructors
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DriverOperations"/> class.
		/// </summary>
		/// <param name="deviceManager">The device manager.</param>
		/// <param name="notificationCollection">The notification collection.</param>
		/// <param name="reflectionFactory">A Reflection Factory used to create Reflection classes.</param>
		public DriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection,
			ICounterInputReflectionFactory reflectionFactory)
			: base(deviceManager, notificationCollection)
		{
			// Each measurement type pairs a configure method and a query method; adding a
			// MeasurementType requires an entry here or ConfigureCounter and QueryCounter will
			// throw for it.
			counterDelegates = new Dictionary<MeasurementType, CounterOperationDelegate>
			{
				{ MeasurementType.DutyCycle, new CounterOperationDelegate(ConfigureDutyCycleCounter, QueryDutyCycleCounter) },
				{ MeasurementType.EventCounter, new CounterOperationDelegate(ConfigureEventCounter, QueryEventCounter) },
				{ MeasurementType.FrequencyCounter, new CounterOperationDelegate(ConfigureFrequencyCounter, QueryFrequencyCounter) },
				{ MeasurementType.AngularPosition, new CounterOperationDelegate(ConfigureAngularPosition, QueryAngularPosition) },
				{ MeasurementType.AngularVelocity, new CounterOperationDelegate(ConfigureAngularVelocity, QueryAngularVelocity) },
				{ MeasurementType.LinearPosition, new CounterOperationDelegate(ConfigureLinearPosition, QueryLinearPosition) },
				{ MeasurementType.LinearVelocity, new CounterOperationDelegate(ConfigureLinearVelocity, QueryLinearVelocity) },
				{ MeasurementType.PulseWidth , new CounterOperationDelegate(ConfigurePulseWidthCounter, QueryPulseWidthCounter) }
			};

			this.reflectionFactory = reflectionFactory;
		}
		#endregion

		#region Private Properties

		/// <summary>Gets the Reflection Factory used to create Reflection classes.</summary>
		private ICounterInputReflectionFactory ReflectionFactory
		{
			get { return reflectionFactory; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Converts a driver-specific measurement type to a framework independent type.
		/// </summary>
		/// <param name="measurementType">The measurement type.</param>
		/// <returns>Converted measurement type.</returns>
		public static MeasurementType ConvertDriverMeasurementType(CIMeasurementType measurementType)
		{
			// PulseFrequency has no entry in MeasurementTypeConverter, so it is reported to the
			// framework as DutyCycle, matching how duty cycle channels are created on devices that
			// support pulse frequency.
			measurementType = (measurementType == CIMeasurementType.PulseFrequency) ? CIMeasurementType.DutyCycle : measurementType;
			return MeasurementTypeConverter.ConvertValueFromDriver(measurementType);
		}

		/// <summary>
		/// Converts and returns a collection of driver measurement types.
		/// </summary>
		/// <param name="measurementTypes">The driver-specific measurement types.</param>
		/// <returns>A collection of measurement types supported by the framework.</returns>
		public static IEnumerable<MeasurementType> ConvertAndFilterDriverMeasurementTypes(IEnumerable<CIMeasurementType> measurementTypes)
		{
			// Returns an empty list when the input is empty or contains no convertible types.
			List<MeasurementType> measurementTypesList = new List<MeasurementType>();

			foreach (CIMeasurementType measurementType in measurementTypes)
			{
				// The same PulseFrequency to DutyCycle folding as ConvertDriverMeasurementType is
				// applied before the lookup.
				var transformedMeasurementType = ((measurementType == CIMeasurementType.PulseFrequency) ? CIMeasurementType.DutyCycle : measurementType);
				// Driver types with no framework equivalent are dropped silently instead of
				// throwing from the converter.
				if (MeasurementTypeConverter.ContainsDriverValue(transformedMeasurementType))
				{
					MeasurementType measType = MeasurementTypeConverter.ConvertValueFromDriver(transformedMeasurementType);
					// Duplicates are skipped, so a device reporting both DutyCycle and
					// PulseFrequency yields a single DutyCycle entry; the first occurrence fixes
					// the order.
					if (!measurementTypesList.Contains(measType))
					{
						measurementTypesList.Add(measType);
					}
				}
			}

			return measurementTypesList;
		}

		/// <summary>
		/// Returns whether or not the given counter is enabled, and which measurement type is configured on the given counter.
		/// </summary>
		/// <param name="counterName">The counter to get information for.</param>
		/// <param name="enabled">Whether or not the counter is enabled.</param>
		/// <param name="measurementType">The measurement type configured on the counter.</param>
		public void QueryCounter(string counterName, out bool enabled, out MeasurementType measurementType)
		{
			enabled = Task.ContainsChannel(counterName);
			
			if (!enabled)
			{
				// A counter absent from the task reports EventCounter as a placeholder; callers
				// should check enabled before trusting the type.
				measurementType = MeasurementType.EventCounter;
				return;
			}

			CIMeasurementType driverMeasurementType;
			Task.GetCIMeasType(counterName, out driverMeasurementType);
			measurementType = ConvertDriverMeasurementType(driverMeasurementType);
		}

		/// <summary>
		/// Returns the channel and counter parameters for the given counter.
		/// </summary>
		/// <param name="counterName">The counter to get information for.</param>
		/// <param name="measurementType">The source from which the counter is retrieving signals.</param>
		/// <param name="channelParameters">The channel parameters for this counter.</param>
		/// <param name="counterParameters">The counter parameters for this counter.</param>
		public void QueryCounter(string counterName, MeasurementType measurementType,
			out IChannelParameters channelParameters, out ICounterParameters counterParameters)
		{
			// A counter not in the task yields null for both parameter objects rather than an
			// exception.
			if (!Task.ContainsChannel(counterName))
			{
				channelParameters = null;
				counterParameters = null;
				return;
			}
			// Throws KeyNotFoundException for a measurement type that has no entry in
			// counterDelegates.
			counterDelegates[measurementType].QueryCounter(counterName, out channelParameters,
				out counterParameters);
		}

		/// <summary>Configures the given counter based on the given parameters.</summary>
		/// <param name="channelParameters">Parameters configured at the channel level.</param>
		/// <param name="counterParameters">Parameters configured at the counter level.</param>
		/// <param name="updateInformation">Specifies the necessary updates to be applied.</param>
		public void ConfigureCounter(IChannelParameters channelParameters, ICounterParameters counterParameters,
			IUpdateInformation updateInformation)
		{
			// Disabled channels are skipped entirely; no channel is created or removed for them
			// here.
			if (!channelParameters.Enabled)
			{
				return;
			}
			// The delegate is chosen from the counter parameters' measurement type, and each
			// configure method casts its arguments to the concrete parameter types for that
			// measurement, so mismatched objects throw InvalidCastException.
			counterDelegates[counterParameters.MeasurementType].ConfigureCounter(channelParameters,
				counterParameters, updateInformation);
		}

		/// <summary>
		/// Reads the counter samples for the configured channels.
		/// </summary>
		/// <param name="timingOperations">The timing operations.</param>
		/// <param name="sampleCount">The number of samples to read per channel.</param>
		/// <param name="counters">The counters being read.</param>
		/// <param name="startTime">The starting time of the measurement.</param>
		/// <param name="sampleIntervalInSeconds">The time, in seconds, between samples.</param>
		/// <param name="samples">The samples being read, represented as an array of counter arrays of samples.</param>
		/// <exception cref="DaqException">Read operation failed.</exception>
		public void Read(ITimingOperations timingOperations, long sampleCount, out string[] counters,
			out DateTime startTime, out double sampleIntervalInSeconds, out double[][] samples)
		{
			// The order of counters here fixes the order of the returned sample arrays and of the
			// measurement types looked up below.
			counters = Task.ChannelsToRead().ToArray();
			int numberOfCounters = counters.Count();

			CIMeasurementType[] measurementTypes;
			GetMeasurementTypes(counters, out measurementTypes);
			// The cast requires the timing operations passed in to derive from
			// BaseTimingOperations; any other implementation throws InvalidCastException.
			var baseTimingOperations = (BaseTimingOperations)timingOperations;
			uint availableSamplesPerChannel = baseTimingOperations.AvailableSamplesPerChannel;
			double sampleRate = baseTimingOperations.SampleRate;
			// The interval is the reciprocal of the sample rate: at 1000 samples per second it is
			// 0.001 s. A zero rate yields positive infinity rather than an exception.
			sampleIntervalInSeconds = 1.0 / sampleRate;
			// The read never asks for more than the driver reports as available per channel. For
			// example, a request of 1000 with 250 available reads 250.
			long samplesToRead = Math.Min(sampleCount, availableSamplesPerChannel);
			samples = new double[numberOfCounters][];
			// The start time is taken on the local clock just before the read, not from the
			// driver.
			startTime = DateTime.Now;
			try
			{
				double[] counterSamples;
				int samplesPerChannelRead;
				// The branch depends only on the first counter's driver type; when it is
				// PulseFrequency, every counter in the task is read through the pulse frequency
				// path.
				if (measurementTypes[0] == CIMeasurementType.PulseFrequency)
				{
					ReadPulseFrequency(Task, numberOfCounters, out counterSamples);
					// ReadPulseFrequency gives one value per counter.
					samplesPerChannelRead = 1;
				}
				else
				{
					ReadCounters(Task, numberOfCounters, samplesToRead, out counterSamples, out samplesPerChannelRead);
				}
				for (int i = 0; i < numberOfCounters; i++)
				{
					samples[i] = new double[samplesPerChannelRead];
					// Samples are grouped by channel, so counter i occupies a contiguous block
					// starting at i * samplesPerChannelRead. For example, 3 counters with 4
					// samples each put counter 1 at indices 4 to 7.
					Array.Copy(counterSamples, i * samplesPerChannelRead, samples[i], 0, samplesPerChannelRead);

					// Only DutyCycle channels are scaled here; pulse frequency values are already
					// scaled to percent inside ReadPulseFrequency.
					if (measurementTypes[i] == CIMeasurementType.DutyCycle)
					{
						DutyCycleToPercentage(ref samples[i]);
					}
				}
			}
			catch (DaqException ex)
			{
				// Tolerated errors, and errors raised after the task was cleared, restart the task and return NaN samples.
				if ((ex.Code == -200284) || (ex.Code == -200474) || (taskCleared && (ex.Code == -88709))
					|| (taskCleared && (ex.Code == -88710)) || (taskCleared && (ex.Code == -50405)))
				{
					// The task is stopped and started again so the next Read works against a
					// running task, whatever state the failed read left it in.
					Task.StopTask();
					Task.StartTask();

					for (int i = 0; i < numberOfCounters; i++)
					{
						// Every counter gets samplesToRead NaN values, so callers receive the same
						// array shape they would get from a successful read. For example, two
						// counters and 50 samples to read give two arrays of 50 NaNs.
						samples[i] = Enumerable.Repeat(double.NaN, (int)samplesToRead).ToArray();
					}
				}
				else
				{
					throw;
				}
			}
			// The flag is cleared only after a read that returned, with data or with NaNs; a
			// rethrown error leaves it set for the next attempt.
			taskCleared = false;
		}
		
		/// <summary>Stops the task and the VI. </summary>
		public override void Stop()
		{
			// Setting the flag before the base call means a Read that fails afterwards because of
			// this stop is tolerated instead of thrown.
			taskCleared = true;
			base.Stop();
		}

		/// <summary>Clears the task and closes the VI. </summary>
		public override void Close()
		{
			// Set before the base close so a later failing Read is treated as a consequence of the
			// close.
			taskCleared = true;
			base.Close();
		}

		/// <summary>Aborts the task and closes the VI.</summary>
		public override void Abort()
		{
			// Set before the base abort so a later failing Read is treated as a consequence of the
			// abort.
			taskCleared = true;
			base.Abort();
		}

		/// <summary>Clears the task that is named by the given task name.</summary>
		/// <param name="taskName">The task to be cleared.</param>
		public override void ClearConfiguration(string taskName)
		{
			// Set before clearing so errors on the next Read caused by the cleared task are
			// tolerated.
			taskCleared = true;
			base.ClearConfiguration(taskName);
		}

		/// <summary>Creates a Sample Clock Timing Capabilities object.</summary>
		/// <returns>New capabilities object.</returns>
		public override ITimingCapabilities CreateSampleClockTimingCapabilities()
		{
			return new SampleClockTimingCapabilities(DeviceManager, Task, null);
		}

		/// <summary>Creates Sample Clock Timing Operations object.</summary>
		/// <param name="pollInterval">The polling interval.</param>
		/// <returns>New Sample Clock Timing Operations object.</returns>
		public override ITimingOperations CreateSampleClockTimingOperations(double pollInterval)
		{
			return new SampleClockTimingOperations(Task, WarningLogger);
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Gets the last measurement of each counter. Returns an array of doubles
		/// with the last measurement of each counter.
		/// </summary>
		/// <param name="numberOfCounters">Number of counters read.</param>
		/// <param name="samplesPerChannelRead">Number of samples per channel read.</param>
		/// <param name="data">Data read.</param>
		/// <returns>An array of the last measurement of each counter.</returns>
		private static double[] GetLastMeasurement(int numberOfCounters, int samplesPerChannelRead, double[] data)
		{
			// With no samples read, each counter reports NaN instead of indexing into empty data.
			if (samplesPerChannelRead == 0)
			{
				return Enumerable.Repeat(double.NaN, numberOfCounters).ToArray();
			}
            
			double[] lastMeasurements = new double[numberOfCounters];

			for (int i = 0; i < numberOfCounters; i++)
			{
				// The last sample of counter i sits at the end of its block in channel-grouped
				// data. For example, with 5 samples per channel, counter 0 uses index 4 and
				// counter 2 uses index 14.
				lastMeasurements[i] = data[((i + 1) * samplesPerChannelRead) - 1];
			}
			return lastMeasurements;
		}

		/// <summary>Converts the duty cycle values to a percentage value.</summary>
		/// <param name="dutyCycleValues">The duty cycle values.</param>
		private static void DutyCycleToPercentage(ref double[] dutyCycleValues)
		{
			// Values are scaled in place from a fraction to percent: 0.25 becomes 25.
			for (int i = 0; i < dutyCycleValues.Length; ++ i)
			{
				dutyCycleValues[i] = dutyCycleValues[i] * 100.0;
			}
		}

		/// <summary>Configures the angular position parameters.</summary>
		/// <param name="channelParameters">The channel parameters.</param>
		/// <param name="encoderParameters">The encoder parameters.</param>
		/// <param name="updateInformation">Information for updates on how to proceed.</param>
		private void ConfigureAngularPosition(IChannelParameters channelParameters, ICounterParameters encoderParameters,
			IUpdateInformation updateInformation)
		{
			// Angular position requires position encoder parameters, which add the Z index
			// settings to the velocity encoder parameters.
			var positionEncoderParameters = (Counter.Encoder.Position.CounterParameters)encoderParameters;
			var encoderChannelParameters = (Counter.Encoder.ChannelParameters)channelParameters;
			string terminalA;
			string terminalB;
			string terminalZ;
			// Terminals are resolved before either path so default terminals come from the
			// channel's reflection data in both.
			GetPositionEncoderTerminals(encoderChannelParameters, positionEncoderParameters, out terminalA,
				out terminalB, out terminalZ);
			// A full reconfigure recreates the channel; otherwise each property is updated in
			// place on the existing channel.
			if (ShouldReconfigureChannel(updateInformation, channelParameters))
			{
				CreateAngularPositionChannel(Task,
					encoderChannelParameters.Name,
					encoderChannelParameters.Source,
					terminalA,
					terminalB,
					positionEncoderParameters.Minimum,
					positionEncoderParameters.Maximum,
					positionEncoderParameters.DecodingType,
					(uint)positionEncoderParameters.PulseRatio,
					positionEncoderParameters.InitialPosition,
					positionEncoderParameters.Units,
					positionEncoderParameters.ZIndexEnabled,
					positionEncoderParameters.ZValue,
					positionEncoderParameters.ZPhase,
					terminalZ);
			}
			else
			{
				Task.SetCIEncoderDecodingType(encoderChannelParameters.Name,
					EncoderType2Converter.ConvertValueToDriver(positionEncoderParameters.DecodingType));
				Task.SetCIEncoderZIndexEnable(encoderChannelParameters.Name, positionEncoderParameters.ZIndexEnabled ? 1 : 0);

				Task.SetCIEncoderZIndexVal(encoderChannelParameters.Name, positionEncoderParameters.ZValue);
				Task.SetCIEncoderZIndexPhase(encoderChannelParameters.Name,
					EncoderZIndexPhase1Converter.ConvertValueToDriver(positionEncoderParameters.ZPhase));
				Task.SetCIAngEncoderUnits(encoderChannelParameters.Name,
					AngleUnits2Converter.ConvertValueToDriver(positionEncoderParameters.Units));
				// Pulses per revolution is stored as a double in the parameters and truncated to
				// an unsigned integer for the driver.
				Task.SetCIAngEncoderPulsesPerRev(encoderChannelParameters.Name, (uint)positionEncoderParameters.PulseRatio);
				Task.SetCIAngEncoderInitialAngle(encoderChannelParameters.Name, positionEncoderParameters.InitialPosition);

				Task.SetCIEncoderAInputTerm(encoderChannelParameters.Name, terminalA);
				Task.SetCIEncoderBInputTerm(encoderChannelParameters.Name, terminalB);
				Task.SetCIEncoderZInputTerm(encoderChannelParameters.Name, terminalZ);

				// Maximum is set before minimum on this path, the same order used when the channel
				// is created.
				Task.SetCIMax(encoderChannelParameters.Name, positionEncoderParameters.Maximum);
				Task.SetCIMin(encoderChannelParameters.Name, positionEncoderParameters.Minimum);
			}
			// Recording the driver type lets Read and GetMeasurementTypes treat this counter
			// correctly later.
			driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.AngularEncoder;
		}

		/// <summary>Gets the angular position parameters.</summary>
		/// <param name="encoderName">Name of the encoder.</param>
		/// <param name="channelParameters">The channel parameters.</param>
		/// <param name="encoderParameters">The encoder parameters.</param>
		private void QueryAngularPosition(string encoderName, out IChannelParameters channelParameters,
			out ICounterParameters encoderParameters)
		{
			string source;
			bool enabled;
			double minimum;
			double maximum;

			QueryCommonChannelParameters(encoderName, out source, out enabled, out minimum, out maximum);

			AngleUnits2 units;
			Task.GetCIAngEncoderUnits(encoderName, out units);

			uint pulsesPerRev;
			Task.GetCIAngEncoderPulsesPerRev(encoderName, out pulsesPerRev);

			EncoderType2 decodingType;
			Task.GetCIEncoderDecodingType(encoderName, out decodingType);

			string terminalA;
			Task.GetCIEncoderAInputTerm(encoderName, out terminalA);

			string terminalB;
			Task.GetCIEncoderBInputTerm(encoderName, out terminalB);

			double initialAngle;
			Task.GetCIAngEncoderInitialAngle(encoderName, out initialAngle);

			int zIndexEnable;
			Task.GetCIEncoderZIndexEnable(encoderName, out zIndexEnable);

			string terminalZ;
			Task.GetCIEncoderZInputTerm(encoderName, out terminalZ);

			double zValue;
			Task.GetCIEncoderZIndexVal(encoderName, out zValue);

			EncoderZIndexPhase1 zPhase;
			Task.GetCIEncoderZIndexPhase(encoderName, out zPhase);

			channelParameters = new Counter.Encoder.ChannelParameters(encoderName, enabled, source,
				TerminalSource.Specify, terminalA, TerminalSource.Specify, terminalB);
			// Terminals are reported as specified because the driver returns concrete names, even
			// if defaults were used when configuring.
			encoderParameters = new Counter.Encoder.Position.CounterParameters(MeasurementType.AngularPosition, minimum,
				maximum, AngleUnits2Converter.ConvertValueFromDriver(units), pulsesPerRev,
				EncoderType2Converter.ConvertValueFromDriver(decodingType),
				initialAngle, zIndexEnable != 0, TerminalSource.Specify,
				terminalZ, zValue, EncoderZIndexPhase1Converter.ConvertValueFromDriver(zPhase));
		}

		/// <summary>Configures the angular velocity parameters.</summary>
		/// <param name="channelParameters">The channel parameters.</param>
		/// <param name="encoderParameters">The encoder parameters.</param>
		/// <param name="updateInformation">Information for updates on how to proceed.</param>
		private void ConfigureAngularVelocity(IChannelParameters channelParameters, ICounterParameters encoderParameters,
			IUpdateInformation updateInformation)
		{
			// Velocity measurements use the base encoder parameters, which have no Z index
			// settings.
			var velocityEncoderParameters = (Counter.Encoder.CounterParameters)encoderParameters;
			var encoderChannelParameters = (Counter.Encoder.ChannelParameters)channelParameters;
			string terminalA;
			string terminalB;
			GetVelocityEncoderTerminals(encoderChannelParameters, out terminalA, out terminalB);
			if (ShouldReconfigureChannel(updateInformation, channelParameters))
			{
				CreateAngularVelocityChannel(Task,
					encoderChannelParameters.Name,
					encoderChannelParameters.Source,
					terminalA,
					terminalB,
					velocityEncoderParameters.Minimum,
					velocityEncoderParameters.Maximum,
					velocityEncoderParameters.DecodingType,
					(uint)velocityEncoderParameters.PulseRatio,
					velocityEncoderParameters.Units);
			}
			else
			{
				// Minimum is set before maximum on the velocity update paths.
				Task.SetCIMin(encoderChannelParameters.Name, velocityEncoderParameters.Minimum);
				Task.SetCIMax(encoderChannelParameters.Name, velocityEncoderParameters.Maximum);
            
				Task.SetCIVelocityEncoderDecodingType(encoderChannelParameters.Name,
					EncoderType2Converter.ConvertValueToDriver(velocityEncoderParameters.DecodingType));
            
				Task.SetCIVelocityAngEncoderUnits(encoderChannelParameters.Name,
					AngularVelocityUnitsConverter.ConvertValueToDriver(velocityEncoderParameters.Units));
            
				Task.SetCIVelocityAngEncoderPulsesPerRev(encoderChannelParameters.Name,
					(uint)velocityEncoderParameters.PulseRatio);
            
				Task.SetCIVelocityEncoderAInputTerm(encoderChannelParameters.Name, terminalA);
				Task.SetCIVelocityEncoderBInputTerm(encoderChannelParameters.Name, terminalB);
			}
			// The driver type is recorded so Read and GetMeasurementTypes know how this counter
			// was configured.
			driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.VelocityAngularEncoder;
		}

		/// <summary>Gets the angular velocity parameters.</summary>
		/// <param name="encoderName">Name of the encoder.</param>
		/// <param name="channelParameters">The channel parameters.</param>
		/// <param name="encoderParameters">The encoder parameters.</param>
		private void QueryAngularVelocity(string encoderName, out IChannelParameters channelParameters,
			out ICounterParameters encoderParameters)
		{
			string source;
			bool enabled;
			double minimum;
			double maximum;

			QueryCommonChannelParameters(encoderName, out source, out enabled, out minimum, out maximum);

			AngularVelocityUnits units;
			Task.GetCIVelocityAngEncoderUnits(encoderName, out units);

			uint pulsesPerRev;
			Task.GetCIVelocityAngEncoderPulsesPerRev(encoderName, out pulsesPerRev);

			EncoderType2 decodingType;
			Task.GetCIVelocityEncoderDecodingType(encoderName, out decodingType);

			string terminalA;
			Task.GetCIVelocityEncoderAInputTerm(encoderName, out terminalA);

			string terminalB;
			Task.GetCIVelocityEncoderBInputTerm(encoderName, out terminalB);

			channelParameters = new Counter.Encoder.ChannelParameters(encoderName, enabled, source,
				TerminalSource.Specify, terminalA, TerminalSource.Specify, terminalB);
			// Angular velocity reports pulses per revolution in the pulse ratio position of the
			// parameters.
			encoderParameters = new Counter.Encoder.CounterParameters(MeasurementType.AngularVelocity, minimum,
				maximum, AngularVelocityUnitsConverter.ConvertValueFromDriver(units), pulsesPerRev,
				EncoderType2Converter.ConvertValueFromDriver(decodingType));
		}

		/// <summary>Configures the linear position parameters.</summary>
		/// <param name="channelParameters">The channel parameters.</param>
		/// <param name="encoderParameters">The encoder parameters.</param>
		/// <param name="updateInformation">Information for updates on how to proceed.</param>
		private void ConfigureLinearPosition(IChannelParameters channelParameters, ICounterParameters encoderParameters,
			IUpdateInformation updateInformation)
		{
			var positionEncoderParameters = (Counter.Encoder.Position.CounterParameters)encoderParameters;
			var encoderChannelParameters = (Counter.Encoder.ChannelParameters)channelParameters;
			string terminalA;
			string terminalB;
			string terminalZ;
			GetPositionEncoderTerminals(encoderChannelParameters, positionEncoderParameters, out terminalA,
				out terminalB, out terminalZ);
			if (ShouldReconfigureChannel(updateInformation, channelParameters))
			{
				CreateLinearPositionChannel(Task,
					encoderChannelParameters.Name,
					encoderChannelParameters.Source,
					terminalA,
					terminalB,
					positionEncoderParameters.Minimum,
					positionEncoderParameters.Maximum,
					positionEncoderParameters.DecodingType,
					positionEncoderParameters.PulseRatio,
					positionEncoderParameters.InitialPosition,
					positionEncoderParameters.Units,
					positionEncoderParameters.ZIndexEnabled,
					positionEncoderParameters.ZValue,
					positionEncoderParameters.ZPhase,
					terminalZ);
			}
			else
			{
				Task.SetCIEncoderDecodingType(encoderChannelParameters.Name,
					EncoderType2Converter.ConvertValueToDriver(positionEncoderParameters.DecodingType));
				Task.SetCIEncoderZIndexEnable(encoderChannelParameters.Name, positionEncoderParameters.ZIndexEnabled ? 1 : 0);

				Task.SetCIEncoderZIndexVal(encoderChannelParameters.Name, positionEncoderParameters.ZValue);
				Task.SetCIEncoderZIndexPhase(encoderChannelParameters.Name,
					EncoderZIndexPhase1Converter.ConvertValueToDriver(positionEncoderParameters.ZPhase));
				Task.SetCILinEncoderUnits(encoderChannelParameters.Name,
					LengthUnits3Converter.ConvertValueToDriver(encoderParameters.Units));
				// For linear encoders the pulse ratio is a distance per pulse and is passed as a
				// double without truncation.
				Task.SetCILinEncoderDistPerPulse(encoderChannelParameters.Name, positionEncoderParameters.PulseRatio);
				Task.SetCILinEncoderInitialPos(encoderChannelParameters.Name, positionEncoderParameters.InitialPosition);

				Task.SetCIEncoderAInputTerm(encoderChannelParameters.Name, terminalA);
				Task.SetCIEncoderBInputTerm(encoderChannelParameters.Name, terminalB);
				Task.SetCIEncoderZInputTerm(encoderChannelParameters.Name, terminalZ);

				Task.SetCIMax(encoderChannelParameters.Name, positionEncoderParameters.Maximum);
				Task.SetCIMin(encoderChannelParameters.Name, positionEncoderParameters.Minimum);
			}
			// Recording LinearEncoder lets reads find this counter's driver type.
			driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.LinearEncoder;
		}

		/// <summary>Gets the linear position parameters.</summary>
		/// <param name="encoderName">Name of the encoder.</param>
		/// <param name="channelParameters">The channel parameters.</param>
		/// <param name="encoderParameters">The encoder parameters.</param>
		private void QueryLinearPosition(string encoderName, out IChannelParameters channelParameters,
			out ICounterParameters encoderParameters)
		{
			string source;
			bool enabled;
			double minimum;
			double maximum;

			QueryCommonChannelParameters(encoderName, out source, out enabled, out minimum, out maximum);

			LengthUnits3 units;
			Task.GetCILinEncoderUnits(encoderName, out units);

			double distPerPulse;
			Task.GetCILinEncoderDistPerPulse(encoderName, out distPerPulse);

			EncoderType2 decodingType;
			Task.GetCIEncoderDecodingType(encoderName, out decodingType);

			string terminalA;
			Task.GetCIEncoderAInputTerm(encoderName, out terminalA);

			string terminalB;
			Task.GetCIEncoderBInputTerm(encoderName, out terminalB);

			double initialPosition;
			Task.GetCILinEncoderInitialPos(encoderName, out initialPosition);

			int zIndexEnable;
			Task.GetCIEncoderZIndexEnable(encoderName, out zIndexEnable);

			string terminalZ;
			Task.GetCIEncoderZInputTerm(encoderName, out terminalZ);

			double zValue;
			Task.GetCIEncoderZIndexVal(encoderName, out zValue);

			EncoderZIndexPhase1 zPhase;
			Task.GetCIEncoderZIndexPhase(encoderName, out zPhase);	

			channelParameters = new Counter.Encoder.ChannelParameters(encoderName, enabled, source,
				TerminalSource.Specify, terminalA, TerminalSource.Specify, terminalB);
			// Linear position reports distance per pulse in the pulse ratio position of the
			// parameters.
			encoderParameters = new Counter.Encoder.Position.CounterParameters(MeasurementType.LinearPosition, minimum,
				maximum, LengthUnits3Converter.ConvertValueFromDriver(units), distPerPulse,
				EncoderType2Converter.ConvertValueFromDriver(decodingType),
				initialPosition, zIndexEnable != 0, TerminalSource.Specify,
				terminalZ, zValue, EncoderZIndexPhase1Converter.ConvertValueFromDriver(zPhase));
		}

		/// <summary>Configures the linear velocity parameters.</summary>
		/// <param name="channelParameters">The channel parameters.</param>
		/// <param name="encoderParameters">The encoder parameters.</param>
		/// <param name="updateInformation">Information for updates on how to proceed.</param>
		private void ConfigureLinearVelocity(IChannelParameters channelParameters, ICounterParameters encoderParameters,
			IUpdateInformation updateInformation)
		{
			var encoderVelocityParameters = (Counter.Encoder.CounterParameters)encoderParameters;
			var encoderChannelParameters = (Counter.Encoder.ChannelParameters)channelParameters;
			string terminalA;
			string terminalB;
			GetVelocityEncoderTerminals(encoderChannelParameters, out terminalA, out terminalB);
			if (ShouldReconfigureChannel(updateInformation, channelParameters))
			{
				CreateLinearVelocityChannel(Task,
					encoderChannelParameters.Name,
					encoderChannelParameters.Source,
					terminalA,
					terminalB,
					encoderVelocityParameters.Minimum,
					encoderVelocityParameters.Maximum,
					encoderVelocityParameters.DecodingType,
					encoderVelocityParameters.PulseRatio,
					encoderVelocityParameters.Units);
			}
			else
			{
				Task.SetCIMin(channelParameters.Name, encoderVelocityParameters.Minimum);
				Task.SetCIMax(channelParameters.Name, encoderVelocityParameters.Maximum);
	
				Task.SetCIVelocityEncoderDecodingType(channelParameters.Name,
					EncoderType2Converter.ConvertValueToDriver(encoderVelocityParameters.DecodingType));
	
				Task.SetCIVelocityLinEncoderUnits(channelParameters.Name,
					VelocityUnitsConverter.ConvertValueToDriver(encoderVelocityParameters.Units));
	
				Task.SetCIVelocityLinEncoderDistPerPulse(channelParameters.Name,
					encoderVelocityParameters.PulseRatio);
	
				Task.SetCIVelocityEncoderAInputTerm(channelParameters.Name, terminalA);
				Task.SetCIVelocityEncoderBInputTerm(channelParameters.Name, terminalB);
			}
			// Recording VelocityLinearEncoder lets reads find this counter's driver type.
			driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.VelocityLinearEncoder;
		}

		/// <summary>Gets the linear velocity parameters.</summary>
		/// <param name="encoderName">Name of the encoder.</param>
		/// <param name="channelParameters">The channel parameters.</param>
		/// <param name="encoderParameters">The encoder parameters.</param>
		private void QueryLinearVelocity(string encoderName, out IChannelParameters channelParameters,
			out ICounterParameters encoderParameters)
		{
			string source;
			bool enabled;
			double minimum;
			double maximum;

			QueryCommonChannelParameters(encoderName, out source, out enabled, out minimum, out maximum);

			VelocityUnits units;
			Task.GetCIVelocityLinEncoderUnits(encoderName, out units);

			double distPerPulse;
			Task.GetCIVelocityLinEncoderDistPerPulse(encoderName, out distPerPulse);

			EncoderType2 decodingType;
			Task.GetCIVelocityEncoderDecodingType(encoderName, out decodingType);

			string terminalA;
			Task.GetCIVelocityEncoderAInputTerm(encoderName, out terminalA);

			string terminalB;
			Task.GetCIVelocityEncoderBInputTerm(encoderName, out terminalB);

			channelParameters = new Counter.Encoder.ChannelParameters(encoderName, enabled, source,
				TerminalSource.Specify, terminalA, TerminalSource.Specify, terminalB);
			// Linear velocity reports distance per pulse as the pulse ratio.
			encoderParameters = new Counter.Encoder.CounterParameters(MeasurementType.LinearVelocity, minimum,
				maximum, VelocityUnitsConverter.ConvertValueFromDriver(units), distPerPulse,
				EncoderType2Converter.ConvertValueFromDriver(decodingType));
		}

		/// <summary>Creates the angular velocity channel.</summary>
		/// <param name="task">The Daqimx task.</param>
		/// <param name="name">The name.</param>
		/// <param name="channel">The channel.</param>
		/// <param name="terminalA">The terminal a.</param>
		/// <param name="terminalB">The terminal b.</param>
		/// <param name="minimum">The minimum.</param>
		/// <param name="maximum">The maximum.</param>
		/// <param name="decodingType">Type of the decoding.</param>
		/// <param name="pulsesPerRev">The pulses per revolution.</param>
		/// <param name="units">The units.</param>
		private void CreateAngularVelocityChannel(IDaqTask task, string name, string channel, string terminalA,
			string terminalB, double minimum, double maximum, DecodingType decodingType,
			uint pulsesPerRev, Units units)
		{
			task.CreateCIAngVelocityChan(channel, name, minimum, maximum,
				EncoderType2Converter.ConvertValueToDriver(decodingType),
				AngularVelocityUnitsConverter.ConvertValueToDriver(units),
				pulsesPerRev, string.Empty);
			task.SetCIVelocityEncoderAInputTerm(name, terminalA);
			task.SetCIVelocityEncoderBInputTerm(name, terminalB);
			// Overwrite mode is set on the Task property rather than the task argument; the two
			// are the same object when called from ConfigureAngularVelocity.
			Task.SetReadOverWrite(OverwriteMode1.OverwriteUnreadSamples);
		}

		/// <summary>Creates the angular position channel.</summary>
		/// <param name="task">The Daqimx task.</param>
		/// <param name="name">The name.</param>
		/// <param name="channel">The channel.</param>
		/// <param name="terminalA">The terminal a.</param>
		/// <param name="terminalB">The terminal b.</param>
		/// <param name="minimum">The minimum.</param>
		/// <param name="maximum">The maximum.</param>
		/// <param name="decodingType">Type of the decoding.</param>
		/// <param name="pulsesPerRev">The pulses per revolution.</param>
		/// <param name="initialAngle">The initial angle.</param>
		/// <param name="units">The units.</param>
		/// <param name="zIndexEnable">if set to <c>true</c> z index is enabled.</param>
		/// <param name="zValue">The z value.</param>
		/// <param name="zPhase">The z phase.</param>
		/// <param name="terminalZ">The terminal z.</param>
		private void CreateAngularPositionChannel(IDaqTask task, string name, string channel, string terminalA,
			string terminalB, double minimum, double maximum, DecodingType decodingType,
			uint pulsesPerRev, double initialAngle, Units units, bool zIndexEnable,
			double zValue, ZPhase zPhase, string terminalZ)
		{
			// Z index enable is passed as 1 or 0 because the driver takes an integer flag.
			task.CreateCIAngEncoderChan(channel, name, EncoderType2Converter.ConvertValueToDriver(decodingType),
				zIndexEnable ? 1 : 0, zValue, EncoderZIndexPhase1Converter.ConvertValueToDriver(zPhase),
				AngleUnits2Converter.ConvertValueToDriver(units), pulsesPerRev, initialAngle,
				string.Empty);
			task.SetCIEncoderAInputTerm(name, terminalA);
			task.SetCIEncoderBInputTerm(name, terminalB);
			task.SetCIEncoderZInputTerm(name, terminalZ);

			task.SetCIMax(name, maximum);
			task.SetCIMin(name, minimum);
			// Overwrite mode is applied on the Task property, as with the other create methods.
			Task.SetReadOverWrite(OverwriteMode1.OverwriteUnreadSamples);
		}

		/// <summary>
		/// Creates the linear velocity channel.
		/// </summary>
		/// <param name="task">The DAQmx task.</param>
		/// <param name="name">The name.</param>
		/// <param name="channel">The channel.</param>
		/// <param name="terminalA">The terminal a.</param>
		/// <param name="terminalB">The terminal b.</param>
		/// <param name="minimum">The minimum.</param>
		/// <param name="maximum">The maximum.</param>
		/// <param name="decodingType">Type of the decoding.</param>
		/// <param name="distancePerPulse">The distance per pulse.</param>
		/// <param name="units">The units.</param>
		private void CreateLinearVelocityChannel(IDaqTask task, string name, string channel, string terminalA,
			string terminalB, double minimum, double maximum, DecodingType decodingType,
			double distancePerPulse, Units units)
		{
			task.CreateCILinVelocityChan(channel, name, minimum, maximum,
				EncoderType2Converter.ConvertValueToDriver(decodingType),
				VelocityUnitsConverter.ConvertValueToDriver(units),
				distancePerPulse, string.Empty);
			task.SetCIVelocityEncoderAInputTerm(name, terminalA);
			task.SetCIVelocityEncoderBInputTerm(name, terminalB);
			Task.SetReadOverWrite(OverwriteMode1.OverwriteUnreadSamples);
		}

		/// <summary>
		/// Creates the linear position channel.
		/// </summary>
		/// <param name="task">The daqmx task.</param>
		/// <param name="name">The name.</param>
		/// <param name="channel">The channel.</param>
		/// <param name="terminalA">The terminal a.</param>
		/// <param name="terminalB">The terminal b.</param>
		/// <param name="minimum">The minimum.</param>
		/// <param name="maximum">The maximum.</param>
		/// <param name="decodingType">Type of the decoding.</param>
		/// <param name="distancePerPulse">The distance per pulse.</param>
		/// <param name="initialPosition">The initial position.</param>
		/// <param name="units">The units.</param>
		/// <param name="zIndexEnable">if set to <c>true</c> the z index is enabled.</param>
		/// <param name="zValue">The z value.</param>
		/// <param name="zPhase">The z phase.</param>
		/// <param name="terminalZ">The terminal z.</param>
		private void CreateLinearPositionChannel(IDaqTask task, string name, string channel, string terminalA,
			string terminalB, double minimum, double maximum, DecodingType decodingType,
			double distancePerPulse, double initialPosition, Units units, bool zIndexEnable,
			double zValue, ZPhase zPhase, string terminalZ)
		{
			// Z index enable is passed as 1 or 0 because the driver takes an integer flag.
			task.CreateCILinEncoderChan(channel, name, EncoderType2Converter.ConvertValueToDriver(decodingType),
				zIndexEnable ? 1 : 0, zValue, EncoderZIndexPhase1Converter.ConvertValueToDriver(zPhase),
				LengthUnits3Converter.ConvertValueToDriver(units),
				distancePerPulse, initialPosition, string.Empty);
			task.SetCIEncoderAInputTerm(name, terminalA);
			task.SetCIEncoderBInputTerm(name, terminalB);
			task.SetCIEncoderZInputTerm(name, terminalZ);
			task.SetCIMax(name, maximum);
			task.SetCIMin(name, minimum);
			Task.SetReadOverWrite(OverwriteMode1.OverwriteUnreadSamples);
		}
		
		/// <summary>Configures the pulse width counter.</summary>
		/// <param name="baseChannelParameters">The base channel parameters.</param>
		/// <param name="baseCounterParameters">The base counter parameters.</param>
		/// <param name="updateInformation">Information for updates on how to proceed.</param>
		private void ConfigurePulseWidthCounter(IChannelParameters baseChannelParameters,
			ICounterParameters baseCounterParameters, IUpdateInformation updateInformation)
		{
			var channelParameters = (CounterChannelParameters)baseChannelParameters;
			var pulseWidthCounterParameters = (Counter.PulseWidth.CounterParameters)baseCounterParameters;

			// Retrieve the terminal from the channel parameters if it exists. Otherwise, query the default terminal.
			TerminalSource terminalSource = channelParameters.TerminalSource;
			string terminal = channelParameters.Terminal;

			// With a default terminal source, the terminal comes from the channel's reflection
			// data rather than the channel parameters.
			if (terminalSource == TerminalSource.Default)
			{
				DAQmx.Reflection.CounterInput.Internal.Channel channel = ReflectionFactory.CreateChannel(DeviceManager, channelParameters.Source);
				terminal = channel.DefaultTerminalForPulseWidth;
			}

			Edge1 activeEdge = ActiveEdgeConverter.ConvertValueToDriver(pulseWidthCounterParameters.ActiveEdge);
			TimeUnits3 units = TimeUnitsConverter.ConvertValueToDriver(pulseWidthCounterParameters.Units);

			if (ShouldReconfigureChannel(updateInformation, baseChannelParameters))
			{
				// The create call does not take the terminal; it is set after this branch for both
				// paths.
				Task.CreateCIPulseWidthChan(channelParameters.Source, channelParameters.Name, baseCounterParameters.Minimum,
					baseCounterParameters.Maximum, units, activeEdge, String.Empty);
			}
			else
			{
				Task.SetCIMin(channelParameters.Name, baseCounterParameters.Minimum);
				Task.SetCIMax(channelParameters.Name, baseCounterParameters.Maximum);
				Task.SetCIPulseWidthUnits(channelParameters.Name, units);
				Task.SetCIPulseWidthStartingEdge(channelParameters.Name, activeEdge);
				Task.SetCIPulseWidthUnits(channelParameters.Name, units);

				driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.PulseWidth;
			}

			// The terminal is applied whether or not the channel was recreated.
			Task.SetCIPulseWidthTerm(channelParameters.Name, terminal);
			driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.PulseWidth;
			// Unread samples are overwritten so reads see recent data instead of failing when the
			// buffer fills.
			Task.SetReadOverWrite(OverwriteMode1.OverwriteUnreadSamples);
		}
		
		/// <summary>Gets the pulse width counter parameters.</summary>
		/// <param name="counterName">The counter name.</param>
		/// <param name="channelParameters">The requested channel parameters.</param>
		/// <param name="counterParameters">The requested counter parameters.</param>
		private void QueryPulseWidthCounter(string counterName, out IChannelParameters channelParameters,
			out ICounterParameters counterParameters)
		{
			// Set the Channel parameters
			string source;
			bool enabled;
			double minimum;
			double maximum;

			QueryCommonChannelParameters(counterName, out source, out enabled, out minimum, out maximum);

			string terminal;
			Task.GetCIPulseWidthTerm(counterName, out terminal);

			// Set the Counter parameters.
			TimeUnits3 driverUnits;
			Task.GetCIPulseWidthUnits(counterName, out driverUnits);
			Units units = TimeUnitsConverter.ConvertValueFromDriver(driverUnits);
			
			Edge1 driverEdge;
			Task.GetCIPulseWidthStartingEdge(counterName, out driverEdge);
			ActiveEdge activeEdge = ActiveEdgeConverter.ConvertValueFromDriver(driverEdge);

            // The counter timebase rate is reported along with the pulse width settings.
            double timebase;
            Task.GetCICtrTimebaseRate(counterName, out timebase);

            channelParameters = new CounterChannelParameters(counterName, enabled, source,
                TerminalSource.Specify, terminal);

            // Units and edge come back from the driver, so a value the converters do not map makes
            // the query throw.
            counterParameters = new Counter.PulseWidth.CounterParameters(minimum, maximum, units, activeEdge, timebase);
		}

		/// <summary>Configures the duty cycle counter.</summary>
		/// <param name="baseChannelParameters">The base channel parameters.</param>
		/// <param name="baseCounterParameters">The base counter parameters.</param>
		/// <param name="updateInformation">Information for updates on how to proceed.</param>
		private void ConfigureDutyCycleCounter(IChannelParameters baseChannelParameters,
			ICounterParameters baseCounterParameters, IUpdateInformation updateInformation)
		{
			// A full reconfigure creates either a pulse frequency or a duty cycle channel
			// depending on device support; the update path below must pick the matching terminal
			// setter for the same reason.
			if (ShouldReconfigureChannel(updateInformation, baseChannelParameters))
			{
				if (SourceSupportsPulseFrequency(baseChannelParameters.Source))
				{
					CreatePulseFrequencyChannel(baseChannelParameters, baseCounterParameters);
				}
				else
				{
					CreateDutyCycleChannel(baseChannelParameters, baseCounterParameters);
				}
			}
			else
			{
				var channelParameters = (CounterChannelParameters)baseChannelParameters;

				// Set channel parameters
				Task.SetCIMin(channelParameters.Name, baseCounterParameters.Minimum);
				Task.SetCIMax(channelParameters.Name, baseCounterParameters.Maximum);

				// Set the Terminal for the counter. 
				TerminalSource terminalSource = channelParameters.TerminalSource;
				string terminal = channelParameters.Terminal;
				if (terminalSource == TerminalSource.Default)
				{
					DAQmx.Reflection.CounterInput.Internal.Channel channel = ReflectionFactory.CreateChannel(DeviceManager, channelParameters.Source);
					terminal = channel.DefaultTerminalForDutyCycle;
				}

				// Pulse frequency channels and duty cycle channels keep their terminal in
				// different properties, so the setter must match how the channel was created.
				if (SourceSupportsPulseFrequency(baseChannelParameters.Source))
				{
					Task.SetCIPulseFreqTerm(channelParameters.Name, terminal);
				}
				else
				{
					Task.SetCIDutyCycleTerm(channelParameters.Name, terminal);
				}
			}
			// Applied on both paths so duty cycle reads see recent data when the buffer overruns.
			Task.SetReadOverWrite(OverwriteMode1.OverwriteUnreadSamples);
		}
		
		/// <summary>Gets the duty cycle counter parameters.</summary>
		/// <param name="counterName">The counter name.</param>
		/// <param name="channelParameters">The requested channel parameters.</param>
		/// <param name="counterParameters">The requested counter parameters.</param>
		private void QueryDutyCycleCounter(string counterName, out IChannelParameters channelParameters,
			out ICounterParameters counterParameters)
		{
			string source;
			bool enabled;
			double minimum;
			double maximum;

			QueryCommonChannelParameters(counterName, out source, out enabled, out minimum, out maximum);
			// Duty cycle is always reported in percent because Read scales driver fractions by
			// 100.
			Units units = Units.Percent;

			string terminal;
			// The getter mirrors the configure path: pulse frequency capable sources store the
			// terminal in the pulse frequency property.
			if (SourceSupportsPulseFrequency(source))
			{
				Task.GetCIPulseFreqTerm(counterName, out terminal);
			}
			else
			{
				Task.GetCIDutyCycleTerm(counterName, out terminal);
			}

			channelParameters = new CounterChannelParameters(counterName, enabled, source,
				TerminalSource.Specify, terminal);
			counterParameters = new Counter.DutyCycle.CounterParameters(minimum, maximum, units);
		}

		/// <summary>Configures the frequency counter.</summary>
		/// <param name="baseChannelParameters">The base channel parameters.</param>
		/// <param name="baseCounterParameters">The base counter parameters.</param>
		/// <param name="updateInformation">Information for updates on how to proceed.</param>
		private void ConfigureFrequencyCounter(IChannelParameters baseChannelParameters,
			ICounterParameters baseCounterParameters, IUpdateInformation updateInformation)
		{
			var channelParameters = (CounterChannelParameters)baseChannelParameters;
			CounterFrequencyMethod frequencyMethod =
				ReflectionFactory.CreateDevice(DeviceManager, channelParameters.Source).FrequencyMeasurementMethod;

			// Set the Terminal for the counter. 
			TerminalSource terminalSource = channelParameters.TerminalSource;
			string terminal = channelParameters.Terminal;
			if (terminalSource == TerminalSource.Default)
			{
				DAQmx.Reflection.CounterInput.Internal.Channel channel = ReflectionFactory.CreateChannel(DeviceManager, channelParameters.Source);
				terminal = channel.DefaultTerminalForFrequency;
			}

			if (ShouldReconfigureChannel(updateInformation, baseChannelParameters))
			{
				// The channel is always created in hertz with a rising edge; the method comes from
				// the device's reflection data. The measurement time of 0.001 and divisor of 4 are
				// fixed values.
				Task.CreateCIFreqChan(channelParameters.Source,
					channelParameters.Name,
					baseCounterParameters.Minimum,
					baseCounterParameters.Maximum,
					FrequencyUnits3.Hertz,
					Edge1.Rising,
					frequencyMethod,
					0.001,
					4,
					string.Empty);
			}
			else
			{
				Task.SetCIMin(channelParameters.Name, baseCounterParameters.Minimum);
				Task.SetCIMax(channelParameters.Name, baseCounterParameters.Maximum);
			}

			// The terminal is applied on both paths, after any channel creation, because the
			// create call does not take a terminal.
			Task.SetCIFreqTerm(channelParameters.Name, terminal);
			// Recording Frequency keeps Read from scaling these samples.
			driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.Frequency;
			Task.SetReadOverWrite(OverwriteMode1.OverwriteUnreadSamples);
		}
		
		/// <summary>Gets the frequency counter settings.</summary>
		/// <param name="counterName">The counter name.</param>
		/// <param name="channelParameters">The requested channel parameters.</param>
		/// <param name="counterParameters">The requested ICounterParameters parameters.</param>
		private void QueryFrequencyCounter(string counterName, out IChannelParameters channelParameters,
			out ICounterParameters counterParameters)
		{
			// Set the Channel parameters
			string source;
			bool enabled;
			double minimum;
			double maximum;
			QueryCommonChannelParameters(counterName, out source, out enabled, out minimum, out maximum);

			// Get counter settings
			Units units = Units.Hertz;

			string terminal;
			Task.GetCIFreqTerm(counterName, out terminal);

			channelParameters = new CounterChannelParameters(counterName, enabled, source,
				TerminalSource.Specify, terminal);
			counterParameters = new Counter.FrequencyCounter.CounterParameters(minimum, maximum, units);
		}

		/// <summary>Configures the event counter.</summary>
		/// <param name="baseChannelParameters">The base channel parameters.</param>
		/// <param name="baseCounterParameters">The base counter parameters.</param>
		/// <param name="updateInformation">Information for updates on how to proceed.</param>
		private void ConfigureEventCounter(IChannelParameters baseChannelParameters,
			ICounterParameters baseCounterParameters, IUpdateInformation updateInformation)
		{
			var channelParameters = (CounterChannelParameters)baseChannelParameters;
			var eventCounterParameters = (Counter.EventCounter.CounterParameters)baseCounterParameters;

			// Retrieve the terminal from the channel parameters if it exists. Otherwise, query the default terminal.
			TerminalSource terminalSource = channelParameters.TerminalSource;
			string terminal = channelParameters.Terminal;

			if (terminalSource == TerminalSource.Default)
			{
				DAQmx.Reflection.CounterInput.Internal.Channel channel = ReflectionFactory.CreateChannel(DeviceManager, channelParameters.Source);
				terminal = channel.DefaultTerminalForEventCounter;
			}

			Edge1 activeEdge = ActiveEdgeConverter.ConvertValueToDriver(eventCounterParameters.ActiveEdge);
			CountDirection1 countDirection = CountDirectionConverter.ConvertValueToDriver(eventCounterParameters.CountDirection);
			// When direction is controlled by a terminal, the driver receives ExternallyControlled
			// and the chosen Up or Down direction is discarded.
			CountDirection1 countDirectionControl = ((eventCounterParameters.CountDirectionControl == ControlType.Terminal) ? CountDirection1.ExternallyControlled : countDirection);

			if (ShouldReconfigureChannel(updateInformation, baseChannelParameters))
			{
				Task.CreateCICountEdgesChan(channelParameters.Source, channelParameters.Name, activeEdge,
					eventCounterParameters.InitialCount, countDirectionControl);
			}
			else
			{
				Task.SetCICountEdgesActiveEdge(channelParameters.Name, activeEdge);
				Task.SetCICountEdgesInitialCnt(channelParameters.Name, eventCounterParameters.InitialCount);
				Task.SetCICountEdgesDir(channelParameters.Name, countDirectionControl);
				Task.SetCICountEdgesTerm(channelParameters.Name, terminal);
				// A reset enabled before is disabled; terminal control enables it again below.
				Task.SetCICountEdgesCountResetEnable(channelParameters.Name, 0);
			}

			// The input terminal is set after the create or update path so it applies on both.
			Task.SetCICountEdgesTerm(channelParameters.Name, terminal);
			// The direction terminal is needed only when direction is externally controlled.
			if (countDirectionControl == CountDirection1.ExternallyControlled)
			{
				Task.SetCICountEdgesDirTerm(channelParameters.Name, eventCounterParameters.CountDirectionTerminal);
			}
			// Reset is enabled only for terminal control; a new channel starts with it disabled.
			if (eventCounterParameters.ResetControl == ControlType.Terminal)
			{
				Task.SetCICountEdgesCountResetEnable(channelParameters.Name, 1);
				Task.SetCICountEdgesCountResetTerm(channelParameters.Name, eventCounterParameters.ResetTerminal);
				// The reset value reuses the initial count, so a reset returns the counter to
				// where it started.
				Task.SetCICountEdgesCountResetResetCount(channelParameters.Name, eventCounterParameters.InitialCount);
			}

			driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.CountEdges;
		}
		
		/// <summary>Gets the event counter parameters.</summary>
		/// <param name="counterName">The counter name.</param>
		/// <param name="channelParameters">The requested channel parameters.</param>
		/// <param name="counterParameters">The requested IEncoderParameters parameters.</param>
		private void QueryEventCounter(string counterName, out IChannelParameters channelParameters, out ICounterParameters counterParameters)
		{
			// Set the Channel parameters
			string source;
			bool enabled;
			double minimum;
			double maximum;

			QueryCommonChannelParameters(counterName, out source, out enabled, out minimum, out maximum);

			string terminal;
			Task.GetCICountEdgesTerm(counterName, out terminal);

			// Set the Counter parameters
			Edge1 driverEdge;
			Task.GetCICountEdgesActiveEdge(counterName, out driverEdge);
			ActiveEdge activeEdge = ActiveEdgeConverter.ConvertValueFromDriver(driverEdge);

			uint initialCount;
			Task.GetCICountEdgesInitialCnt(counterName, out initialCount);

			CountDirection1 driverDirection;
			Task.GetCICountEdgesDir(counterName, out driverDirection);
			// ExternallyControlled maps back to terminal control; any other direction means
			// software control.
			ControlType countDirectionControl = (driverDirection == CountDirection1.ExternallyControlled) ? ControlType.Terminal : ControlType.Software;

			string countDirectionTerminal = string.Empty;
			// With external control the driver has no Up or Down value, so the capability default
			// is reported instead.
			CountDirection countDirection = Counter.EventCounter.CounterCapabilities.DefaultCounterParameters.CountDirection;
			if (driverDirection == CountDirection1.ExternallyControlled)
			{
				Task.GetCICountEdgesDirTerm(counterName, out countDirectionTerminal);	
			}
			else
			{
				countDirection = CountDirectionConverter.ConvertValueFromDriver(driverDirection);
			}

			int resetEnable;

			// The reset enable query may be unsupported on some devices; only that one error code
			// is converted to a disabled reset.
			try
			{
				Task.GetCICountEdgesCountResetEnable(counterName, out resetEnable);
			}
			catch (DaqException ex)
			{
				// Devices that cannot query the reset count report it as disabled.
				if (ex.Code == -200452)
				{
					resetEnable = 0;
				}
				else
				{
					throw;
				}
			}

			// Any nonzero driver value counts as enabled.
			bool resetControlTerminal = Convert.ToBoolean(resetEnable);
			ControlType resetControl = ControlType.Software;
			string resetTerminal = String.Empty;
			if (resetControlTerminal)
			{
				resetControl = ControlType.Terminal;
				Task.GetCICountEdgesCountResetTerm(counterName, out resetTerminal);
			}

			channelParameters = new CounterChannelParameters(counterName, enabled, source,
				TerminalSource.Specify, terminal);
			// Event counts carry no units, so Units.None is reported regardless of driver
			// settings.
			counterParameters = new Counter.EventCounter.CounterParameters(minimum, maximum, units: Units.None,
				activeEdge: activeEdge, initialCount: initialCount, countDirection: countDirection,
				countDirectionControl: countDirectionControl, countDirectionTerminal: countDirectionTerminal,
				resetControl: resetControl, resetCount: resetControlTerminal, resetTerminal: resetTerminal);
		}
		
		/// <summary>Creates the duty cycle channel.</summary>
		/// <param name="baseChannelParameters">Channel parameters at the channel level.</param>
		/// <param name="baseCounterParameters">Parameters at the counter level.</param>
		private void CreateDutyCycleChannel(IChannelParameters baseChannelParameters, ICounterParameters baseCounterParameters)
		{
			var channelParameters = (CounterChannelParameters)baseChannelParameters;

			// Retrieve the terminal from the channel parameters if it exists. Otherwise, query the default terminal.
			TerminalSource terminalSource = channelParameters.TerminalSource;
			string terminal = channelParameters.Terminal;

			// An explicitly specified terminal is kept; only the default source triggers a
			// reflection lookup.
			if (terminalSource == TerminalSource.Default)
			{
				DAQmx.Reflection.CounterInput.Internal.Channel channel = ReflectionFactory.CreateChannel(DeviceManager, channelParameters.Source);
				terminal = channel.DefaultTerminalForDutyCycle;
			}

			// The channel is always created with a rising starting edge.
			Task.CreateCIDutyCycleChan(channelParameters.Source,
				channelParameters.Name,
				baseCounterParameters.Minimum,
				baseCounterParameters.Maximum,
				Edge1.Rising, String.Empty);
			Task.SetCIDutyCycleTerm(channelParameters.Name, terminal);

			// Recording DutyCycle makes Read convert this channel's samples to percent.
			driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.DutyCycle;
		}

		/// <summary>Creates the pulse frequency channel.</summary>
		/// <param name="baseChannelParameters">Channel parameters at the channel level.</param>
		/// <param name="baseCounterParameters">Parameters at the counter level.</param>
		private void CreatePulseFrequencyChannel(IChannelParameters baseChannelParameters, ICounterParameters baseCounterParameters)
		{
			var channelParameters = (CounterChannelParameters)baseChannelParameters;

			// Retrieve the terminal from the channel parameters if it exists. Otherwise, query the default terminal.
			TerminalSource terminalSource = channelParameters.TerminalSource;
			string terminal = channelParameters.Terminal;
			if (terminalSource == TerminalSource.Default)
			{
				DAQmx.Reflection.CounterInput.Internal.Channel channel = ReflectionFactory.CreateChannel(DeviceManager, channelParameters.Source);
				// Pulse frequency channels use the duty cycle default terminal, since they serve
				// the duty cycle measurement.
				terminal = channel.DefaultTerminalForDutyCycle;
			}

			// The channel is created in hertz; Read uses only its duty cycle component.
			Task.CreateCIPulseChanFreq(channelParameters.Source, channelParameters.Name, baseCounterParameters.Minimum,
				baseCounterParameters.Maximum, FrequencyUnits2.Hertz);

			Task.SetCIPulseFreqStartEdge(channelParameters.Name, Edge1.Rising);
			Task.SetCIPulseFreqTerm(channelParameters.Name, terminal);
			// Recording PulseFrequency here is what makes Read take the pulse frequency path when
			// this is the first counter.
			driverMeasurementTypeForCounter[channelParameters.Name] = CIMeasurementType.PulseFrequency;
		}

		/// <summary>Reads the counters.</summary>
		/// <param name="task">The task.</param>
		/// <param name="numberOfCounters">The number of counters.</param>
		/// <param name="samplesToRead">The samples to read.</param>
		/// <param name="samples">The samples.</param>
		/// <param name="samplesPerChannelRead">The samples per channel read.</param>
		/// <exception cref="DaqException">Exception in obtaining counter values.</exception>
		private void ReadCounters(IDaqTask task, int numberOfCounters, long samplesToRead, out double[] samples, out int samplesPerChannelRead)
		{
			// The buffer holds samplesToRead values for every counter, laid out channel by channel
			// to match FillMode.GroupByChannel.
			samples = new double[samplesToRead * numberOfCounters];
			// The cast to int assumes samplesToRead fits in an int; the driver reports the count
			// actually read per channel, which may be smaller than requested.
			task.ReadCounterF64Ex((int)samplesToRead, 2.0, FillMode.GroupByChannel, samples, out samplesPerChannelRead);
		}

		/// <summary>Reads pulse frequency or when measurement is of type duty cycle pulse frequency.</summary>
		/// <param name="task">The task.</param>
		/// <param name="numberOfCounters">The number of counters to read.</param>
		/// <param name="samples">The samples read.</param>
		private void ReadPulseFrequency(IDaqTask task, int numberOfCounters, out double[] samples)
		{
			// The buffer holds ReadBufferSize entries although only one sample per channel is
			// requested; GetLastMeasurement then picks each counter's value from it.
			var readValues = new CtrFreq[ReadBufferSize];
			int samplesPerChannelRead;

			// One sample per channel is requested with a two second timeout; a timeout surfaces as
			// a DaqException handled by Read.
			task.ReadCtrFreq(1, 2.0, FillMode.GroupByChannel, readValues, out samplesPerChannelRead);

			// Only the duty cycle part of each CtrFreq value is kept.
			samples = GetLastMeasurement(numberOfCounters, samplesPerChannelRead,
				readValues.Select(d => d.DutyCycle).ToArray());
			DutyCycleToPercentage(ref samples);
		}

		/// <summary>
		/// Checks if the source supports pulse frequency.
		/// </summary>
		/// <param name="source">Source being checked.</param>
		/// <returns>True or false.</returns>
		private bool SourceSupportsPulseFrequency(string source)
		{
			// A device object is created on every call; the answer decides both how duty cycle
			// channels are created and which terminal property is read or written.
			return ReflectionFactory.CreateDevice(DeviceManager, source).SupportedMeasurementTypes.Contains(CIMeasurementType.PulseFrequency);
		}

		/// <summary>
		/// Gets the driver measurement type configured for each counter.
		/// </summary>
		/// <param name="counters">The counters being read.</param>
		/// <param name="measurementTypes">The measurement types.</param>
		private void GetMeasurementTypes(string[] counters, out CIMeasurementType[] measurementTypes)
		{
			int numberOfCounters = counters.Count();
			measurementTypes = new CIMeasurementType[numberOfCounters];

			for (int i = 0; i < numberOfCounters; i++)
			{
				// Counters never configured through this instance default to Frequency, so they
				// are read through the ordinary counter path without percent scaling.
				measurementTypes[i] = driverMeasurementTypeForCounter.ContainsKey(counters[i]) ? driverMeasurementTypeForCounter[counters[i]] : CIMeasurementType.Frequency;
			}
		}

		#region Generic Query and Configure Channel Parameters

		/// <summary>
		/// Queries the source, minimum and maximum parameters common to all counters.
		/// </summary>
		/// <param name="counterName">The counter name.</param>
		/// <param name="source">The source being queried.</param>
		/// <param name="enabled">Whether or not the counter is enabled.</param>
		/// <param name="minimum">The minimum parameter.</param>
		/// <param name="maximum">The maximum parameter.</param>
		private void QueryCommonChannelParameters(string counterName, out string source, out bool enabled,
			out double minimum, out double maximum)
		{
			// The source is the physical channel name behind the virtual counter name.
			Task.GetPhysicalChanName(counterName, out source);
			// Any counter reached through a query is in the task, so it is always reported as
			// enabled.
			enabled = true;

			Task.GetCIMin(counterName, out minimum);
			Task.GetCIMax(counterName, out maximum);
		}
		
		/// <summary>
		/// For position encoders, it gets the Terminals as specified by the user, or the default terminal based on
		/// the module being used.
		/// </summary>
		/// <param name="channelParameters">Specified channel parameters.</param>
		/// <param name="positionEncoderParameters">Position encoder counter parameters.</param>
		/// <param name="terminalA">The terminal a.</param>
		/// <param name="terminalB">The terminal b.</param>
		/// <param name="terminalZ">The terminal z.</param>
		private void GetPositionEncoderTerminals(Counter.Encoder.ChannelParameters channelParameters,
			Counter.Encoder.Position.CounterParameters positionEncoderParameters, out string terminalA,
			out string terminalB, out string terminalZ)
		{
			terminalA = channelParameters.TerminalA;
			terminalB = channelParameters.TerminalB;
			terminalZ = positionEncoderParameters.TerminalZ;
			// The channel reflection object is created even when all terminals are specified.
			DAQmx.Reflection.CounterInput.Internal.Channel channel =
				ReflectionFactory.CreateChannel(DeviceManager, channelParameters.Source);
			// Each terminal falls back to its default independently, so A, B and Z can mix
			// specified and default values.
			if (channelParameters.TerminalSourceA == TerminalSource.Default)
			{
				terminalA = channel.DefaultTerminalAForPosition;
			}
			if (channelParameters.TerminalSourceB == TerminalSource.Default)
			{
				terminalB = channel.DefaultTerminalBForPosition;
			}
			if (positionEncoderParameters.TerminalSourceZ == TerminalSource.Default)
			{
				terminalZ = channel.DefaultTerminalZForPosition;
			}
		}

		/// <summary>
		/// For velocity encoders, it gets the terminals as specified by the user, or the default terminal based on
		/// the module being used.
		/// </summary>
		/// <param name="channelParameters">Specified channel parameters.</param>
		/// <param name="terminalA">The terminal a.</param>
		/// <param name="terminalB">The terminal b.</param>
		private void GetVelocityEncoderTerminals(Counter.Encoder.ChannelParameters channelParameters, out string terminalA, out string terminalB)
		{
			terminalA = channelParameters.TerminalA;
			terminalB = channelParameters.TerminalB;
			// The reflection object is created even when both terminals are specified.
			DAQmx.Reflection.CounterInput.Internal.Channel channel = ReflectionFactory.CreateChannel(DeviceManager, channelParameters.Source);
			// A and B fall back to their velocity defaults independently.
			if (channelParameters.TerminalSourceA == TerminalSource.Default)
			{
				terminalA = channel.DefaultTerminalAForVelocity;
			}
			if (channelParameters.TerminalSourceB == TerminalSource.Default)
			{
				terminalB = channel.DefaultTerminalBForVelocity;
			}
		}

		#endregion

		#endregion
	}
}
