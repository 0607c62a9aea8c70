/*
 * Describes one digital-output source. The slot number comes from a reflection device built from
 * the source string and the base class's device information. It offers no UI enum choices, so
 * SupportedUIInformation is always empty.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System.Linq;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalOutput;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Output.Internal
{
    internal sealed class SourceCapabilities : BaseSourceCapabilities
    {
        #region fields

        private readonly IDigitalOutputReflectionFactory reflectionFactory;

        #endregion fields

        #region constructors

        public SourceCapabilities(IDeviceManager deviceManager, string source, IDigitalOutputReflectionFactory reflectionFactory, IDAQmxDeviceInformation deviceInfo)
            : base(deviceManager, source, deviceInfo)
        {
            this.reflectionFactory = reflectionFactory;
        }

        #endregion constructors

        #region properties

        private IDigitalOutputReflectionFactory ReflectionFactory
        {
            get { return reflectionFactory; }
        }

        public override uint SlotNumber
        {
            // Source is passed where a device name is expected, so the slot belongs to the device
            // the source string names. A new reflection device is built on each read.
            get { return ReflectionFactory.CreateDevice(DeviceManager, Source, DAQmxDeviceInformation).SlotNumber; }
        }

        public sealed override IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation
        {
            get { return Enumerable.Empty<IKeyedEnumValueInformation>(); }
        }

        #endregion properties
    }
}
