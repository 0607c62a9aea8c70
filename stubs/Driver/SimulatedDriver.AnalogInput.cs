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
        /// Calibrates bridge channels. A simulated bridge has four arms of the channel's nominal
        /// resistance R, excited with the channel's excitation voltage; the channel's lead-wire
        /// resistance (strain gages) lies in series with the active arm. Offset nulling (no shunt
        /// resistance) measures the bridge output at rest. Shunt calibration puts the shunt across
        /// the active arm's resistor, behind its leads, and divides the change expected of a bridge
        /// of bridgeResistance (else R) without leads by the change measured: the gain adjustment.
        /// </summary>
        public static int PerformBridgeCalibration(nuint handle, string channel, double? shuntResistance, double? bridgeResistance)
        {
            lock (Sync)
            {
                int status = Resolve(handle, channel, out SimTask task, out List<Channel> channels);
                if (status != DriverStatus.Success)
                {
                    return status;
                }

                Channel other = channels.FirstOrDefault(c => !c.Props.TryGetValue("AIMeasType", out object type) || !BridgeMeasurements.Contains(type.ToString()));
                if (other != null || shuntResistance <= 0)
                {
                    return Fail(DriverStatus.PropertyNotApplicable, channel: other?.Name ?? channel, property: shuntResistance == null ? "AIBridgeInitialVoltage" : "AIBridgeShuntCalGainAdjust");
                }

                foreach (Channel c in channels)
                {
                    double r = ChannelDouble(c, "AIBridgeNomResistance"), leads = ChannelDouble(c, "AILeadWireResistance");
                    if (shuntResistance == null)
                    {
                        c.Props["AIBridgeInitialVoltage"] = ChannelDouble(c, "AIExcitVal") * BridgeOutput(r + leads, r);
                    }
                    else
                    {
                        double rs = shuntResistance.Value, rb = bridgeResistance ?? r;
                        double expected = BridgeOutput(rb * rs / (rb + rs), rb);
                        double measured = BridgeOutput(leads + (r * rs / (r + rs)), r) - BridgeOutput(r + leads, r);
                        c.Props["AIBridgeShuntCalGainAdjust"] = expected / measured;
                    }
                }

                return DriverStatus.Success;
            }
        }

        /// <summary>
        /// The output of a bridge per volt of excitation when one arm is arm and the other three are r.
        /// </summary>
        private static double BridgeOutput(double arm, double r)
        {
            return (arm / (arm + r)) - 0.5;
        }
    }
}
