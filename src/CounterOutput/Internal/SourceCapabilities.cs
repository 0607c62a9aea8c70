/*
 * Describes one counter-output source. The slot number is read from a PfiLine built for the source
 * on each access. No UI enum choices are offered, so the list is always empty.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System.Linq;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.CounterOutput.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterOutput.Internal
{
    internal sealed class SourceCapabilities : BaseSourceCapabilities
    {
        #region constructors

        public SourceCapabilities(IDeviceManager deviceManager, string source, IDAQmxDeviceInformation deviceInfo)
            : base(deviceManager, source, deviceInfo)
        {
        }

        #endregion constructors

        #region properties

        public override uint SlotNumber
        {
            get
            {
                // A new PfiLine is created on each read of SlotNumber; nothing is cached.
                PfiLine pfi = new PfiLine(DeviceManager, Source, DAQmxDeviceInformation);
                return pfi.SlotNumber;
            }
        }

        public sealed override IEnumerable<IKeyedEnumValueInformation> SupportedUIInformation
        {
            get { return Enumerable.Empty<IKeyedEnumValueInformation>(); }
        }

        #endregion properties
    }
}
