using NationalInstruments.InstrumentFramework.AnalogOutput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Timing;

using System;
using System.Collections.Generic;
using System.Linq;

using BusType = NationalInstruments.InstrumentFramework.DAQmx.Plugin.BusType;
using AnalogOutputComponentDevice = NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput.IAnalogOutputDevice;
using TimingType = NationalInstruments.InstrumentFramework.Timing.TimingType;
using AnalogOutputReflection = NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogOutput;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogOutput.Internal
{
    /// <summary>
    /// This class keeps track of which output types the device and its
    /// channels support.
    /// 
    /// Note that all methods are safe for use by multiple threads.
    /// </summary>
    internal sealed class DeviceCapabilities : BaseDeviceCapabilities, NationalInstruments.InstrumentFramework.AnalogOutput.IDeviceCapabilities
    { 
        /// <summary>
        /// Output-type source lists are cached per key, and every access to the cache is guarded by
        /// dictionaryLock.
        /// </summary>
        private readonly AnalogOutputReflection.IAnalogOutputReflectionFactory reflectionFactory;
        private readonly Dictionary<string, IEnumerable<string>> outputTypeSourcesCache = new Dictionary<string, IEnumerable<string>>();
        private readonly object dictionaryLock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceCapabilities" /> class.
        /// </summary>
        /// <param name="deviceManager">The device manager.</param>
        /// <param name="deviceCreationInformation">Information about this instance of the device session.</param>
        /// <param name="reflectionFactory">The Reflection Factory to use when creating AnalogOutput classes.</param>
        public DeviceCapabilities(
            IDeviceManager deviceManager, 
            IDeviceCreationInformation deviceCreationInformation,
            AnalogOutputReflection.IAnalogOutputReflectionFactory reflectionFactory,
            IDAQmxDatasheetFactory datasheetFactory = null)
            : base(deviceManager, deviceCreationInformation, datasheetFactory)
        {
            this.reflectionFactory = reflectionFactory;
            AnalogOutputComponentDevice device = ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation);
            // The supported output types are captured once, when the object is built.
            SupportedOutputTypes = device.SupportedOutputTypes;
        }
        #region Constant Properties

        /// <summary>
        /// Gets the output types supported by this device.
        /// </summary>
        public IEnumerable<OutputType> SupportedOutputTypes { get; private set; }

        /// <summary>
        /// Gets the default TimingType supported by this device.
        /// </summary>
        public TimingType DefaultSampleTimingType
        {
            // Single is always the default timing type.
            get { return TimingType.Single; }
        }

        private AnalogOutputReflection.IAnalogOutputReflectionFactory ReflectionFactory
        {
            get { return reflectionFactory; }
        }

        #endregion

        /// <summary>
        /// Queries channel metadata for the given source.
        /// </summary>
        /// <param name="source">The device channel.</param>
        /// <returns>The CapabilitiesForSource. For this method, source should be a device and channel string.</returns>
        public override ISourceCapabilities CapabilitiesForSource(string source)
        {
            // A fresh SourceCapabilities object is returned on each call.
            return new SourceCapabilities(DeviceManager, source, ReflectionFactory, DAQmxDeviceInformation);
        }       

        /// <summary>
        /// Queries the device for sources supporting the specified output type.
        /// </summary>
        /// <param name="outputType">The OutputType.</param>
        /// <returns>The collection of source strings.</returns>
        public IEnumerable<string> SourcesForOutputType(OutputType outputType)
        {
            var results = new List<string>();

            // An unsupported output type returns a new empty list and never touches the cache.
            if (!SupportedOutputTypes.Contains(outputType))
            {
                return results; // return an empty list because it is not supported
            }

            // The lock is held while devices are reflected, so concurrent callers wait instead of
            // filling the cache twice.
            lock (dictionaryLock)
            {
                // The key joins the device name, product identifier and output type, so a
                // different product under the same name gets its own entry.
                outputTypeSourcesCache.TryGetValue(GetKeyForOutputType(outputType), out IEnumerable<string> output);
                if (output != null)
                {
                    return output;
                }

                foreach (string currentDevice in Sources)
                {
                    if (ReflectionFactory.CreateDevice(DeviceManager, currentDevice, DAQmxDeviceInformation)
                            .SupportedOutputTypes.Any(supportedOutputType =>
                                supportedOutputType == outputType))
                    {
                        results.Add(currentDevice);
                    }
                }

                // Add is safe from duplicate keys here because the lock is held and the lookup
                // just missed.
                outputTypeSourcesCache.Add(GetKeyForOutputType(outputType), results);
            }

            return results;
        }

        /// <summary>
        /// Queries the supported timing types from the device specified by the <paramref name="channels"/>.
        /// </summary>                
        /// <param name="channels">Channels.</param>
        /// <returns>The collection of supported timing types.</returns>
        public IEnumerable<TimingType> SupportedTimingTypes(IEnumerable<IChannel> channels)
        {
            // Starts from OnDemand and SampleClock and narrows the set with each channel's timing
            // types. With no channels, both types are returned.
            IEnumerable<TimingType> supportedTimingTypes = new List<TimingType> { TimingType.OnDemand, TimingType.SampleClock };
            // The cast assumes CapabilitiesForSource returns this assembly's SourceCapabilities,
            // which the override above always does.
            foreach (SourceCapabilities capabilitiesForDevice in
                from channel in channels select (SourceCapabilities)CapabilitiesForSource(channel.Source.CurrentValue))
            {
                // Intersect is deferred, so each source's timing types are evaluated only when the
                // result is enumerated.
                supportedTimingTypes = supportedTimingTypes.Intersect(capabilitiesForDevice.TimingTypes);
            }

            return supportedTimingTypes;
        }

        /// <summary>
        /// Queries the UI update interval from the device.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <returns>250.</returns>
        public double GetPollInterval(string source)
        {
            // The UI poll interval is fixed at 250 for every source.
            return 250;
        }

        /// <summary>
        /// Gets the set of channel names for a device.
        /// </summary>
        /// <returns>A collection containing all the sources.</returns>
        protected override IEnumerable<string> GetSources()
        {
            var result = new List<string>();
            AnalogOutputComponentDevice device = ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation);
            foreach (string physicalChannel in device.PhysicalChannels)
            {
                // Only physical channels that support voltage or current output count as sources.
                if (ReflectionFactory.CreateDevice(DeviceManager, physicalChannel, DAQmxDeviceInformation)
                    .SupportedOutputTypes.ToList().Any(
                        outputType =>
                        outputType.Equals(OutputType.Voltage) ||
                        outputType.Equals(OutputType.Current)))
                {
                    result.Add(physicalChannel);
                }
            }

            return result;
        }

        /// <summary>
        /// Clears the cached sources for each output type.
        /// </summary>
        protected override void UpdateDeviceCapabilities()
        {
            lock (dictionaryLock)
            {
                // Clearing the cache makes the next SourcesForOutputType call reflect the devices
                // again.
                outputTypeSourcesCache.Clear();
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the DAQmx device is a bank device.
        /// </summary>
        /// <returns>A value indicating whether or not the DAQmx device is a bank device.</returns>
        protected override bool IsBankDevice()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).IsBankDevice;
        }

        protected override string GetProductNameFromDatasheets()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).ProductName;
        }

        protected override BusType GetBusTypeFromDatasheets()
        {
            return ReflectionFactory.CreateDevice(DeviceManager, DeviceName, DAQmxDeviceInformation).BusType;
        }

        private string GetKeyForOutputType(OutputType outputType)
        {
            // For example, a device name, product identifier and Voltage are joined into a single
            // string.
            return string.Concat(DeviceName, ProductIdentifier, outputType);
        }
    }
}
