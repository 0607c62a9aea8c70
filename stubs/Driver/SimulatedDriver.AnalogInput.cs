// Stand-in for the DAQ driver (native library) and its devices: a simulated driver over the devices in stubs/SimulatedDevices.json.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.DAQmx.Simulated
{
    /// <summary>
    /// The simulated driver: analog-input ranges derived from other properties, bridge calibration.
    /// </summary>
    public static partial class SimulatedDriver
    {
        private static readonly string[] BridgeMeasurements = { "StrainGage", "ForceBridge", "PressureBridge", "TorqueBridge" };

        /// <summary>
        /// A microphone channel measures up to the peak pressure of its maximum sound pressure
        /// level (dB re 20 µPa RMS); other channels have no such limit (null).
        /// </summary>
        private static double? SoundPressurePeak(Channel ch)
        {
            return ch.Props.TryGetValue("AISoundPressureMaxSoundPressureLvl", out object level)
                ? Math.Sqrt(2) * 20e-6 * Math.Pow(10, Convert.ToDouble(level, CultureInfo.InvariantCulture) / 20)
                : (double?)null;
        }

        /// <summary>
        /// Calibrates bridge channels. The simulated bridges are ideal: at rest they are balanced,
        /// so offset nulling (no shunt resistance) measures an initial voltage of 0, and a shunt
        /// gives exactly the expected change, so the gain adjustment is 1.
        /// </summary>
        public static int PerformBridgeCalibration(nuint handle, string channel, double? shuntResistance)
        {
            lock (Sync)
            {
                int status = Resolve(handle, channel, out SimTask task, out List<Channel> channels);
                if (status != 0)
                {
                    return status;
                }

                Channel other = channels.FirstOrDefault(c => !c.Props.TryGetValue("AIMeasType", out object type) || !BridgeMeasurements.Contains(type.ToString()));
                if (other != null || shuntResistance <= 0)
                {
                    return Fail(DriverStatus.PropertyNotApplicable, channel: other?.Name ?? channel, property: shuntResistance == null ? "AIBridgeInitialVoltage" : "AIBridgeShuntCalGainAdjust");
                }

                channels.ForEach(c => c.Props[shuntResistance == null ? "AIBridgeInitialVoltage" : "AIBridgeShuntCalGainAdjust"] = shuntResistance == null ? 0.0 : 1.0);
                return 0;
            }
        }
    }
}
