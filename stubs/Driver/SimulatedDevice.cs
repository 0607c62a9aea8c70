// Stand-in for the DAQ driver (native library) and its devices: a simulated driver over the devices in stubs/SimulatedDevices.json.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace NationalInstruments.DAQmx.Simulated
{
    /// <summary>
    /// One simulated device as described in SimulatedDevices.json.
    /// </summary>
    internal sealed class SimulatedDevice
    {
        public string Name { get; set; }
        public string ProductType { get; set; }
        public uint ProductNumber { get; set; }
        public uint SerialNumber { get; set; }
        public string BusType { get; set; }
        public bool IsSimulated { get; set; }
        public string ProductCategory { get; set; }
        public string CompactDaqChassis { get; set; }
        public uint CompactDaqSlot { get; set; }
        public uint PxiChassis { get; set; }
        public uint PxiSlot { get; set; }
        public List<string> Ai { get; set; }
        public List<string> Ao { get; set; }
        public List<string> Di { get; set; }
        public List<string> Do { get; set; }
        public List<string> Ci { get; set; }
        public List<string> Co { get; set; }
        public double AiMin { get; set; }
        public double AiMax { get; set; }
        public double AoMin { get; set; }
        public double AoMax { get; set; }
        public double MaxTimebase { get; set; }
        public double MaxSampleRate { get; set; }

        /// <summary>Defaults of the analog-input properties only this device has (its filter, ADC timing, chop and fault features).</summary>
        public Dictionary<string, object> AiDefaults { get; set; }

        /// <summary>The physical channels (without device prefix) of a kind: AI, AO, DI, DO, CI or CO.</summary>
        public List<string> ChannelsOfKind(string kind)
        {
            List<string> list;
            switch (kind)
            {
                case "AI": list = Ai; break;
                case "AO": list = Ao; break;
                case "DI": list = Di; break;
                case "DO": list = Do; break;
                case "CI": list = Ci; break;
                case "CO": list = Co; break;
                default: list = null; break;
            }

            return list ?? new List<string>();
        }

        /// <summary>Loads the devices file next to the Stubs assembly (empty list when missing).</summary>
        public static List<SimulatedDevice> Load()
        {
            string directory = Path.GetDirectoryName(typeof(SimulatedDriver).Assembly.Location) ?? string.Empty;
            string path = Path.Combine(directory, "SimulatedDevices.json");
            if (!File.Exists(path))
            {
                return new List<SimulatedDevice>();
            }

            DeviceFile file = JsonConvert.DeserializeObject<DeviceFile>(File.ReadAllText(path));
            return file?.Devices ?? new List<SimulatedDevice>();
        }

        private sealed class DeviceFile
        {
            public List<SimulatedDevice> Devices { get; set; }
        }
    }
}
