/*
 * Describes a counter-capable device. Its sources are the device's counters whose names contain
 * "ctr", and each source maps to the terminals it can route to. UpdateDeviceCapabilities refreshes
 * the counter list, the maximum counter size and timebase, and the terminal map, so the terminal
 * methods depend on it having run for the given source. Maximum size and timebase are first
 * queried on the device itself and, if that fails, on its chassis.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal;
using Device = NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterInput.Internal.Device;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    internal abstract class CounterDeviceCapabilities : BaseDeviceCapabilities
    {
        /// <summary>
        /// Cached counter names. Counters fetches them lazily on first read, and both refresh paths
        /// overwrite them.
        /// </summary>
        private IEnumerable<string> counters;
        private IDictionary<string, IEnumerable<string>> terminalsForSource;

        protected uint MaximumCounterSize { get; private set; }
        protected double MaximumTimebase { get; private set; }
        protected IEnumerable<string> Counters => counters ?? (counters = GetCounters());

        protected CounterDeviceCapabilities(IDeviceManager deviceManager,
            IDeviceCreationInformation deviceCreationInformation,
            IDAQmxDatasheetFactory datasheetFactory)
            : base(deviceManager, deviceCreationInformation, datasheetFactory)
        {
        }

        protected abstract uint GetMaximumCounterSizeForDevice(string deviceName);

        protected abstract double GetMaximumTimebaseForDevice(string deviceName);
        protected abstract IEnumerable<string> GetCounters();
        protected abstract IEnumerable<string> GetTerminals(string source);

        /// <summary>
        /// Gets the terminals compatible with the source for route reconfiguration.
        /// </summary>
        /// <param name="source">The source</param>
        /// <param name="currentTerminal">The current terminal, which should be omitted from the results.</param>
        /// <returns>The compatible terminals</returns>
        public IEnumerable<string> CompatibleTerminalsForSource(string source, string currentTerminal)
        {
            // Copies the cached list so that removing the current terminal leaves the cache
            // intact. An unknown source throws KeyNotFoundException, and a currentTerminal that is
            // absent removes nothing.
            var terminals = new List<string>(terminalsForSource[source]);
            terminals.Remove(currentTerminal);
            return terminals;
        }

        public IReadOnlyDictionary<string, string> TerminalsForSource(string source)
        {
            var descriptionDictionary = new Dictionary<string, string>();
            foreach (var terminal in terminalsForSource[source])
            {
                // Drops the leading device segment for display. "/Dev1/PFI0" becomes "Dev1/PFI0",
                // splits into two parts and yields "PFI0", while a single-part name is kept whole.
                var terminalComponents = terminal.Trim('/').Split('/').ToList();
                if (terminalComponents.Count > 1)
                {
                    terminalComponents.RemoveAt(0);
                }

                var description = string.Join("/", terminalComponents);
                // If one source lists the same terminal twice, Add throws ArgumentException.
                descriptionDictionary.Add(terminal, description);
            }

            return descriptionDictionary;
        }

        public override bool SupportsMultipleChannels(string source)
        {
            Device device;

            // A DaqException while building the device description is read as no multi-counter
            // support rather than passed on.
            try
            {
                device = new Device(DeviceManager, source, DAQmxDeviceInformation);
            }
            catch (DaqException)
            {
                return false;
            }
            return device.SupportsMultipleCounters;
        }
        protected override IEnumerable<string> GetSources()
        {
            counters = GetCounters();
            return Counters.Where(counter => counter.Contains("ctr")).ToArray();
        }

        protected override void UpdateDeviceCapabilities()
        {
            counters = GetCounters();
            // With no sources the maxima are not queried and keep their earlier values.
            if (Sources.Any())
            {
                MaximumCounterSize = GetMaximumCounterSize();
                MaximumTimebase = GetMaximumTimebase();
            }

            terminalsForSource = Sources.ToDictionary(source => source, source => GetTerminals(source));
        }

        private uint GetMaximumCounterSize()
        {
            try
            {
                return GetMaximumCounterSizeForDevice(DeviceName);
            }
            catch (DaqException)
            {
                // Only a DaqException gets the chassis fallback. With no chassis the original
                // exception is rethrown, and a failing chassis query propagates.
                if (DAQmxUtility.TryGetChassisForDevice(DeviceName, out string chassisName, DaqException.NullLogger))
                {
                    return GetMaximumCounterSizeForDevice(chassisName);
                }

                throw;
            }
        }

        private double GetMaximumTimebase()
        {
            try
            {
                return GetMaximumTimebaseForDevice(DeviceName);
            }
            catch // Not all devices/chassis support getting the maximum timebase, so a failed query must not fail the device.
            {
                if (DAQmxUtility.TryGetChassisForDevice(DeviceName, out string chassisName, DaqException.NullLogger))
                {
                    return GetMaximumTimebaseForDevice(chassisName);
                }

                // NaN marks an unknown timebase when neither the device nor a chassis can answer.
                // A chassis query that throws still propagates.
                return double.NaN;
            }
        }
    }
}
