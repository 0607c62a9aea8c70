/*
 * Describes what one counter-input source supports: measurement types, timing types, active edges,
 * count directions, control types and per-measurement ranges. The measurement types, default type
 * and ranges are fixed at construction. The slot number, timing types and channel-level lists are
 * rebuilt from new reflection objects on every property read, so each read queries the device
 * again.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.CounterInput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal;
using MeasurementType = NationalInstruments.InstrumentFramework.CounterInput.MeasurementType;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
    internal sealed class SourceCapabilities : BaseSourceCapabilities, NationalInstruments.InstrumentFramework.CounterInput.ISourceCapabilities
    {
        // Declare fields
        private readonly IEnumerable<MeasurementType> supportedMeasurementTypes;
        /// <summary>
        /// Wraps the ranges dictionary handed to the constructor rather than copying it, so later
        /// changes the caller makes to that dictionary show through.
        /// </summary>
        private readonly ReadOnlyDictionary<MeasurementType, IRange> rangeForMeasurementTypeDictionary;
        private readonly ICounterInputReflectionFactory reflectionFactory;

        public SourceCapabilities(IDeviceManager deviceManager, string source, MeasurementType defaultMeasurementType, Dictionary<MeasurementType, IRange> ranges, ICounterInputReflectionFactory reflectionFactory, IDAQmxDeviceInformation deviceInfo)
            : base(deviceManager, source, deviceInfo)
        {
            // The field is assigned first because the ReflectionFactory property used on the next
            // line reads it.
            this.reflectionFactory = reflectionFactory;
            ICounterInputDevice counterInputDevice = ReflectionFactory.CreateDevice(deviceManager, source, deviceInfo);
            supportedMeasurementTypes = counterInputDevice.SupportedCounterTypes;

            DefaultMeasurementType = defaultMeasurementType;

            rangeForMeasurementTypeDictionary = new ReadOnlyDictionary<MeasurementType, IRange>(ranges);
        }

        public MeasurementType DefaultMeasurementType { get; private set; }

        /// <summary>
        /// Gets the chassis slot number.
        /// </summary>
        /// <value>Chassis slot number.</value>
        public override uint SlotNumber
        {
            get
            {
                // Each read builds a PfiLine for this source and returns its slot number.
                var pfiLine = new PfiLine(DeviceManager, Source, DAQmxDeviceInformation);
                return pfiLine.SlotNumber;
            }
        }

        public override IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation
        {
            get
            {
                // Maps each supported measurement type to its UI information. The projection is
                // lazy and runs again each time the result is enumerated.
                return supportedMeasurementTypes.Select(measType =>
                    UIInformationProvider.GetSupportedUIInformation(measType));
            }
        }

        public IEnumerable<NationalInstruments.InstrumentFramework.Timing.TimingType> TimingTypes
        {
            get
            {
                var timing = new Reflection.CounterInput.Internal.Timing(DeviceManager, Source, DAQmxDeviceInformation);
                return timing.SupportedTimingTypes;
            }
        }

        public IRange DefaultCountRange
        {
            get
            {
                // Relies on the ranges dictionary holding an entry for MeasurementType.Count;
                // without one, the lookup throws.
                return RangeForMeasurementType(MeasurementType.Count);
            }
        }

        public IEnumerable<ActiveEdge> SupportedActiveEdges
        {
            get
            {
                return ReflectionFactory.CreateChannel(DeviceManager, Source, DAQmxDeviceInformation).SupportedActiveEdges;
            }
        }

        public IEnumerable<CountDirection> SupportedCountDirections
        {
            get
            {
                return ReflectionFactory.CreateChannel(DeviceManager, Source, DAQmxDeviceInformation).SupportedCountDirections;
            }
        }

        public IEnumerable<ControlType> SupportedCountDirectionControlTypes
        {
            get
            {
                return ReflectionFactory.CreateChannel(DeviceManager, Source, DAQmxDeviceInformation).SupportedCountDirectionControlTypes;
            }
        }

        public IEnumerable<ControlType> SupportedResetControlTypes
        {
            get
            {
                return ReflectionFactory.CreateChannel(DeviceManager, Source, DAQmxDeviceInformation).SupportedResetControlTypes;
            }
        }

        private ICounterInputReflectionFactory ReflectionFactory
        {
            get { return reflectionFactory; }
        }

        public IRange RangeForMeasurementType(MeasurementType measurementType, Units currentUnit = Units.Unknown)
        {
            // The indexer throws KeyNotFoundException when the measurement type has no range.
            IRange rangeForMeasurementType = rangeForMeasurementTypeDictionary[measurementType];
            // With a known unit, the stored bounds are kept unchanged and only the units change: a
            // stored 0 to 1000 range comes back as 0 to 1000 in the metric units of currentUnit.
            // No value conversion takes place.
            if (currentUnit != Units.Unknown)
            {
                return RangeFactory.CreateDoubleRange(
                    rangeForMeasurementType.Minimum,
                    rangeForMeasurementType.Maximum,
                    UnitsFactory.CreateMetricUnits(currentUnit));
            }

            // Units.Unknown, the default, returns the stored range object itself.
            return rangeForMeasurementType;
        }
    }
}
