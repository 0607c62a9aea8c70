/*
 * Drives a counter-output pulse train on the task that BaseDriverOperations provides.
 * ConfigurePulse either creates the channel or updates its idle state, delay, frequency and duty
 * cycle in place. It then sets the output terminal, selects continuous implicit timing, and caches
 * the values it applied under the channel name. QueryPulse reads the physical channel and terminal
 * back from the task, but takes frequency, duty cycle, delay and idle state from that cache. A
 * channel present in the task but never configured here reports the defaults of a new
 * PulseConfiguration. Duty cycle is a percentage at this interface and is divided by 100 only on
 * the way to the driver. Status calls IsTaskDone and keeps the flag local. Sample-clock timing is
 * refused because the pulse frequency sets the timing.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.CounterOutput;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal
{
    internal sealed class DriverOperations : DAQmx.Internal.BaseDriverOperations, NationalInstruments.InstrumentFramework.CounterOutput.IDriverOperations, IDriverOperations
    {
        #region fields

        /// <summary>
        /// Builds the reflection channel that gives the default terminal when
        /// TerminalSource.Preferred is chosen.
        /// </summary>
        private readonly ICounterOutputReflectionFactory reflectionFactory;

        /// <summary>
        /// Holds the last values applied by ConfigurePulse to each channel, because QueryPulse
        /// returns these rather than reading them back from the driver.
        /// </summary>
        private readonly Dictionary<string, PulseConfiguration> configurations = new Dictionary<string, PulseConfiguration>();

        #endregion fields

        #region constructors

        public DriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection, ICounterOutputReflectionFactory reflectionFactory)
            : base(deviceManager, notificationCollection)
        {
            this.reflectionFactory = reflectionFactory;
        }

        #endregion constructors

        #region properties

        private ICounterOutputReflectionFactory ReflectionFactory
        {
            get { return reflectionFactory; }
        }

        #endregion properties

        #region fields

        /// <summary>
        /// Maps IdleState.Low and IdleState.High to the driver's Level1 values. It is used both
        /// when the channel is created and when it is updated.
        /// </summary>
        public static readonly IDriverValueConverter<IdleState, Level1> IdleStateConverter = DriverValueConverterFactory.Create(new Dictionary<IdleState, Level1>()
        {
        	{ IdleState.Low, Level1.Low },
        	{ IdleState.High, Level1.High }
        });

        #endregion fields

        #region methods

        /// <summary>
        /// A channel counts as enabled only if the task already contains a channel with this name.
        /// Otherwise every output is empty, zero or IdleState.Low.
        /// </summary>
        public void QueryPulse(
            string name,
            out bool enabled,
            out string channel,
            out string terminal,
            out double frequency,
            out double dutyCycle,
            out double initialDelay,
            out IdleState idleState)
        {
            enabled = DAQmxUtility.ContainsChannel(this.Task, name);
            if (enabled == false)
            {
                channel = string.Empty;
                terminal = string.Empty;
                frequency = 0;
                dutyCycle = 0;
                initialDelay = 0;
                idleState = IdleState.Low;
                return;
            }

            this.Task.GetPhysicalChanName(name, out channel);
            // The terminal comes from the driver, while the numeric settings come from the cache,
            // so a terminal changed outside ConfigurePulse shows up here but a frequency changed
            // that way does not.
            this.Task.GetCOPulseTerm(name, out terminal);
            (this.configurations.TryGetValue(name, out PulseConfiguration configuration) ? configuration : new PulseConfiguration())
                .Query(out frequency, out dutyCycle, out initialDelay, out idleState);
        }

        /// <summary>
        /// frequency is in hertz and dutyCycle is a percentage. The cache keeps the percentage, so
        /// QueryPulse returns what was passed in, such as 25, while the driver receives 0.25.
        /// </summary>
        public void ConfigurePulse(
            string name,
            bool enabled,
            string channel,
            TerminalSource terminalSource,
            string terminal,
            double frequency,
            double dutyCycle,
            double initialDelay,
            IdleState idleState,
            IUpdateInformation updateInformation)
        {
            // A disabled pulse returns before any task call, so an existing channel and its cached
            // values stay as they were.
            if (enabled == false)
            {
                return;
            }

            BaseChannelParameters updatedValues = new BaseChannelParameters(name, enabled, channel);

            // ShouldReconfigureChannel compares the name, enabled flag and channel against
            // updateInformation. It decides between creating the channel and adjusting the
            // existing one.
            if (this.ShouldReconfigureChannel(updateInformation, updatedValues))
            {
                this.Task.CreateCOPulseChanFreq(
                    channel,
                    name,
                    FrequencyUnits2.Hertz,
                    IdleStateConverter.ConvertValueToDriver(idleState),
                    initialDelay,
                    frequency,
                    dutyCycle / 100);
            }
            else
            {
                // The channel already exists, so each pulse property is set one by one with the
                // same values and scaling as the create call.
                this.Task.SetCOPulseIdleState(name, IdleStateConverter.ConvertValueToDriver(idleState));
                this.Task.SetCOPulseFreqInitialDelay(name, initialDelay);
                this.Task.SetCOPulseFreq(name, frequency);
                this.Task.SetCOPulseDutyCyc(name, dutyCycle / 100);
            }

            if (terminalSource == TerminalSource.Preferred)
            {
                // Passing null device information lets the reflection channel resolve the terminal
                // from the channel name alone. The caller's terminal argument is replaced.
                terminal = this.ReflectionFactory.CreateChannel(this.DeviceManager, channel, null).DefaultTerminal;
            }

            this.Task.SetCOPulseTerm(name, terminal);
            // A pulse train runs continuously, so implicit timing is set with ContinuousSamples on
            // every configure.
            this.Task.CfgImplicitTiming(AcquisitionType.ContinuousSamples, 1000);
            // The entry is replaced rather than updated, so a new name gets an entry and a
            // repeated name drops its old values.
            configurations[name] = new PulseConfiguration();
            configurations[name].Update(frequency, dutyCycle, initialDelay, idleState);
        }

        public void Status()
        {
            int isDone;
            this.Task.IsTaskDone(out isDone);
        }

        /// <summary>
        /// A pulse train is timed by its own frequency (implicit timing), not by a sample clock.
        /// </summary>
        public override ITimingCapabilities CreateSampleClockTimingCapabilities()
        {
            throw new System.NotSupportedException();
        }

        public override ITimingOperations CreateSampleClockTimingOperations(double pollInterval)
        {
            throw new System.NotSupportedException();
        }

        #endregion methods
    }

    /// <summary>
    /// Holds the four pulse settings cached for one channel. A fresh instance reports zeros and
    /// default(IdleState).
    /// </summary>
    internal sealed class PulseConfiguration
    {
        #region fields

        private double frequency;
        private double dutyCycle;
        private double initialDelay;
        private IdleState idleState;

        #endregion fields

        #region methods

        public void Update(double frequency, double dutyCycle, double initialDelay, IdleState idleState)
        {
            this.frequency = frequency;
            this.dutyCycle = dutyCycle;
            this.initialDelay = initialDelay;
            this.idleState = idleState;
        }

        public void Query(out double frequency, out double dutyCycle, out double initialDelay, out IdleState idleState)
        {
            frequency = this.frequency;
            dutyCycle = this.dutyCycle;
            initialDelay = this.initialDelay;
            idleState = this.idleState;
        }

        #endregion methods
    }
}
