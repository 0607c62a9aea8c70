// Stand-in for the measurement host program's units, ranges and value conversion (NationalInstruments.InstrumentFramework).
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework
{
    /// <summary>
    /// Spellings met in the plug-in for one unit share a value.
    /// </summary>
    public enum Units
    {
        None = 0,
        Unknown,
        Volts,
        Amperes,
        Amps = Amperes,
        Ampere = Amperes,
        Ohms,
        FromCustomScale,
        Custom = FromCustomScale,
        DegreesC,
        C = DegreesC,
        DegreesF,
        DegreesR,
        Kelvins,
        Coulombs,
        Picocoulombs,
        G,
        MetersPerSecondSquared,
        InchesPerSecondSquared,
        Meters,
        Inches,
        Feet,
        Degrees,
        Radians,
        Ticks,
        Cycles,
        Events,
        Seconds,
        Hertz,
        Percent,
        MetersPerSecond,
        MetersPerSeconds = MetersPerSecond,
        InchesPerSecond,
        InchesPerSeconds = InchesPerSecond,
        MillimetersPerSecond,
        RadiansPerSecond,
        RadiansPerSeconds = RadiansPerSecond,
        DegreesPerSeconds,
        Rpm,
        RPM = Rpm,
        Newtons,
        Pounds,
        KilogramsForce,
        NewtonMeters,
        InchesOunces,
        InchesPounds,
        FootPounds,
        Pascals,
        PoundsPerSquareInch,
        Bar,
        MicroStrain,
        MillivoltsPerMicron,
        MillivoltsPerMil,
        MillivoltsPerMillimeter,
        MillivoltsPerPascal
    }

    public interface IUnits
    {
        Units Units { get; }
    }

    public static class UnitsFactory
    {
        public static IUnits CreateMetricUnits(this Units units)
        {
            return new UnitsValue(units);
        }

        public static IUnits CreateIntegerUnits(Units units)
        {
            return new UnitsValue(units);
        }

        private sealed class UnitsValue : IUnits
        {
            public UnitsValue(Units units)
            {
                Units = units;
            }

            public Units Units { get; }
        }
    }

    public interface IRange
    {
        double Minimum { get; }

        double Maximum { get; }

        IUnits Units { get; }
    }

    public static class RangeFactory
    {
        public static IRange CreateDoubleRange(double minimum, double maximum, IUnits units)
        {
            return new Range(minimum, maximum, units);
        }

        /// <summary>
        /// The name is the host's label of the range; a range is the same without it.
        /// </summary>
        public static IRange CreateDoubleRange(double minimum, double maximum, IUnits units, string name)
        {
            return new Range(minimum, maximum, units);
        }

        /// <summary>
        /// A range the driver may narrow to what the device measures best.
        /// </summary>
        public static IRange CreateAutoRange(double minimum, double maximum, IUnits units)
        {
            return new Range(minimum, maximum, units);
        }

        private sealed class Range : IRange
        {
            public Range(double minimum, double maximum, IUnits units)
            {
                Minimum = minimum;
                Maximum = maximum;
                Units = units;
            }

            public double Minimum { get; }

            public double Maximum { get; }

            public IUnits Units { get; }
        }
    }

    public delegate double UnitConverterDelegate(Units fromUnits, Units toUnits, double value);

    public interface IDriverValueConverter<THost, TDriver>
    {
        TDriver ConvertValueToDriver(THost value);

        THost ConvertValueFromDriver(TDriver value);

        IEnumerable<THost> ConvertAndFilterValuesFromDriver(IEnumerable<TDriver> values);

        bool ContainsDriverValue(TDriver value);
    }

    /// <summary>
    /// Converts both ways through one table of host value to driver value; the first host value
    /// listed for a driver value wins on the way back.
    /// </summary>
    public static class DriverValueConverterFactory
    {
        public static IDriverValueConverter<THost, TDriver> Create<THost, TDriver>(IDictionary<THost, TDriver> table)
        {
            return new TableConverter<THost, TDriver>(table);
        }

        private sealed class TableConverter<THost, TDriver> : IDriverValueConverter<THost, TDriver>
        {
            private readonly IDictionary<THost, TDriver> table;

            public TableConverter(IDictionary<THost, TDriver> table)
            {
                this.table = table;
            }

            public TDriver ConvertValueToDriver(THost value)
            {
                if (!table.TryGetValue(value, out var driverValue))
                {
                    throw new ArgumentException($"No driver value for {value}");
                }

                return driverValue;
            }

            public THost ConvertValueFromDriver(TDriver value)
            {
                foreach (var pair in table)
                {
                    if (EqualityComparer<TDriver>.Default.Equals(pair.Value, value))
                    {
                        return pair.Key;
                    }
                }

                throw new ArgumentException($"No host value for {value}");
            }

            public IEnumerable<THost> ConvertAndFilterValuesFromDriver(IEnumerable<TDriver> values)
            {
                return values.Where(ContainsDriverValue).Select(ConvertValueFromDriver).ToList();
            }

            public bool ContainsDriverValue(TDriver value)
            {
                return table.Values.Contains(value);
            }
        }
    }
}
