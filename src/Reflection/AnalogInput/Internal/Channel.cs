/*
 * Serves as the base for analog input channels. The constructor stores the terminal configuration,
 * and CreateDatasheet supplies an analog input datasheet for the channel's hardware. Derived
 * channels must implement SupportedRanges and use the protected excitation properties and
 * GetVoltageRanges built on that datasheet. Datasheet values of driver types pass through
 * converters before being exposed as framework values.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Datasheet.Internal;
using static NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal.DriverOperations;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using InputTermCfg = NationalInstruments.DAQmx.Api.Internal.InputTermCfg;

namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput.Internal
{
    internal abstract class Channel : InstrumentFramework.DAQmx.Reflection.Internal.Channel<IAnalogInputDatasheet>
    {
        protected const InputTermCfg DefaultTerminalConfiguration = InputTermCfg.DefaultCfg;

        protected Channel(IDeviceManager deviceManager, string physicalChannelName, InstrumentFramework.AnalogInput.TerminalConfiguration terminalConfiguration, IDAQmxDeviceInformation deviceInfo) : base(deviceManager, physicalChannelName, deviceInfo)
        {
            TerminalConfiguration = terminalConfiguration;
        }
        /// <summary>
        /// Defaults to AC without consulting the datasheet, so it can name a coupling absent from
        /// SupportedCouplings. ChargeChannel overrides it.
        /// </summary>
        public virtual InstrumentFramework.AnalogInput.Coupling DefaultCoupling
        {
            get { return InstrumentFramework.AnalogInput.Coupling.AC; }
        }

        public virtual IEnumerable<InstrumentFramework.AnalogInput.Coupling> SupportedCouplings
        {
            get
            {
                var values = Datasheet.SupportedCouplings;
                return CouplingConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        public abstract IEnumerable<IRange> SupportedRanges { get; }

        /// <summary>
        /// Set only in the constructor, so it keeps whatever value was passed in, Undefined
        /// included.
        /// </summary>
        protected InstrumentFramework.AnalogInput.TerminalConfiguration TerminalConfiguration { get; private set; }

        protected IEnumerable<double> SupportedInternalCurrentExcitationValues
        {
            get { return Datasheet.SupportedInternalCurrentExcitationValues; }
        }

        protected IEnumerable<double> SupportedInternalIepeCurrentExcitationValues
        {
            get { return Datasheet.SupportedInternalIepeCurrentExcitationValues; }
        }

        protected IEnumerable<InstrumentFramework.AnalogInput.ExcitationSource> SupportedVoltageExcitationSources
        {
            get
            {
                IEnumerable<NationalInstruments.DAQmx.Api.Internal.ExcitationSource> values = Datasheet.SupportedVoltageExcitationSources;
                return ExcitationSourceConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        protected IEnumerable<InstrumentFramework.AnalogInput.ExcitationSource> SupportedIepeCurrentExcitationSources
        {
            get
            {
                var values = Datasheet.SupportedIepeCurrentExcitationSources;
                return ExcitationSourceConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        protected IEnumerable<InstrumentFramework.AnalogInput.ExcitationSource> SupportedNonIepeCurrentExcitationSources
        {
            get
            {
                var values = Datasheet.SupportedNonIepeCurrentExcitationSources;
                return ExcitationSourceConverter.ConvertAndFilterValuesFromDriver(values);
            }
        }

        /// <summary>
        /// When terminal configuration does not affect range, the datasheet's single voltage list
        /// is returned. Otherwise only Differential and RSE have entries, and Undefined is first
        /// replaced by the datasheet's default converted to a framework value. Any other
        /// configuration, or a default that converts to one, makes the lookup throw
        /// KeyNotFoundException. The lookup table is rebuilt on every call.
        /// </summary>
        protected IEnumerable<double> GetVoltageRanges(string physicalChannelName, InstrumentFramework.AnalogInput.TerminalConfiguration terminalConfiguration)
        {
            if (!Datasheet.TerminalConfigurationAffectsRange)
                return Datasheet.VoltageRanges;

            var rangesByTerminalConfiguration = new Dictionary<InstrumentFramework.AnalogInput.TerminalConfiguration, IEnumerable<double>>();
            rangesByTerminalConfiguration.Add(InstrumentFramework.AnalogInput.TerminalConfiguration.Differential, Datasheet.RangesByTerminalConfigurationDifferential);
            rangesByTerminalConfiguration.Add(InstrumentFramework.AnalogInput.TerminalConfiguration.RSE, Datasheet.RangesByTerminalConfigurationRSE);

            if (terminalConfiguration.Equals(InstrumentFramework.AnalogInput.TerminalConfiguration.Undefined))
                terminalConfiguration = TerminalConfigurationConverter.ConvertValueFromDriver(Datasheet.DefaultTerminalConfiguration);

            return rangesByTerminalConfiguration[terminalConfiguration];
        }

        /// <summary>
        /// Supplies the analog input flavour of the datasheet for the given hardware identifier.
        /// </summary>
        protected override IAnalogInputDatasheet CreateDatasheet(HardwareIdentifier identifier)
        {
            return DatasheetFactory.CreateAnalogInputDatasheet(identifier);
        }
    }
}
