/*
 * Describes one digital-input source. The slot number comes from a reflection device built from
 * the source string and a copy of the device information kept in the constructor. It offers no UI
 * enum choices, so SupportedUIInformation is always empty.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System.Linq;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.DigitalInput;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Input.Internal
{
    internal sealed class SourceCapabilities : BaseSourceCapabilities
    {
        #region fields

        private readonly IDAQmxDeviceInformation deviceInfo;
        private readonly IDigitalInputReflectionFactory reflectionFactory;

        #endregion fields

        #region constructors

        public SourceCapabilities(IDeviceManager deviceManager, string source, IDigitalInputReflectionFactory reflectionFactory, IDAQmxDeviceInformation deviceInfo)
            : base(deviceManager, source, deviceInfo)
        {
            // This copy of the device information is what SlotNumber passes to the factory.
            this.deviceInfo = deviceInfo;
            this.reflectionFactory = reflectionFactory;
        }

        #endregion constructors

        #region properties

        private IDigitalInputReflectionFactory ReflectionFactory
        {
            get { return reflectionFactory; }
        }

        public override uint SlotNumber
        {
            // Source, not a device name, is passed to CreateDevice, so the slot comes from
            // whatever device the source string resolves to.
            get { return ReflectionFactory.CreateDevice(DeviceManager, Source, deviceInfo).SlotNumber; }
        }

        public sealed override IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation
        {
            get { return Enumerable.Empty<IKeyedEnumValueInformation>(); }
        }

        #endregion properties
    }
}
