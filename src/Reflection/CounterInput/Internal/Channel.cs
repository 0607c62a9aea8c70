/*
 * Describes what a counter input channel supports, reading each value from a counter input
 * datasheet built for the channel's hardware. Terminal names, both the per-measurement defaults
 * and the full terminal list, pass through QuantifiedTerminal before they are returned.
 * Enum-valued capabilities are translated from driver values through converters, and the one for
 * control types is defined here. Nothing is cached in this class, so each property reads the
 * datasheet again on every access.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal;
using NationalInstruments.DAQmx.Datasheet.Internal;
using NationalInstruments.DAQmx.Api.Internal;
using static NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal.DriverOperations;
using ApiSourceSelection = NationalInstruments.DAQmx.Api.Internal.SourceSelection;
using ActiveEdge = NationalInstruments.InstrumentFramework.CounterInput.ActiveEdge;
using CountDirection = NationalInstruments.InstrumentFramework.CounterInput.CountDirection;
using ControlType = NationalInstruments.InstrumentFramework.CounterInput.ControlType;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal
{
    internal class Channel : NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal.Channel<ICounterInputDatasheet>
    {
        public Channel(IDeviceManager deviceManager, string physicalChannelName, IDAQmxDeviceInformation deviceInfo = null)
            : base(deviceManager, physicalChannelName, deviceInfo)
        {
        }

        /// <summary>
        /// Each default terminal is one raw datasheet name passed through QuantifiedTerminal, the
        /// same call Terminals applies to every entry of its list.
        /// </summary>
        public string DefaultTerminalForDutyCycle
        {
            get { return QuantifiedTerminal(this.Datasheet.DutyCycleDefaultTerminal); }
        }

        public string DefaultTerminalForEventCounter
        {
            get { return QuantifiedTerminal(this.Datasheet.EventCounterDefaultTerminal); }
        }

        public string DefaultTerminalForFrequency
        {
            get { return QuantifiedTerminal(this.Datasheet.FrequencyCounterDefaultTerminal); }
        }

        public string DefaultTerminalForPulseWidth
        {
            get { return QuantifiedTerminal(this.Datasheet.PulseWidthCounterDefaultTerminal); }
        }

        /// <summary>
        /// Position has three default terminals (A, B and Z), while velocity below has only A and
        /// B.
        /// </summary>
        public string DefaultTerminalAForPosition
        {
            get { return QuantifiedTerminal(this.Datasheet.PositionDefaultTerminalA); }
        }
        
        public string DefaultTerminalBForPosition
        {
            get { return QuantifiedTerminal(this.Datasheet.PositionDefaultTerminalB); }
        }

        public string DefaultTerminalZForPosition
        {
            get { return QuantifiedTerminal(this.Datasheet.PositionDefaultTerminalZ); }
        }

        public string DefaultTerminalAForVelocity
        {
            get { return QuantifiedTerminal(this.Datasheet.VelocityDefaultTerminalA); }
        }
        
        public string DefaultTerminalBForVelocity
        {
            get { return QuantifiedTerminal(this.Datasheet.VelocityDefaultTerminalB); }
        }
        
        public IEnumerable<ActiveEdge> SupportedActiveEdges
        {
            get
            {
                return ActiveEdgeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedActiveEdges);
            }
        }

        public IEnumerable<CountDirection> SupportedCountDirections
        {
            get
            {
                return CountDirectionConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedCountDirections);
            }
        }

        /// <summary>
        /// Count-direction and reset control types are both translated with this class's
        /// ControlTypeConverter, so they share its Internal and External mapping.
        /// </summary>
        public IEnumerable<ControlType> SupportedCountDirectionControlTypes
        {
            get
            {
                return ControlTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedCountDirectionControlTypes);
            }
        }

        public IEnumerable<ControlType> SupportedResetControlTypes
        {
            get
            {
                return ControlTypeConverter.ConvertAndFilterValuesFromDriver(Datasheet.SupportedResetControlTypes);
            }
        }

        public override IEnumerable<Units> SupportedUnits
        {
            get { throw new NotImplementedException(); }
        }

        public override Units DefaultUnit
        {
            get { throw new NotImplementedException(); }
        }

        public IEnumerable<string> Terminals
        {
            // ToList runs QuantifiedTerminal over every datasheet terminal at once and returns a
            // new list on each get; an empty datasheet list gives an empty list.
            get { return Datasheet.Terminals.Select(terminal => QuantifiedTerminal(terminal)).ToList(); }
        }

        /// <summary>
        /// Maps the framework's Internal and External control types to the driver API source
        /// selections of the same names; as a public static field it is shared by all instances and
        /// usable from other code.
        /// </summary>
        public static readonly IDriverValueConverter<ControlType, ApiSourceSelection> ControlTypeConverter =
            DriverValueConverterFactory.Create<ControlType, ApiSourceSelection>(new Dictionary<ControlType, ApiSourceSelection>()
            {
                {ControlType.Internal, ApiSourceSelection.Internal},
                {ControlType.External, ApiSourceSelection.External},
            });

        protected override ICounterInputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            // Requests the general counter input datasheet, whereas PfiLine requests a PFI-line
            // datasheet for the same kind of identifier.
            return DatasheetFactory.CreateCounterInputDatasheet(identifier);
        }
    }
}
