using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.InstrumentFramework.AnalogInput;
using BridgeConfig = NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration;
using NationalInstruments.InstrumentFramework.Timing;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    internal sealed partial class DriverOperations : DAQmx.Internal.BaseDriverOperations, NationalInstruments.InstrumentFramework.AnalogInput.IDriverOperations, NationalInstruments.InstrumentFramework.Timing.IDriverOperations
    {
        #region Driver value converters

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.SensorType"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.AIMeasurementType"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.SensorType, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType> SensorTypeConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.SensorType,
                                                NationalInstruments.DAQmx.Api.Internal.AIMeasurementType>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.SensorType, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType>
            {
                { SensorType.AccelerationCharge, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.AccelerationCharge },
                { SensorType.AccelerationFourWireDCVoltage, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.AccelerationFourWireDCVoltage },
                { SensorType.Accelerometer, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Accelerometer },
                { SensorType.ForceBridge, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.ForceBridge },
                { SensorType.PressureBridge, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.PressureBridge },
                { SensorType.StrainGage, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.StrainGage },
                { SensorType.TorqueBridge, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.TorqueBridge },
                { SensorType.Charge, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Charge },
                { SensorType.Current, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Current },
                { SensorType.VoltageCustomWithExcitation, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.VoltageCustomWithExcitation },
                { SensorType.ForceIepeSensor, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.ForceIepeSensor },
                { SensorType.EDDYCurrentProximityProbe, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.EddyCurrentProximityProbe },
                { SensorType.LVDT, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Lvdt },
                { SensorType.Microphone, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Microphone },
                { SensorType.Resistance, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Resistance },
                { SensorType.RTD, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Rtd },
                { SensorType.RVDT, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Rvdt },
                { SensorType.Thermistor, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Thermistor },
                { SensorType.Thermocouple, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Thermocouple },
                { SensorType.VelocityIEPESensor, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.VelocityIepeSensor },
                { SensorType.Voltage, NationalInstruments.DAQmx.Api.Internal.AIMeasurementType.Voltage },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Internal.ADCTimingMode"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ADCTimingMode"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Internal.ADCTimingMode, NationalInstruments.DAQmx.Api.Internal.ADCTimingMode> ADCTimingModeConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Internal.ADCTimingMode,
                                                NationalInstruments.DAQmx.Api.Internal.ADCTimingMode>(
            new Dictionary<NationalInstruments.DAQmx.Internal.ADCTimingMode, NationalInstruments.DAQmx.Api.Internal.ADCTimingMode>
            {
                { NationalInstruments.DAQmx.Internal.ADCTimingMode.Automatic, NationalInstruments.DAQmx.Api.Internal.ADCTimingMode.Automatic },
                { NationalInstruments.DAQmx.Internal.ADCTimingMode.Best50HzRejection, NationalInstruments.DAQmx.Api.Internal.ADCTimingMode.Best50HzRejection },
                { NationalInstruments.DAQmx.Internal.ADCTimingMode.Best60HzRejection, NationalInstruments.DAQmx.Api.Internal.ADCTimingMode.Best60HzRejection },
                { NationalInstruments.DAQmx.Internal.ADCTimingMode.Custom, NationalInstruments.DAQmx.Api.Internal.ADCTimingMode.Custom },
                { NationalInstruments.DAQmx.Internal.ADCTimingMode.HighResolution, NationalInstruments.DAQmx.Api.Internal.ADCTimingMode.HighResolution },
                { NationalInstruments.DAQmx.Internal.ADCTimingMode.HighSpeed, NationalInstruments.DAQmx.Api.Internal.ADCTimingMode.HighSpeed },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ExcitationSource"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource, NationalInstruments.DAQmx.Api.Internal.ExcitationSource> ExcitationSourceConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource,
                                                NationalInstruments.DAQmx.Api.Internal.ExcitationSource>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource, NationalInstruments.DAQmx.Api.Internal.ExcitationSource>
            {
                { ExcitationSource.Internal, NationalInstruments.DAQmx.Api.Internal.ExcitationSource.Internal },
                { ExcitationSource.External, NationalInstruments.DAQmx.Api.Internal.ExcitationSource.External },
                { ExcitationSource.None, NationalInstruments.DAQmx.Api.Internal.ExcitationSource.None },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Internal.FilterResponse"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.FilterResponse1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Internal.FilterResponse, NationalInstruments.DAQmx.Api.Internal.FilterResponse1> FilterResponse1Converter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Internal.FilterResponse,
                                                NationalInstruments.DAQmx.Api.Internal.FilterResponse1>(
            new Dictionary<NationalInstruments.DAQmx.Internal.FilterResponse, NationalInstruments.DAQmx.Api.Internal.FilterResponse1>
            {
                { NationalInstruments.DAQmx.Internal.FilterResponse.Bessel, NationalInstruments.DAQmx.Api.Internal.FilterResponse1.Bessel },
                { NationalInstruments.DAQmx.Internal.FilterResponse.Comb, NationalInstruments.DAQmx.Api.Internal.FilterResponse1.Comb },
                { NationalInstruments.DAQmx.Internal.FilterResponse.Brickwall, NationalInstruments.DAQmx.Api.Internal.FilterResponse1.Brickwall },
                { NationalInstruments.DAQmx.Internal.FilterResponse.Butterworth, NationalInstruments.DAQmx.Api.Internal.FilterResponse1.Butterworth },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.ResistanceConnectionType"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.ResistanceConnectionType, NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration> ResistanceConfigurationConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.ResistanceConnectionType,
                                                NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.ResistanceConnectionType, NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration>
            {
                { ResistanceConnectionType.TwoWire, NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration.TwoWire },
                { ResistanceConnectionType.ThreeWire, NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration.ThreeWire },
                { ResistanceConnectionType.FourWire, NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration.FourWire },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.ShuntLocation"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.ShuntLocation, NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1> ShuntLocationConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.ShuntLocation,
                                                NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.ShuntLocation, NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1>
            {
                { ShuntLocation.InternalDevice, NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1.Internal },
                { ShuntLocation.BackplaneOrCaliberator, NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1.External },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.ShuntCalibrationSelect"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ShuntCalSelect"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.ShuntCalibrationSelect, NationalInstruments.DAQmx.Api.Internal.ShuntCalSelect> ShuntCalSelectConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.ShuntCalibrationSelect,
                                                NationalInstruments.DAQmx.Api.Internal.ShuntCalSelect>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.ShuntCalibrationSelect, NationalInstruments.DAQmx.Api.Internal.ShuntCalSelect>
            {
                { ShuntCalibrationSelect.A, NationalInstruments.DAQmx.Api.Internal.ShuntCalSelect.A },
                { ShuntCalibrationSelect.B, NationalInstruments.DAQmx.Api.Internal.ShuntCalSelect.B },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.ShuntCalibrationSource"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.BridgeShuntCalSource"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.ShuntCalibrationSource, NationalInstruments.DAQmx.Api.Internal.BridgeShuntCalSource> ShuntCalSourceConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.ShuntCalibrationSource,
                                                NationalInstruments.DAQmx.Api.Internal.BridgeShuntCalSource>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.ShuntCalibrationSource, NationalInstruments.DAQmx.Api.Internal.BridgeShuntCalSource>
            {
                { ShuntCalibrationSource.BuiltIn, NationalInstruments.DAQmx.Api.Internal.BridgeShuntCalSource.BuiltIn },
                { ShuntCalibrationSource.UserProvided, NationalInstruments.DAQmx.Api.Internal.BridgeShuntCalSource.UserProvided },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.ShuntElementLocation"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.ShuntElementLocation, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation> ShuntElementLocationConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.ShuntElementLocation,
                                                NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.ShuntElementLocation, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation>
            {
                { ShuntElementLocation.R1, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.R1 },
                { ShuntElementLocation.R2, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.R2 },
                { ShuntElementLocation.R3, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.R3 },
                { ShuntElementLocation.R4, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.R4 },
                { ShuntElementLocation.None, NationalInstruments.DAQmx.Api.Internal.ShuntElementLocation.None },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.CurrentUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1> CurrentUnits1Converter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1>
            {
                { Units.Amps, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1.Amps },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.CurrentUnits2"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.CurrentUnits2> CurrentUnits2Converter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.CurrentUnits2>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.CurrentUnits2>
            {
                { Units.Amps, NationalInstruments.DAQmx.Api.Internal.CurrentUnits2.Amps },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1> ResistanceUnits1Converter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1>
            {
                { Units.Ohms, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1.Ohms },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ResistanceUnits2"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits2> ResistanceUnits2Converter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits2>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits2>
            {
                { Units.Ohms, NationalInstruments.DAQmx.Api.Internal.ResistanceUnits2.Ohms },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.TemperatureUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits> TemperatureUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits>
            {
                { Units.DegreesC, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits.DegreesC },
                { Units.DegreesF, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits.DegreesF },
                { Units.DegreesR, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits.DegreesR },
                { Units.Kelvins, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits.Kelvins },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1> TemperatureUnits1Converter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1>
            {
                { Units.DegreesC, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.DegreesC },
                { Units.DegreesF, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.DegreesF },
                { Units.DegreesR, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.DegreesR },
                { Units.Kelvins, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.Kelvins },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.FromCustomScale },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1> PrescaledTemperatureUnits1Converter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.DegreesC, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.DegreesC },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.DegreesF, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.DegreesF },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.DegreesR, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.DegreesR },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Kelvins, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.Kelvins },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.StrainUnits1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.StrainUnits1> PrescaledUnitsStrainUnitsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.StrainUnits1>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.StrainUnits1>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Strain, NationalInstruments.DAQmx.Api.Internal.StrainUnits1.Strain },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.PressureUnits"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.PressureUnits> PrescaledUnitsPressureUnitsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.PressureUnits>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.PressureUnits>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.PoundsPerSquareInch, NationalInstruments.DAQmx.Api.Internal.PressureUnits.PoundsPerSquareInch },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Pascals, NationalInstruments.DAQmx.Api.Internal.PressureUnits.Pascals },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Bar, NationalInstruments.DAQmx.Api.Internal.PressureUnits.Bar },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ForceUnits"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.ForceUnits> PrescaledUnitsForceUnitsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.ForceUnits>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.ForceUnits>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Newtons, NationalInstruments.DAQmx.Api.Internal.ForceUnits.Newtons },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Pounds, NationalInstruments.DAQmx.Api.Internal.ForceUnits.Pounds },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.KilogramForce, NationalInstruments.DAQmx.Api.Internal.ForceUnits.KilogramForce },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ForceUnits1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.ForceUnits1> PrescaledUnitsForceUnits1Converter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.ForceUnits1>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.ForceUnits1>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Newtons, NationalInstruments.DAQmx.Api.Internal.ForceUnits1.Newtons },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Pounds, NationalInstruments.DAQmx.Api.Internal.ForceUnits1.Pounds },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.TorqueUnits"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.TorqueUnits> PrescaledUnitsTorqueUnitsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.TorqueUnits>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.TorqueUnits>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.FootPounds, NationalInstruments.DAQmx.Api.Internal.TorqueUnits.FootPounds },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.InchPounds, NationalInstruments.DAQmx.Api.Internal.TorqueUnits.InchPounds },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.InchOunces, NationalInstruments.DAQmx.Api.Internal.TorqueUnits.InchOunces },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.NewtonMeters, NationalInstruments.DAQmx.Api.Internal.TorqueUnits.NewtonMeters },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.VelocityUnits"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.VelocityUnits> PrescaledUnitsVelocimeterUnitsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.VelocityUnits>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.VelocityUnits>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.MetersPerSecond, NationalInstruments.DAQmx.Api.Internal.VelocityUnits.MetersPerSecond },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.InchesPerSecond, NationalInstruments.DAQmx.Api.Internal.VelocityUnits.InchesPerSecond },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.LengthUnits2"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.LengthUnits2> PrescaledUnitsProximityProbeUnitsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.LengthUnits2>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.LengthUnits2>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Inches, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.Inches },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Meters, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.Meters },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.LengthUnits2"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.LengthUnits2> PrescaledUnitsLvdtUnitsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.LengthUnits2>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.LengthUnits2>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Inches, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.Inches },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Meters, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.Meters },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.AngleUnits1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.AngleUnits1> PrescaledUnitsRvdtUnitsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.AngleUnits1>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.AngleUnits1>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Degrees, NationalInstruments.DAQmx.Api.Internal.AngleUnits1.Degrees },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.Radians, NationalInstruments.DAQmx.Api.Internal.AngleUnits1.Radians },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.AccelUnits2"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.AccelUnits2> PrescaledUnitsAccelerationUnitsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled,
                                                NationalInstruments.DAQmx.Api.Internal.AccelUnits2>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled, NationalInstruments.DAQmx.Api.Internal.AccelUnits2>
            {
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.G, NationalInstruments.DAQmx.Api.Internal.AccelUnits2.G },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.MetersPerSecondSquared, NationalInstruments.DAQmx.Api.Internal.AccelUnits2.MetersPerSecondSquared },
                { NationalInstruments.DAQmx.Api.Internal.UnitsPreScaled.InchesPerSecondSquared, NationalInstruments.DAQmx.Api.Internal.AccelUnits2.InchesPerSecondSquared },
            });

        /// <summary>Converts between <see cref="NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.TemperatureUnits"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits> TemperatureUnitsToTemperatureUnits1Converter =
            DriverValueConverterFactory.Create<NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1,
                                                NationalInstruments.DAQmx.Api.Internal.TemperatureUnits>(
            new Dictionary<NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits>
            {
                { NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.DegreesC, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits.DegreesC },
                { NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.DegreesF, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits.DegreesF },
                { NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.DegreesR, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits.DegreesR },
                { NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1.Kelvins, NationalInstruments.DAQmx.Api.Internal.TemperatureUnits.Kelvins },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1> ThermocoupleTypeConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType,
                                                NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1>
            {
                { NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType.B, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1.B },
                { NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType.E, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1.E },
                { NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType.J, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1.J },
                { NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType.K, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1.K },
                { NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType.N, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1.N },
                { NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType.R, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1.R },
                { NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType.S, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1.S },
                { NationalInstruments.InstrumentFramework.AnalogInput.Thermocouple.ThermocoupleType.T, NationalInstruments.DAQmx.Api.Internal.ThermocoupleType1.T },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.CjcSource"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.CJCSource1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.CjcSource, NationalInstruments.DAQmx.Api.Internal.CJCSource1> CjcSourceConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.CjcSource,
                                                NationalInstruments.DAQmx.Api.Internal.CJCSource1>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.CjcSource, NationalInstruments.DAQmx.Api.Internal.CJCSource1>
            {
                { CjcSource.BuiltIn, NationalInstruments.DAQmx.Api.Internal.CJCSource1.BuiltIn },
                { CjcSource.ConstantValue, NationalInstruments.DAQmx.Api.Internal.CJCSource1.ConstantValue },
                { CjcSource.Channel, NationalInstruments.DAQmx.Api.Internal.CJCSource1.Channel },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.VoltageUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.VoltageUnits1> VoltageUnits1Converter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.VoltageUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.VoltageUnits1>
            {
                { Units.Volts, NationalInstruments.DAQmx.Api.Internal.VoltageUnits1.Volts },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.VoltageUnits1.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.VoltageUnits2"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.VoltageUnits2> VoltageUnits2Converter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.VoltageUnits2>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.VoltageUnits2>
            {
                { Units.Volts, NationalInstruments.DAQmx.Api.Internal.VoltageUnits2.Volts },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.VoltageUnits2.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.AccelUnits2"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.AccelUnits2> AccelerometerUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.AccelUnits2>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.AccelUnits2>
            {
                { Units.G, NationalInstruments.DAQmx.Api.Internal.AccelUnits2.G },
                { Units.MetersPerSecondSquared, NationalInstruments.DAQmx.Api.Internal.AccelUnits2.MetersPerSecondSquared },
                { Units.InchesPerSecondSquared, NationalInstruments.DAQmx.Api.Internal.AccelUnits2.InchesPerSecondSquared },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.AccelUnits2.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.VelocityUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.VelocityUnits> VelocimeterUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.VelocityUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.VelocityUnits>
            {
                { Units.MetersPerSecond, NationalInstruments.DAQmx.Api.Internal.VelocityUnits.MetersPerSecond },
                { Units.InchesPerSecond, NationalInstruments.DAQmx.Api.Internal.VelocityUnits.InchesPerSecond },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.VelocityUnits.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.LengthUnits2"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.LengthUnits2> ProximityProbeUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.LengthUnits2>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.LengthUnits2>
            {
                { Units.Meters, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.Meters },
                { Units.Inches, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.Inches },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.LengthUnits2"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.LengthUnits2> LvdtUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.LengthUnits2>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.LengthUnits2>
            {
                { Units.Meters, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.Meters },
                { Units.Inches, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.Inches },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.LengthUnits2.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.AngleUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.AngleUnits1> RvdtUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.AngleUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.AngleUnits1>
            {
                { Units.Degrees, NationalInstruments.DAQmx.Api.Internal.AngleUnits1.Degrees },
                { Units.Radians, NationalInstruments.DAQmx.Api.Internal.AngleUnits1.Radians },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.AngleUnits1.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ForceUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.ForceUnits> ForceUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.ForceUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.ForceUnits>
            {
                { Units.Newtons, NationalInstruments.DAQmx.Api.Internal.ForceUnits.Newtons },
                { Units.Pounds, NationalInstruments.DAQmx.Api.Internal.ForceUnits.Pounds },
                { Units.KilogramsForce, NationalInstruments.DAQmx.Api.Internal.ForceUnits.KilogramForce },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.ForceUnits.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ForceUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.ForceUnits1> ForceUnits1Converter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.ForceUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.ForceUnits1>
            {
                { Units.Newtons, NationalInstruments.DAQmx.Api.Internal.ForceUnits1.Newtons },
                { Units.Pounds, NationalInstruments.DAQmx.Api.Internal.ForceUnits1.Pounds },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.ForceUnits1.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.TorqueUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.TorqueUnits> TorqueUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.TorqueUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.TorqueUnits>
            {
                { Units.NewtonMeters, NationalInstruments.DAQmx.Api.Internal.TorqueUnits.NewtonMeters },
                { Units.InchesOunces, NationalInstruments.DAQmx.Api.Internal.TorqueUnits.InchOunces },
                { Units.InchesPounds, NationalInstruments.DAQmx.Api.Internal.TorqueUnits.InchPounds },
                { Units.FootPounds, NationalInstruments.DAQmx.Api.Internal.TorqueUnits.FootPounds },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.TorqueUnits.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.PressureUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.PressureUnits> PressureUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.PressureUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.PressureUnits>
            {
                { Units.Pascals, NationalInstruments.DAQmx.Api.Internal.PressureUnits.Pascals },
                { Units.PoundsPerSquareInch, NationalInstruments.DAQmx.Api.Internal.PressureUnits.PoundsPerSquareInch },
                { Units.Bar, NationalInstruments.DAQmx.Api.Internal.PressureUnits.Bar },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.PressureUnits.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits> BridgePhysicalUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits>
            {
                { Units.Newtons, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.Newtons },
                { Units.Pounds, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.Pounds },
                { Units.Pascals, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.Pascals },
                { Units.KilogramsForce, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.KilogramForce },
                { Units.PoundsPerSquareInch, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.PoundsPerSquareInch },
                { Units.NewtonMeters, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.NewtonMeters },
                { Units.InchesOunces, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.InchOunces },
                { Units.InchesPounds, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.InchPounds },
                { Units.FootPounds, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.FootPounds },
                { Units.Bar, NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits.Bar },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.AccelChargeSensitivityUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.AccelChargeSensitivityUnits> AccelerationChargeSensitivityUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.AccelChargeSensitivityUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.AccelChargeSensitivityUnits>
            {
                { Units.G, NationalInstruments.DAQmx.Api.Internal.AccelChargeSensitivityUnits.PicoCoulombsPerG },
                { Units.MetersPerSecondSquared, NationalInstruments.DAQmx.Api.Internal.AccelChargeSensitivityUnits.PicoCoulombsPerMetersPerSecondSquared },
                { Units.InchesPerSecondSquared, NationalInstruments.DAQmx.Api.Internal.AccelChargeSensitivityUnits.PicoCoulombsPerInchesPerSecondSquared },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.AccelSensitivityUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.AccelSensitivityUnits1> AccelerometerSensitivityUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.AccelSensitivityUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.AccelSensitivityUnits1>
            {
                { Units.G, NationalInstruments.DAQmx.Api.Internal.AccelSensitivityUnits1.MillivoltsPerG },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ChargeUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.ChargeUnits> ChargeUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.ChargeUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.ChargeUnits>
            {
                { Units.Coulombs, NationalInstruments.DAQmx.Api.Internal.ChargeUnits.Coulombs },
                { Units.Picocoulombs, NationalInstruments.DAQmx.Api.Internal.ChargeUnits.PicoCoulombs },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.ChargeUnits.FromCustomScale },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.VelocityIEPESensorSensitivityUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.VelocityIEPESensorSensitivityUnits> VelocimeterSensitivityUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.VelocityIEPESensorSensitivityUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.VelocityIEPESensorSensitivityUnits>
            {
                { Units.InchesPerSecond, NationalInstruments.DAQmx.Api.Internal.VelocityIEPESensorSensitivityUnits.MillivoltsPerInchPerSecond },
                { Units.MillimetersPerSecond, NationalInstruments.DAQmx.Api.Internal.VelocityIEPESensorSensitivityUnits.MillivoltsPerMillimeterPerSecond },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.EddyCurrentProxProbeSensitivityUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.EddyCurrentProxProbeSensitivityUnits> ProximityProbeSensitivityUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.EddyCurrentProxProbeSensitivityUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.EddyCurrentProxProbeSensitivityUnits>
            {
                { Units.MillivoltsPerMil, NationalInstruments.DAQmx.Api.Internal.EddyCurrentProxProbeSensitivityUnits.MillivoltsPerMil },
                { Units.MillivoltsPerMillimeter, NationalInstruments.DAQmx.Api.Internal.EddyCurrentProxProbeSensitivityUnits.MillivoltsPerMillimeter },
                { Units.MillivoltsPerMicron, NationalInstruments.DAQmx.Api.Internal.EddyCurrentProxProbeSensitivityUnits.MilliVoltsPerMicron }
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1> LvdtSensitivityUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1>
            {
                { Units.Inches, NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1.MillivoltsPerVoltPerMilliinch },
                { Units.Meters, NationalInstruments.DAQmx.Api.Internal.LVDTSensitivityUnits1.MillivoltsPerVoltPerMillimeter },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1> RvdtSensitivityUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1>
            {
                { Units.Degrees, NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1.MillivoltsPerVoltPerDegree },
                { Units.Radians, NationalInstruments.DAQmx.Api.Internal.RVDTSensitivityUnits1.MillivoltsPerVoltPerRadian },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ForceIEPESensorSensitivityUnits"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.ForceIEPESensorSensitivityUnits> ForceIepeSensorSensitivityUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.ForceIEPESensorSensitivityUnits>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.ForceIEPESensorSensitivityUnits>
            {
                 { Units.Newtons, NationalInstruments.DAQmx.Api.Internal.ForceIEPESensorSensitivityUnits.MillivoltsPerNewton },
                 { Units.Pounds, NationalInstruments.DAQmx.Api.Internal.ForceIEPESensorSensitivityUnits.MillivoltsPerPound },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1> MicrophoneUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1>
            {
                { Units.Pascals, NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1.Pascals },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1.FromCustomScale },
            });

        /// <summary>Converts between microphone sensitivity <see cref="Units"/> and the <see cref="NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1"/> the sensitivity is given per</summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1> MicrophoneSensitivityUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1>
            {
                { Units.MillivoltsPerPascal, NationalInstruments.DAQmx.Api.Internal.SoundPressureUnits1.Pascals },
            });

        /// <summary>Converts between <see cref="Units"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.StrainUnits1"/></summary>
        public static readonly IDriverValueConverter<Units, NationalInstruments.DAQmx.Api.Internal.StrainUnits1> StrainUnitsConverter =
            DriverValueConverterFactory.Create<Units, NationalInstruments.DAQmx.Api.Internal.StrainUnits1>(
            new Dictionary<Units, NationalInstruments.DAQmx.Api.Internal.StrainUnits1>
            {
                { Units.MicroStrain, NationalInstruments.DAQmx.Api.Internal.StrainUnits1.Strain },
                { Units.FromCustomScale, NationalInstruments.DAQmx.Api.Internal.StrainUnits1.FromCustomScale },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.RtdType"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.RTDType1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.RtdType, NationalInstruments.DAQmx.Api.Internal.RTDType1> RtdTypeConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.RtdType,
                                                NationalInstruments.DAQmx.Api.Internal.RTDType1>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.RtdType, NationalInstruments.DAQmx.Api.Internal.RTDType1>
            {
                { RtdType.Custom, NationalInstruments.DAQmx.Api.Internal.RTDType1.Custom },
                { RtdType.Pt3750, NationalInstruments.DAQmx.Api.Internal.RTDType1.Pt3750 },
                { RtdType.Pt3851, NationalInstruments.DAQmx.Api.Internal.RTDType1.Pt3851 },
                { RtdType.Pt3911, NationalInstruments.DAQmx.Api.Internal.RTDType1.Pt3911 },
                { RtdType.Pt3916, NationalInstruments.DAQmx.Api.Internal.RTDType1.Pt3916 },
                { RtdType.Pt3920, NationalInstruments.DAQmx.Api.Internal.RTDType1.Pt3920 },
                { RtdType.Pt3928, NationalInstruments.DAQmx.Api.Internal.RTDType1.Pt3928 },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.Timing.TimingType"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.SampleTimingType"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.Timing.TimingType, NationalInstruments.DAQmx.Api.Internal.SampleTimingType> TimingTypeConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.Timing.TimingType,
                                                NationalInstruments.DAQmx.Api.Internal.SampleTimingType>(
            new Dictionary<NationalInstruments.InstrumentFramework.Timing.TimingType, NationalInstruments.DAQmx.Api.Internal.SampleTimingType>
            {
                { TimingType.OnDemand, NationalInstruments.DAQmx.Api.Internal.SampleTimingType.OnDemand },
                { TimingType.SampleClock, NationalInstruments.DAQmx.Api.Internal.SampleTimingType.SampleClock },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1> StrainBridgeConfigurationConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration,
                                                NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1>
            {
                { BridgeConfig.FullBridgeI, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1.FullBridgeI },
                { BridgeConfig.FullBridgeII, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1.FullBridgeII },
                { BridgeConfig.FullBridgeIII, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1.FullBridgeIII },
                { BridgeConfig.HalfBridgeI, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1.HalfBridgeI },
                { BridgeConfig.HalfBridgeII, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1.HalfBridgeII },
                { BridgeConfig.QuarterBridgeI, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1.QuarterBridgeI },
                { BridgeConfig.QuarterBridgeII, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1.QuarterBridgeII },
           });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration, NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1> BridgeConfigurationConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration,
                                                NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration, NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1>
            {
                { BridgeConfig.FullBridge, NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1.FullBridge },
                { BridgeConfig.HalfBridge, NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1.HalfBridge },
                { BridgeConfig.QuarterBridge, NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1.QuarterBridge },
                { BridgeConfig.NoBridge, NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1.NoBridge },
           });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.TerminalConfiguration"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.InputTermCfg"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.TerminalConfiguration, NationalInstruments.DAQmx.Api.Internal.InputTermCfg> TerminalConfigurationConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.TerminalConfiguration,
                                                NationalInstruments.DAQmx.Api.Internal.InputTermCfg>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.TerminalConfiguration, NationalInstruments.DAQmx.Api.Internal.InputTermCfg>
            {
                { TerminalConfiguration.Default, DefaultTerminalConfiguration }, // The default config is left unset, so the driver picks it from the channel or the system configuration
                { TerminalConfiguration.Differential, NationalInstruments.DAQmx.Api.Internal.InputTermCfg.Differential },
                { TerminalConfiguration.NonReferenced, NationalInstruments.DAQmx.Api.Internal.InputTermCfg.Pseudodifferential },
                { TerminalConfiguration.Rse, NationalInstruments.DAQmx.Api.Internal.InputTermCfg.Rse },
                { TerminalConfiguration.Nrse, NationalInstruments.DAQmx.Api.Internal.InputTermCfg.Nrse },
           });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.Coupling"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.Coupling1"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.Coupling, NationalInstruments.DAQmx.Api.Internal.Coupling1> CouplingConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.Coupling,
                                                NationalInstruments.DAQmx.Api.Internal.Coupling1>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.Coupling, NationalInstruments.DAQmx.Api.Internal.Coupling1>
            {
                { Coupling.AC, NationalInstruments.DAQmx.Api.Internal.Coupling1.AC },
                { Coupling.DC, NationalInstruments.DAQmx.Api.Internal.Coupling1.DC },
           });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.Coupling"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.CouplingTypes"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.Coupling, NationalInstruments.DAQmx.Api.Internal.CouplingTypes> CouplingFlagsConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.Coupling,
                                                NationalInstruments.DAQmx.Api.Internal.CouplingTypes>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.Coupling, NationalInstruments.DAQmx.Api.Internal.CouplingTypes>
            {
                { Coupling.AC, NationalInstruments.DAQmx.Api.Internal.CouplingTypes.AC },
                { Coupling.DC, NationalInstruments.DAQmx.Api.Internal.CouplingTypes.DC },
           });

        /// <summary>Converts between <see cref="TriggerEdge"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.Edge1"/></summary>
        public static readonly IDriverValueConverter<TriggerEdge, NationalInstruments.DAQmx.Api.Internal.Edge1> DigitalEdgeTriggerTypeConverter =
            DriverValueConverterFactory.Create<TriggerEdge, NationalInstruments.DAQmx.Api.Internal.Edge1>(
            new Dictionary<TriggerEdge, NationalInstruments.DAQmx.Api.Internal.Edge1>
            {
                { TriggerEdge.Rising, NationalInstruments.DAQmx.Api.Internal.Edge1.Rising },
                { TriggerEdge.Falling, NationalInstruments.DAQmx.Api.Internal.Edge1.Falling },
            });

        /// <summary>Converts between <see cref="TriggerEdge"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.Slope1"/></summary>
        public static readonly IDriverValueConverter<TriggerEdge, NationalInstruments.DAQmx.Api.Internal.Slope1> AnalogSlopeTriggerTypeConverter =
            DriverValueConverterFactory.Create<TriggerEdge, NationalInstruments.DAQmx.Api.Internal.Slope1>(
            new Dictionary<TriggerEdge, NationalInstruments.DAQmx.Api.Internal.Slope1>
            {
                { TriggerEdge.Rising, NationalInstruments.DAQmx.Api.Internal.Slope1.Rising },
                { TriggerEdge.Falling, NationalInstruments.DAQmx.Api.Internal.Slope1.Falling },
            });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.ThermistorExcitationType"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.ThermistorExcitationType, NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent> ThermistorExcitationTypeConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.ThermistorExcitationType,
                                                NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.ThermistorExcitationType, NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent>
            {
                { ThermistorExcitationType.Voltage, NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent.Voltage },
                { ThermistorExcitationType.Current, NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent.Current },
           });

        /// <summary>Converts between <see cref="NationalInstruments.InstrumentFramework.AnalogInput.ExcitationWireMode"/> and <see cref="NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode"/></summary>
        public static readonly IDriverValueConverter<NationalInstruments.InstrumentFramework.AnalogInput.ExcitationWireMode, NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode> ExcitationWireModeConverter =
            DriverValueConverterFactory.Create<NationalInstruments.InstrumentFramework.AnalogInput.ExcitationWireMode,
                                                NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode>(
            new Dictionary<NationalInstruments.InstrumentFramework.AnalogInput.ExcitationWireMode, NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode>
            {
                { ExcitationWireMode.FourWire, NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode.FourWire },
                { ExcitationWireMode.FiveWire, NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode.FiveWire },
                { ExcitationWireMode.SixWire, NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode.SixWire },
           });

        #endregion Driver value converters
    }
}
