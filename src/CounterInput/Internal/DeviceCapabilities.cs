/*
 * Answers capability queries for one counter-input device: supported measurement types, sources,
 * units, default ranges, terminals, timing types and encoder defaults. Nearly every answer comes
 * from reflection objects that the injected factory builds fresh on each query. Two delegate
 * tables built in the constructor send each measurement type to its own capability builder and
 * default-terminal reader. Built capabilities and per-type source lists are kept in two caches
 * guarded by a single lock. UpdateDeviceCapabilities empties both caches before running the
 * inherited refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.CounterInput;
using NationalInstruments.InstrumentFramework.CounterInput.DutyCycle;
using NationalInstruments.InstrumentFramework.CounterInput.Encoder;
using NationalInstruments.InstrumentFramework.CounterInput.Encoder.Position;
using NationalInstruments.InstrumentFramework.CounterInput.Encoder.Velocity;
using NationalInstruments.InstrumentFramework.CounterInput.EventCounter;
using NationalInstruments.InstrumentFramework.CounterInput.FrequencyCounter;
using NationalInstruments.InstrumentFramework.CounterInput.PulseWidth;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal;
using NationalInstruments.InstrumentFramework.Timing;
using Device = NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal.Device;
using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
    /// <summary>
    /// Inherited members such as DeviceName, Sources, MaximumCounterSize, MaximumTimebase and the
    /// range and units factories supply the device-wide values that the calculations below combine.
    /// </summary>
    internal sealed class DeviceCapabilities : CounterDeviceCapabilities, NationalInstruments.InstrumentFramework.CounterInput.IDeviceCapabilities
    {
        /// <summary>
        /// datasheetFactory is optional and passed straight to the base constructor; the other
        /// three arguments are required by the shown code, which dereferences the reflection
        /// factory on almost every query.
        /// </summary>
        public DeviceCapabilities(IDeviceManager deviceManager, IDeviceCreationInformation deviceCreationInformation, ICounterInputReflectionFactory reflectionFactory, IDAQmxDatasheetFactory datasheetFactory = null)
            : base(deviceManager, deviceCreationInformation, datasheetFactory)
        {
            // Dispatch table used by CapabilitiesForMeasurementType; it covers the eight
            // measurement types, so any other supported type would make the lookup throw
            // KeyNotFoundException.
            factoryForCounterCapabilities = new Dictionary<MeasurementType, CreateCounterCapabilitiesDelegate>
            {
                { MeasurementType.DutyCycle, CreateDutyCycleCounterCapabilities },
                { MeasurementType.Event, CreateEventCounterCapabilities },
                { MeasurementType.Frequency, CreateFrequencyCounterCapabilities },
                { MeasurementType.AngularPosition, CreateAngularPositionCounterCapabilities },
                { MeasurementType.LinearPosition, CreateLinearPositionCounterCapabilities },
                { MeasurementType.AngularVelocity, CreateAngularVelocityCounterCapabilities },
                { MeasurementType.LinearVelocity, CreateLinearVelocityCounterCapabilities },
                { MeasurementType.PulseWidth, CreatePulseWidthCounterCapabilities }
            };

            // Angular and linear position share one terminal reader, and the two velocity types
            // share another, because their terminal properties do not depend on angular versus
            // linear.
            factoryForDefaultTerminal = new Dictionary<MeasurementType, DefaultTerminalDelegate>
            {
                { MeasurementType.DutyCycle, GetDutyCycleDefaultTerminal },
                { MeasurementType.Event, GetEventCounterDefaultTerminal },
                { MeasurementType.Frequency, GetFrequencyDefaultTerminal },
                { MeasurementType.AngularPosition, GetPositionDefaultTerminal },
                { MeasurementType.LinearPosition, GetPositionDefaultTerminal },
                { MeasurementType.AngularVelocity, GetVelocityDefaultTerminal },
                { MeasurementType.LinearVelocity, GetVelocityDefaultTerminal },
                { MeasurementType.PulseWidth, GetPulseWidthDefaultTerminal }
            };

            this.reflectionFactory = reflectionFactory;
            // Runs only after reflectionFactory is assigned, so any override of this class reached
            // from the refresh already has a factory; it also starts both caches empty.
            UpdateDeviceCapabilities();
        }

        /// <summary>
        /// Prefers Event when the device supports it, otherwise the first supported type (see
        /// GetDefaultMeasurementType).
        /// </summary>
        public MeasurementType DefaultMeasurementType => GetDefaultMeasurementType(DeviceName, SupportedMeasurementTypes);

        /// <summary>
        /// Not cached: each read builds a new reflection device, so callers that test membership
        /// repeatedly query the driver each time.
        /// </summary>
        public IEnumerable<MeasurementType> SupportedMeasurementTypes => ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).SupportedCounterTypes;

        public double DefaultFrequencyMinimumValue
        {
            get
            {
                // Largest count the counter register holds; for a 32-bit counter this is 2^32 - 1
                // = 4294967295.
                var maximumCounterValue = Math.Pow(2, MaximumCounterSize) - 1;
                // Lowest frequency measurable before the counter overflows in one period; for
                // example, a 100 MHz timebase over 4294967295 counts gives about 0.0233 Hz.
                return MaximumTimebase / maximumCounterValue;
            }
        }

        /// <summary>
        /// Fixed for every device; per-channel timing types come from SupportedTimingTypes instead.
        /// </summary>
        public TimingType DefaultSampleTimingType => TimingType.SampleClock;

        private ICounterInputReflectionFactory ReflectionFactory => reflectionFactory;

        #region Default Ranges

        private IRange DefaultDutyCycleRange
        {
            get
            {
                var units = UnitsForMeasurementType(MeasurementType.DutyCycle).ToList();
                // The range spans 0 to 100 percent. Single() throws if the duty-cycle unit list
                // ever holds more or fewer than one entry.
                return RangeFactory.CreateDoubleRange(0.0, 100.0, UnitsFactory.CreateMetricUnits(units.Single()));
            }
        }

        private IRange DefaultCountRange
        {
            get
            {
                var units = UnitsForMeasurementType(MeasurementType.Event).ToList();
                // Zero up to the full counter value, in the single Events unit; Single() holds
                // because the Event unit list has exactly one entry.
                return RangeFactory.CreateDoubleRange(0.0, DefaultCountMaximumValue, UnitsFactory.CreateMetricUnits(units.Single()));
            }
        }

        private IRange DefaultFrequencyRange
        {
            get
            {
                var units = UnitsForMeasurementType(MeasurementType.Frequency).ToList();
                // Reads the range from the first source only; First() throws
                // InvalidOperationException when the device has no sources.
                var frequencyRange = GetFrequencyRange(Sources.First()).ToArray();
                // When the driver reports a range, its extremes are used; an empty report falls
                // back to the timebase-derived defaults, e.g. about 0.0233 Hz to 25 MHz for a
                // 32-bit counter on a 100 MHz timebase.
                return frequencyRange.Any() ? RangeFactory.CreateDoubleRange(frequencyRange.Min(), frequencyRange.Max(), UnitsFactory.CreateMetricUnits(units.Single())) : RangeFactory.CreateDoubleRange(DefaultFrequencyMinimumValue, DefaultFrequencyMaximumValue, UnitsFactory.CreateMetricUnits(units.Single()));
            }
        }

        /// <summary>
        /// Symmetric about zero because encoder counts can go negative; for a 32-bit counter the
        /// bounds are ±2147483647.5 events.
        /// </summary>
        private IRange DefaultEncoderRange => RangeFactory.CreateDoubleRange(-DefaultCountMaximumValue / 2, DefaultCountMaximumValue / 2, UnitsFactory.CreateMetricUnits(Units.Events));

        /// <summary>
        /// Expressed in timebase ticks, so its upper bound is the raw counter maximum rather than a
        /// time.
        /// </summary>
        private IRange DefaultPulseWidthRange => RangeFactory.CreateDoubleRange(0.0, DefaultCountMaximumValue, UnitsFactory.CreateMetricUnits(Units.Ticks));

        #endregion Default Ranges

        /// <summary>
        /// A quarter of the timebase; for example, 100 MHz gives 25 MHz.
        /// </summary>
        private double DefaultFrequencyMaximumValue => MaximumTimebase / 4;

        /// <summary>
        /// Shared by the count, encoder and pulse-width ranges and by
        /// DefaultMaximumValueForPulseWidth.
        /// </summary>
        private double DefaultCountMaximumValue => Math.Pow(2, MaximumCounterSize) - 1;

#pragma warning disable TempUINativeCodeMigrationAttribute
        /// <summary>
        /// Returns cached capabilities when present, otherwise builds them through the dispatch
        /// table and caches them. Unsupported types get a fresh empty object that is never cached.
        /// </summary>
        public ICounterCapabilities CapabilitiesForMeasurementType(MeasurementType measurementType)
        {
            // If this device does not support this measurement type, return a default, empty ICounterCapabilities object.
            if (!SupportedMeasurementTypes.Contains(measurementType))
            {
                return new DefaultCounterCapabilities();
            }

            ICounterCapabilities capabilities;
            // The lock is held while building, and the builders lock again inside
            // GetSupportedSourcesForMeasurementType; .NET monitors are re-entrant on the same
            // thread, so that nested lock does not deadlock.
            lock (dictionaryLock)
            {
                //// Check if there are already Counter Capabilites inside counterCapabilitiesDictionary for this measurementType and return them if they exist.
                counterCapabilitiesDictionary.TryGetValue(measurementType, out capabilities);
                // Builders never store null, so a non-null value here means a cache hit.
                if (capabilities != null)
                {
                    return capabilities;
                }

                //// Creates the Counter Capabilities for this measurementType and adds them to counterCapabilitiesDictionary.
                try
                {
                    // A DaqException from the driver is swallowed: nothing is cached, capabilities
                    // stays null, and the caller gets null. The next call retries the build.
                    capabilities = factoryForCounterCapabilities[measurementType]();
                    counterCapabilitiesDictionary.Add(measurementType, capabilities);
                }
                catch (DaqException)
                {
                }
            }

            // Reached only after a build attempt, with either the new capabilities or null on
            // driver failure.
            return capabilities;
        }
#pragma warning restore TempUINativeCodeMigrationAttribute

        public override ISourceCapabilities CapabilitiesForSource(string source)
        {
            // Empty when the source belongs to a different device, in which case the default type
            // below is default(MeasurementType).
            var measurementTypes = MeasurementTypesForSource(source);
            var defaultMeasurementType = GetDefaultMeasurementType(DeviceName, measurementTypes);
            // All eight range properties are evaluated eagerly on every call, including the
            // frequency range that queries the driver, even though the source needs only some of
            // them.
            var factoryForDefaultRange = new Dictionary<MeasurementType, IRange>
            {
                { MeasurementType.DutyCycle, DefaultDutyCycleRange },
                { MeasurementType.Event, DefaultCountRange },
                { MeasurementType.Frequency, DefaultFrequencyRange },
                { MeasurementType.AngularVelocity, DefaultEncoderRange },
                { MeasurementType.AngularPosition, DefaultEncoderRange },
                { MeasurementType.LinearVelocity, DefaultEncoderRange },
                { MeasurementType.LinearPosition, DefaultEncoderRange },
                { MeasurementType.PulseWidth, DefaultPulseWidthRange }
            };
            // The per-call range table and default type go to a new SourceCapabilities object;
            // nothing here is cached.
            return new SourceCapabilities(DeviceManager, source, defaultMeasurementType, factoryForDefaultRange, ReflectionFactory, DAQmxDeviceInformation);
        }

        /// <summary>
        /// Compares the device part of the physical channel name with this device's name, so
        /// sources on other devices report no measurement types.
        /// </summary>
        public IEnumerable<MeasurementType> MeasurementTypesForSource(string source) => DAQmxUtility.GetDeviceFromPhysicalName(source) != DeviceName ? Enumerable.Empty<MeasurementType>() : SupportedMeasurementTypes;

        public IEnumerable<Units> UnitsForMeasurementType(MeasurementType measurementType)
        {
            // Rebuilt on every call; the first unit in each list is the one the single-unit range
            // properties rely on.
            var factoryForUnits = new Dictionary<MeasurementType, IEnumerable<Units>>
            {
                { MeasurementType.DutyCycle, new List<Units> { Units.Percent } },
                { MeasurementType.Event, new List<Units> { Units.Events } },
                { MeasurementType.Frequency, new List<Units> { Units.Hertz } },
                { MeasurementType.AngularVelocity, new List<Units> { Units.DegreesPerSeconds, Units.RadiansPerSecond, Units.Rpm } },
                { MeasurementType.AngularPosition, new List<Units> { Units.Degrees, Units.Radians } },
                { MeasurementType.LinearVelocity, new List<Units> { Units.MetersPerSecond, Units.InchesPerSecond } },
                { MeasurementType.LinearPosition, new List<Units> { Units.Meters, Units.Inches } },
                { MeasurementType.PulseWidth, new List<Units> { Units.Seconds, Units.Ticks } }
            };

            // Throws KeyNotFoundException for a measurement type outside these eight.
            return factoryForUnits[measurementType];
        }

        public double DefaultPulseRatioForMeasurementType(MeasurementType measurementType)
        {
            // Every entry is computed before the lookup, so each call makes four reflection-device
            // queries; non-encoder types throw KeyNotFoundException.
            var factoryForDefaultPulseRatio = new Dictionary<MeasurementType, double>
            {
                { MeasurementType.AngularVelocity, AngularDefaultPulseRatio() },
                { MeasurementType.AngularPosition, AngularDefaultPulseRatio() },
                { MeasurementType.LinearVelocity, LinearDefaultPulseRatio() },
                { MeasurementType.LinearPosition, LinearDefaultPulseRatio() }
            };

            return factoryForDefaultPulseRatio[measurementType];
        }

        public DecodingType DefaultDecodingTypeForEncoderMeasurementType()
        {
            var defaultDecodingType = ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultDecodingTypeForEncoderMeasurement;
            // The driver's decoding value is mapped to the framework's DecodingType by the shared
            // converter.
            return DriverOperations.EncoderType2Converter.ConvertValueFromDriver(defaultDecodingType);
        }

        public double DefaultMaximumValueForEncoderMeasurementType(MeasurementType measurementType)
        {
            // As with pulse ratios, all four driver values are read before the lookup, and
            // non-encoder types throw KeyNotFoundException.
            var factoryForDefaultMaximumValues = new Dictionary<MeasurementType, double>
            {
                { MeasurementType.AngularVelocity, AngularVelocityDefaultMaximumValue() },
                { MeasurementType.AngularPosition, AngularPositionDefaultMaximumValue() },
                { MeasurementType.LinearVelocity, LinearVelocityDefaultMaximumValue() },
                { MeasurementType.LinearPosition, LinearPositionDefaultMaximumValue() }
            };

            return factoryForDefaultMaximumValues[measurementType];
        }

        public double DefaultMinimumValueForEncoderMeasurementType(MeasurementType measurementType)
        {
            // Same pattern as the maximum table: four driver reads per call, then a lookup that
            // throws for non-encoder types.
            var factoryForDefaultMinimumValues = new Dictionary<MeasurementType, double>
            {
                { MeasurementType.AngularVelocity, AngularVelocityDefaultMinimumValue() },
                { MeasurementType.AngularPosition, AngularPositionDefaultMinimumValue() },
                { MeasurementType.LinearVelocity, LinearVelocityDefaultMinimumValue() },
                { MeasurementType.LinearPosition, LinearPositionDefaultMinimumValue() }
            };

            return factoryForDefaultMinimumValues[measurementType];
        }

        /// <summary>
        /// Longest pulse before overflow, counter maximum over timebase; for example, (2^32 - 1) /
        /// 100 MHz ≈ 42.95 s.
        /// </summary>
        public double DefaultMaximumValueForPulseWidth() => DefaultCountMaximumValue / MaximumTimebase;

        /// <summary>
        /// Two timebase ticks; for example, 2 / 100 MHz = 20 ns.
        /// </summary>
        public double DefaultMinimumValueForPulseWidth() => 2 / MaximumTimebase;

        public IEnumerable<TimingType> SupportedTimingTypes(IEnumerable<IChannel> channels)
        {
            // Starting set; with no channels both None and SampleClock are returned.
            IEnumerable<TimingType> supportedTimingTypes = new List<TimingType>
            {
                TimingType.None,
                TimingType.SampleClock
            };

            // The cast assumes CapabilitiesForSource returns SourceCapabilities, which the shown
            // override always does.
            var sourceCapabilities = from channel in channels select (SourceCapabilities)CapabilitiesForSource(channel.Source.CurrentValue);
            foreach (var singleChannelCapabilities in sourceCapabilities)
            {
                // Narrows the set to the timing types every channel supports; Intersect is
                // deferred, so each channel's TimingTypes is read only when the result is
                // enumerated.
                supportedTimingTypes = supportedTimingTypes.Intersect(singleChannelCapabilities.TimingTypes);
            }

            return supportedTimingTypes;
        }

        /// <summary>
        /// Gets the poll interval for the source in milliseconds.
        /// </summary>
        /// <param name="source">source</param>
        /// <returns>value returned in ms</returns>
        public double GetPollInterval(string source) => 0.1 * 1000.0;

        /// <summary>
        /// Unsupported measurement types yield an empty string without consulting the channel.
        /// </summary>
        public string DefaultTerminal(MeasurementType measurementType, string source, string terminalName) => !SupportedMeasurementTypes.Contains(measurementType) ? string.Empty : factoryForDefaultTerminal[measurementType](source, terminalName);

        #region Protected Functions

        protected override IEnumerable<string> GetCounters()
        {
            // Counters are the device's physical channels, read through a directly constructed
            // reflection Device rather than through the factory.
            var deviceReflection = new Device(DeviceManager, DeviceName, DAQmxDeviceInformation);
            return deviceReflection.PhysicalChannels;
        }

        protected override uint GetMaximumCounterSizeForDevice(string deviceName)
        {
            // Bit width of the counter register, the exponent in the 2^n - 1 calculations above.
            return ReflectionFactory.CreateDevice(DeviceManager, deviceName, DAQmxDeviceInformation).MaximumSize;
        }

        protected override double GetMaximumTimebaseForDevice(string deviceName)
        {
            // Fastest timebase frequency, the numerator in the frequency and pulse-width limits
            // above.
            return ReflectionFactory.CreateDevice(DeviceManager, deviceName, DAQmxDeviceInformation).MaximumTimebase;
        }

        protected override IEnumerable<string> GetTerminals(string source)
        {
            // Terminal names the driver lists for the given counter channel.
            return ReflectionFactory.CreateChannel(DeviceManager, source, DAQmxDeviceInformation).Terminals;
        }

        protected override void UpdateDeviceCapabilities()
        {
            lock (dictionaryLock)
            {
                // Clearing both caches under the lock makes later queries rebuild capabilities and
                // source lists from current driver data.
                counterCapabilitiesDictionary.Clear();
                measurementSourcesCache.Clear();
            }

            // The inherited refresh runs after the caches are cleared.
            base.UpdateDeviceCapabilities();
        }

        protected override bool IsBankDevice()
        {
            // Bank status is taken from the driver reflection object rather than from any cached
            // value.
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).IsBankDevice;
        }

        protected override string GetProductNameFromDatasheets()
        {
            // Despite the method name, the product name is read from the driver reflection device.
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).ProductName;
        }

        protected override BusType GetBusTypeFromDatasheets()
        {
            // Bus type also comes from the driver reflection device.
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).BusType;
        }

        #endregion Protected Functions

        #region Private Functions

        /// <summary>
        /// Event wins whenever present; otherwise the first listed type is used, and an empty list
        /// gives default(MeasurementType).
        /// </summary>
        private static MeasurementType GetDefaultMeasurementType(string deviceName, IEnumerable<MeasurementType> supportedMeasurementTypes)
        {
            return supportedMeasurementTypes.Contains(MeasurementType.Event) ? MeasurementType.Event : supportedMeasurementTypes.FirstOrDefault();
        }

        #region Counter Capabilities

        private ICounterCapabilities CreateDutyCycleCounterCapabilities()
        {
            //// Retrieves the Supported Sources for Measurement Type "Duty Cycle" and sets
            //// "Frequency" as Supported if "Duty Cycle" is not.
            IEnumerable<string> supportedSourcesForMeasurementType = GetSupportedSourcesForMeasurementType(CIMeasurementType.DutyCycle);
            // Devices without a dedicated duty-cycle measurement fall back to sources that support
            // pulse frequency.
            if (!supportedSourcesForMeasurementType.Any())
            {
                supportedSourcesForMeasurementType = GetSupportedSourcesForMeasurementType(CIMeasurementType.PulseFrequency);
            }

            // Percent is the only unit offered for duty cycle.
            var supportedUnits = UnitsForMeasurementType(MeasurementType.DutyCycle);

            return new NationalInstruments.InstrumentFramework.CounterInput.DutyCycle.CounterCapabilities(supportedSourcesForMeasurementType, supportedUnits);
        }

        private ICounterCapabilities CreatePulseWidthCounterCapabilities()
        {
            // Each builder below pairs the driver's sources for one measurement type with the
            // units from UnitsForMeasurementType.
            var supportedSourcesForMeasurementType = GetSupportedSourcesForMeasurementType(CIMeasurementType.PulseWidth);
            var supportedUnits = UnitsForMeasurementType(MeasurementType.PulseWidth);

            return new NationalInstruments.InstrumentFramework.CounterInput.PulseWidth.CounterCapabilities(supportedSourcesForMeasurementType, supportedUnits);
        }

        private ICounterCapabilities CreateFrequencyCounterCapabilities()
        {
            var supportedSourcesForMeasurementType = GetSupportedSourcesForMeasurementType(CIMeasurementType.Frequency);
            var supportedUnits = UnitsForMeasurementType(MeasurementType.Frequency);

            return new NationalInstruments.InstrumentFramework.CounterInput.FrequencyCounter.CounterCapabilities(supportedSourcesForMeasurementType, supportedUnits);
        }

        private ICounterCapabilities CreateEventCounterCapabilities()
        {
            //// Retrieves the Supported Sources for Measurement Type "CountEdges"
            var supportedSourcesForMeasurementType = GetSupportedSourcesForMeasurementType(CIMeasurementType.CountEdges);
            var supportedUnits = UnitsForMeasurementType(MeasurementType.Event);

            return new NationalInstruments.InstrumentFramework.CounterInput.EventCounter.CounterCapabilities(supportedSourcesForMeasurementType, supportedUnits);
        }

        private ICounterCapabilities CreateAngularPositionCounterCapabilities()
        {
            // Angular and linear position both build the Position capabilities type and differ
            // only in driver measurement and units.
            var supportedSourcesForMeasurementType = GetSupportedSourcesForMeasurementType(CIMeasurementType.AngularEncoder);
            var supportedUnits = UnitsForMeasurementType(MeasurementType.AngularPosition);

            return new NationalInstruments.InstrumentFramework.CounterInput.Encoder.Position.CounterCapabilities(supportedSourcesForMeasurementType, supportedUnits);
        }

        private ICounterCapabilities CreateLinearPositionCounterCapabilities()
        {
            var supportedSourcesForMeasurementType = GetSupportedSourcesForMeasurementType(CIMeasurementType.LinearEncoder);
            var supportedUnits = UnitsForMeasurementType(MeasurementType.LinearPosition);

            return new NationalInstruments.InstrumentFramework.CounterInput.Encoder.Position.CounterCapabilities(supportedSourcesForMeasurementType, supportedUnits);
        }

        private ICounterCapabilities CreateAngularVelocityCounterCapabilities()
        {
            // Angular and linear velocity both build the Velocity capabilities type, with the
            // velocity encoder measurements.
            var supportedSourcesForMeasurementType = GetSupportedSourcesForMeasurementType(CIMeasurementType.VelocityAngularEncoder);
            var supportedUnits = UnitsForMeasurementType(MeasurementType.AngularVelocity);

            return new NationalInstruments.InstrumentFramework.CounterInput.Encoder.Velocity.CounterCapabilities(supportedSourcesForMeasurementType, supportedUnits);
        }

        private ICounterCapabilities CreateLinearVelocityCounterCapabilities()
        {
            var supportedSourcesForMeasurementType = GetSupportedSourcesForMeasurementType(CIMeasurementType.VelocityLinearEncoder);
            var supportedUnits = UnitsForMeasurementType(MeasurementType.LinearVelocity);

            return new NationalInstruments.InstrumentFramework.CounterInput.Encoder.Velocity.CounterCapabilities(supportedSourcesForMeasurementType, supportedUnits);
        }

        #endregion Counter Capabilities

        #region Default Terminals

        /// <summary>
        /// The four single-terminal readers ignore terminalName and return the channel's one
        /// default terminal for their measurement.
        /// </summary>
        private string GetEventCounterDefaultTerminal(string source, string terminalName)
        {
            return ReflectionFactory.CreateChannel(DeviceManager, source, DAQmxDeviceInformation).DefaultTerminalForEventCounter;
        }

        private string GetDutyCycleDefaultTerminal(string source, string terminalName)
        {
            return ReflectionFactory.CreateChannel(DeviceManager, source, DAQmxDeviceInformation).DefaultTerminalForDutyCycle;
        }

        private string GetPulseWidthDefaultTerminal(string source, string terminalName)
        {
            return ReflectionFactory.CreateChannel(DeviceManager, source, DAQmxDeviceInformation).DefaultTerminalForPulseWidth;
        }

        private string GetFrequencyDefaultTerminal(string source, string terminalName)
        {
            return ReflectionFactory.CreateChannel(DeviceManager, source, DAQmxDeviceInformation).DefaultTerminalForFrequency;
        }

        private string GetPositionDefaultTerminal(string source, string terminalName)
        {
            var channel = ReflectionFactory.CreateChannel(DeviceManager, source, DAQmxDeviceInformation);
            // Matching is exact and case-sensitive; any other name, including lower-case forms,
            // returns an empty string.
            switch (terminalName)
            {
                case "TerminalA":
                    return channel.DefaultTerminalAForPosition;
                case "TerminalB":
                    return channel.DefaultTerminalBForPosition;
                case "TerminalZ":
                    return channel.DefaultTerminalZForPosition;
                default:
                    return string.Empty;
            }
        }

        private string GetVelocityDefaultTerminal(string source, string terminalName)
        {
            var channel = ReflectionFactory.CreateChannel(DeviceManager, source, DAQmxDeviceInformation);
            // Velocity has only A and B inputs, so "TerminalZ" falls to the default and returns an
            // empty string.
            switch (terminalName)
            {
                case "TerminalA":
                    return channel.DefaultTerminalAForVelocity;
                case "TerminalB":
                    return channel.DefaultTerminalBForVelocity;
                default:
                    return string.Empty;
            }
        }

        #endregion Default Terminals

        #region Encoder Default Pulse Ratio

        /// <summary>
        /// Pulse ratios come from the device as a whole, not from a single source.
        /// </summary>
        private double AngularDefaultPulseRatio()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultPulseRatioForAngularMeasurement;
        }

        private double LinearDefaultPulseRatio()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultPulseRatioForLinearMeasurement;
        }

        #endregion Encoder Default Pulse Ratio

        /// <summary>
        /// Returns the cached source list for a measurement type, or scans every source once and
        /// caches the result.
        /// </summary>
        private IEnumerable<string> GetSupportedSourcesForMeasurementType(CIMeasurementType measurementType)
        {
            IEnumerable<string> supportedSourcesForMeasurementType;
            var sourcesWithMeasurementTypes = new List<string>();

            lock (dictionaryLock)
            {
                //// Check if there are already counters supporting this measurement type and return them if they exist.
                measurementSourcesCache.TryGetValue(GetKeyForMeasurementType(measurementType), out supportedSourcesForMeasurementType);
                if (supportedSourcesForMeasurementType != null)
                {
                    // An empty list is cached too, so a type with no sources is not rescanned
                    // until UpdateDeviceCapabilities clears the cache.
                    return supportedSourcesForMeasurementType;
                }

                foreach (var source in Sources)
                {
                    // A reflection device is built from each source name, and the source is kept
                    // only when its measurement list contains the requested type.
                    if (ReflectionFactory.CreateDevice(DeviceManager, source, DAQmxDeviceInformation).SupportedMeasurementTypes.Any(measType => measType.Equals(measurementType)))
                    {
                        sourcesWithMeasurementTypes.Add(source);
                    }
                }

                // The same list instance is cached and returned, so every caller shares it.
                measurementSourcesCache.Add(GetKeyForMeasurementType(measurementType), sourcesWithMeasurementTypes);
            }

            return sourcesWithMeasurementTypes;
        }

        private string GetKeyForMeasurementType(CIMeasurementType measurementType)
        {
            //// In cases like Linear and Angular Velocity there may be cross-module usages. Using
            //// the Device's product name as a key may cause conflicting sources, so always key off
            //// the DAQmx device name.
            return DeviceName + ProductIdentifier + measurementType;
        }

        private IEnumerable<double> GetFrequencyRange(string source)
        {
            // Frequency limits are read per source; DefaultFrequencyRange passes only the first
            // source.
            return ReflectionFactory.CreateDevice(DeviceManager, source, DAQmxDeviceInformation).FrequencyRange;
        }

        #region Default Maximum and Minimum Values

        /// <summary>
        /// Each of these eight helpers reads one encoder default from a fresh reflection device for
        /// the whole device; they feed the maximum and minimum tables above.
        /// </summary>
        private double AngularVelocityDefaultMaximumValue()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultMaximumValueForAngularVelocityMeasurement;
        }

        private double AngularPositionDefaultMaximumValue()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultMaximumValueForAngularPositionMeasurement;
        }

        private double LinearVelocityDefaultMaximumValue()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultMaximumValueForLinearVelocityMeasurement;
        }

        private double LinearPositionDefaultMaximumValue()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultMaximumValueForLinearPositionMeasurement;
        }

        private double AngularVelocityDefaultMinimumValue()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultMinimumValueForAngularVelocityMeasurement;
        }

        private double AngularPositionDefaultMinimumValue()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultMinimumValueForAngularPositionMeasurement;
        }

        private double LinearVelocityDefaultMinimumValue()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultMinimumValueForLinearVelocityMeasurement;
        }

        private double LinearPositionDefaultMinimumValue()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).DefaultMinimumValueForLinearPositionMeasurement;
        }

        #endregion Default Maximum and Minimum Values

        #endregion Private Functions

        /// <summary>
        /// Filled once in the constructor and only read afterwards; one entry per measurement type.
        /// </summary>
        private readonly IDictionary<MeasurementType, CreateCounterCapabilitiesDelegate> factoryForCounterCapabilities;

        /// <summary>
        /// Read by DefaultTerminal, which first checks that the type is supported.
        /// </summary>
        private readonly IDictionary<MeasurementType, DefaultTerminalDelegate> factoryForDefaultTerminal;

        private readonly ICounterInputReflectionFactory reflectionFactory;

        /// <summary>
        /// Source lists keyed by GetKeyForMeasurementType; guarded by dictionaryLock and cleared in
        /// UpdateDeviceCapabilities.
        /// </summary>
        private readonly Dictionary<string, IEnumerable<string>> measurementSourcesCache = new Dictionary<string, IEnumerable<string>>();
        /// <summary>
        /// Built capabilities per measurement type; failed builds leave no entry.
        /// </summary>
        private readonly Dictionary<MeasurementType, ICounterCapabilities> counterCapabilitiesDictionary = new Dictionary<MeasurementType, ICounterCapabilities>();
        /// <summary>
        /// Single lock shared by both caches; reads, fills and clears all take it.
        /// </summary>
        private readonly object dictionaryLock = new object();

        /// <summary>
        /// Parameterless builder: everything it needs comes from the instance and the driver.
        /// </summary>
        private delegate ICounterCapabilities CreateCounterCapabilitiesDelegate();

        /// <summary>
        /// terminalName is used only by the position and velocity readers.
        /// </summary>
        private delegate string DefaultTerminalDelegate(string source, string terminalName);
    }
}
