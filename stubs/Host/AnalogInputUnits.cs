// Stand-in for the measurement host program's unit conversion (NationalInstruments.InstrumentFramework) and
// the keyed display information of the analog-input sensor kinds.
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.AnalogInput;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>
    /// Converts a value between two units of one quantity; units of another quantity are an error.
    /// </summary>
    public static class UnitConverterUtility
    {
        private static readonly Dictionary<Units, double> Acceleration = new Dictionary<Units, double> { { Units.MetersPerSecondSquared, 1.0 }, { Units.G, 9.80665 }, { Units.InchesPerSecondSquared, 0.0254 } };
        private static readonly Dictionary<Units, double> Charge = new Dictionary<Units, double> { { Units.Coulombs, 1.0 }, { Units.Picocoulombs, 1e-12 } };
        private static readonly Dictionary<Units, double> Distance = new Dictionary<Units, double> { { Units.Meters, 1.0 }, { Units.Inches, 0.0254 }, { Units.Feet, 0.3048 } };
        private static readonly Dictionary<Units, double> Force = new Dictionary<Units, double> { { Units.Newtons, 1.0 }, { Units.Pounds, 4.4482216152605 }, { Units.KilogramsForce, 9.80665 } };
        private static readonly Dictionary<Units, double> Pressure = new Dictionary<Units, double> { { Units.Pascals, 1.0 }, { Units.PoundsPerSquareInch, 6894.757293168 }, { Units.Bar, 100000.0 } };
        private static readonly Dictionary<Units, double> Velocity = new Dictionary<Units, double> { { Units.MetersPerSecond, 1.0 }, { Units.InchesPerSecond, 0.0254 }, { Units.MillimetersPerSecond, 0.001 } };

        public static double ConvertAccelerationUnits(Units fromUnits, Units toUnits, double value) => Convert(Acceleration, fromUnits, toUnits, value);

        public static double ConvertChargeUnits(Units fromUnits, Units toUnits, double value) => Convert(Charge, fromUnits, toUnits, value);

        public static double ConvertDistanceUnits(Units fromUnits, Units toUnits, double value) => Convert(Distance, fromUnits, toUnits, value);

        public static double ConvertForceUnits(Units fromUnits, Units toUnits, double value) => Convert(Force, fromUnits, toUnits, value);

        public static double ConvertPressureUnits(Units fromUnits, Units toUnits, double value) => Convert(Pressure, fromUnits, toUnits, value);

        public static double ConvertVelocityUnits(Units fromUnits, Units toUnits, double value) => Convert(Velocity, fromUnits, toUnits, value);

        /// <summary>
        /// Converts through kelvins.
        /// </summary>
        public static double ConvertTemperatureUnits(Units fromUnits, Units toUnits, double value)
        {
            return FromKelvins(toUnits, ToKelvins(fromUnits, value));
        }

        private static double ToKelvins(Units units, double value)
        {
            switch (units)
            {
                case Units.Kelvins: return value;
                case Units.DegreesC: return value + 273.15;
                case Units.DegreesF: return ((value - 32.0) * 5.0 / 9.0) + 273.15;
                case Units.DegreesR: return value * 5.0 / 9.0;
                default: throw new ArgumentException($"{units} is not a temperature unit");
            }
        }

        private static double FromKelvins(Units units, double kelvins)
        {
            switch (units)
            {
                case Units.Kelvins: return kelvins;
                case Units.DegreesC: return kelvins - 273.15;
                case Units.DegreesF: return ((kelvins - 273.15) * 9.0 / 5.0) + 32.0;
                case Units.DegreesR: return kelvins * 9.0 / 5.0;
                default: throw new ArgumentException($"{units} is not a temperature unit");
            }
        }

        private static double Convert(Dictionary<Units, double> factors, Units fromUnits, Units toUnits, double value)
        {
            if (!factors.TryGetValue(fromUnits, out double from) || !factors.TryGetValue(toUnits, out double to))
            {
                throw new ArgumentException($"Cannot convert {fromUnits} to {toUnits}");
            }

            return value * from / to;
        }
    }

    /// <summary>
    /// The display information of an instrument's function, keyed by its name.
    /// </summary>
    public static partial class UIInformationProvider
    {
        public static IKeyedEnumValueInformation GetSupportedUIInformation(SensorType sensorType)
        {
            return new KeyedEnumValueInformation(sensorType.ToString());
        }
    }
}
