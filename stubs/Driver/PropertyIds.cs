// Stand-in for the DAQ driver (native library) and its devices: a simulated driver over the devices in stubs/SimulatedDevices.json.
using System;
using System.Collections.Generic;

namespace NationalInstruments.DAQmx.Simulated
{
    /// <summary>
    /// Numeric property identifiers of the simulated driver (used in raw error details and in saved tasks).
    /// </summary>
    public static class PropertyIds
    {
        private static readonly Dictionary<string, int> Ids = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
        {
            { "AOMax", 4486 },
            { "AOMin", 4487 },
            { "CIMeasType", 6304 },
            { "AIMin", 5000 },
            { "AIMax", 5001 },
            { "AIMeasType", 5002 },
            { "AITermCfg", 5003 },
            { "AIVoltageUnits", 5004 },
            { "AICustomScaleName", 5005 },
            { "AIStrainGageGageFactor", 5006 },
            { "AIBridgeNomResistance", 5007 },
            { "AIBridgeShuntCalGainAdjust", 5008 },
            { "AIExcitVal", 5009 },
            { "AIExcitSrc", 5010 },
            { "AIRTDR0", 5011 },
            { "AIRTDA", 5012 },
            { "AIRTDB", 5013 },
            { "AIRTDC", 5014 },
            { "AIAccelSensitivity", 5015 },
            { "AIMicrophoneSensitivity", 5016 },
            { "AIForceIEPESensorSensitivity", 5017 },
            { "AIVelocityIEPESensorSensitivity", 5018 },
            { "AOOutputType", 5019 },
            { "COPulseFreq", 5020 },
            { "COPulseDutyCyc", 5021 },
            { "COPulseTerm", 5022 },
            { "CIMin", 5023 },
            { "CIMax", 5024 },
            { "SampClkRate", 5025 },
            { "SampTimingType", 5026 },
        };

        /// <summary>Ids given to the other property names that an error names, from 7000 up.</summary>
        private static readonly Dictionary<string, int> OtherIds = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

        /// <summary>The id of a property name: its own, or the one given to it when an error first named it.</summary>
        public static int IdOf(string name)
        {
            if (!TryGetId(name, out int id) && !OtherIds.TryGetValue(name, out id))
            {
                id = 7000 + OtherIds.Count;
                OtherIds[name] = id;
            }

            return id;
        }

        /// <summary>Looks up the id of a property name (case-insensitive).</summary>
        public static bool TryGetId(string name, out int id)
        {
            id = 0;
            return name != null && Ids.TryGetValue(name, out id);
        }
    }

    /// <summary>
    /// Numeric kinds of the usage items in the extended error information.
    /// </summary>
    public static class UsageType
    {
        public const int AttributeIdentifier = 1;
        public const int ChannelName = 2;
        public const int Property = 3;
        public const int ScaleName = 4;
        public const int PhysicalChannel = 5;
        public const int Device = 6;
        public const int TaskName = 7;
    }
}
