/*
 * Maps resistance, RTD, strain-gage, bridge-pressure and bridge-force sensor settings onto a DAQmx
 * analog-input task and reads them back into framework parameter objects. Each Configure method
 * casts the generic channel and sensor parameters to concrete types and converts framework enums
 * to driver enums. It then either creates the channel in one driver call or, when
 * ShouldReconfigureChannel says to keep the existing channel, writes each property separately;
 * shared helpers then apply terminal configuration, coupling and, for bridges, calibration. Each
 * Query method starts from QueryCommonChannelParameters, reads the sensor-specific properties,
 * converts them back and returns a null scale. The pressure and force paths build a two-point
 * linear scale from ratiometric sensitivity times the range ends.
 */
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.AnalogInput.Bridge;
using NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell;
using NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Strain;
using NationalInstruments.InstrumentFramework.AnalogInput.Resistance;
using NationalInstruments.InstrumentFramework.AnalogInput.Rtd;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    using IChannelParameters = NationalInstruments.InstrumentFramework.AnalogInput.IChannelParameters;

    internal sealed partial class DriverOperations
        : DAQmx.Internal.BaseDriverOperations,
            NationalInstruments.InstrumentFramework.AnalogInput.IDriverOperations
    {
        #region IDriverOperations Members

        /// <summary>
        /// Writes a resistance channel to the task. The casts below throw InvalidCastException if
        /// the caller passes channel or sensor parameters of another type, so this method must only
        /// be reached for the resistance sensor type. The channel is always created without a
        /// custom scale name.
        /// </summary>
        private void ConfigureResistanceSensor(
            IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters,
            NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters scaleParameters,
            IUpdateInformation updateInformation
        )
        {
            // Both casts run before any driver call, so a wrong parameter type fails before the
            // task is touched.
            var channelParameters =
                (ChannelParametersWithExcitation)baseChannelParameters;
            var sensorParameters =
                (NationalInstruments.InstrumentFramework.AnalogInput.Resistance.SensorParameters)
                baseSensorParameters;
            // Each conversion is done once, and the same driver values feed whichever branch runs
            // below. This keeps the create path and the update path writing identical settings.
            NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration driverConfigType =
                ResistanceConfigurationConverter.ConvertValueToDriver(
                    sensorParameters.ResistanceConnection
                );
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource driverExcSource =
                ExcitationSourceConverter.ConvertValueToDriver(
                    channelParameters.ExcitationSource
                );
            NationalInstruments.DAQmx.Api.Internal.ResistanceUnits2 driverUnits =
                ResistanceUnits2Converter.ConvertValueToDriver(
                    sensorParameters.Units
                );

            // ShouldReconfigureChannel chooses between building a new channel and editing the one
            // already in the task. On the create path every setting goes into one
            // CreateAIResistanceChan call. On the update path the same six settings are written
            // one property at a time. A setting added to one branch must be added to the other, or
            // the two paths will leave the channel in different states.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                Task.CreateAIResistanceChan(
                    channelParameters.Source,
                    channelParameters.Name,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    driverUnits,
                    driverConfigType,
                    driverExcSource,
                    sensorParameters.ExcitationValue,
                    string.Empty // No Custom Scale
                );
            }
            else
            {
                // The units were converted to ResistanceUnits2 for the create call, but this
                // setter takes ResistanceUnits1. A C# enum cast keeps the underlying integer, so
                // it only carries the intended unit while both driver enums share numeric values
                // for that unit.
                Task.SetAIResistanceUnits(
                    channelParameters.Source,
                    (NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1)driverUnits
                );
                // The range written here is what QueryCommonChannelParameters later reports as
                // driverMin and driverMax when the channel is read back.
                Task.SetAIMin(
                    channelParameters.Source,
                    sensorParameters.Minimum
                );
                Task.SetAIMax(
                    channelParameters.Source,
                    sensorParameters.Maximum
                );
                // The wiring setting comes from the sensor's ResistanceConnection, converted
                // above; the RTD path writes the same property from its own sensor parameters.
                Task.SetAIResistanceCfg(
                    channelParameters.Source,
                    driverConfigType
                );
                Task.SetAIExcitSrc(
                    channelParameters.Source,
                    driverExcSource
                );
                Task.SetAIExcitVal(
                    channelParameters.Source,
                    sensorParameters.ExcitationValue
                );
            }

            // Terminal configuration and coupling are applied after either branch because neither
            // driver path above sets them. Running them last also means the channel exists by the
            // time they write to it.
            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Reads a resistance channel back from the task and is the counterpart of
        /// ConfigureResistanceSensor. sensorName is the channel passed to every driver get and
        /// becomes the Name of the returned channel parameters.
        /// </summary>
        private void QueryResistanceSensor(
            string sensorName,
            out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters,
            out NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters scaleParameters
        )
        {
            string physicalChannel;
            bool enabled;
            double driverMin;
            double driverMax;
            TerminalConfiguration driverTermConfig;
            Coupling driverCoupling;

            // The shared helper supplies the physical channel, enabled flag, range, terminal
            // configuration and coupling, which every sensor type here reads the same way. Only
            // the resistance-specific properties are read below.
            QueryCommonChannelParameters(
                sensorName,
                out physicalChannel,
                out enabled,
                out driverMin,
                out driverMax,
                out driverTermConfig,
                out driverCoupling
            );

            // Each driver value is read as its driver enum and mapped back with the
            // ConvertValueFromDriver method of the same converter used when configuring.
            NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration driverConfigType;
            Task.GetAIResistanceCfg(
                sensorName,
                out driverConfigType
            );
            ResistanceConnectionType resistanceConnection =
                ResistanceConfigurationConverter.ConvertValueFromDriver(
                    driverConfigType
                );

            NationalInstruments.DAQmx.Api.Internal.ExcitationSource driverExcSource;
            Task.GetAIExcitSrc(
                sensorName,
                out driverExcSource
            );
            NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource excitationSource =
                ExcitationSourceConverter.ConvertValueFromDriver(
                    driverExcSource
                );

            double excitationValue;
            Task.GetAIExcitVal(
                sensorName,
                out excitationValue
            );

            // Units are read as ResistanceUnits1, the type the setter uses. They are therefore
            // decoded with ResistanceUnits1Converter rather than the ResistanceUnits2 converter
            // used on the configure path.
            NationalInstruments.DAQmx.Api.Internal.ResistanceUnits1 driverUnits;
            Task.GetAIResistanceUnits(
                sensorName,
                out driverUnits
            );
            var units = ResistanceUnits1Converter.ConvertValueFromDriver(
                driverUnits
            );

            // The excitation source goes on the channel parameters and the excitation value on the
            // sensor parameters, matching where ConfigureResistanceSensor reads each one from.
            channelParameters = new ChannelParametersWithExcitation(
                sensorName,
                enabled,
                physicalChannel,
                driverTermConfig,
                driverCoupling,
                excitationSource
            );

            sensorParameters = new NationalInstruments.InstrumentFramework.AnalogInput.Resistance.SensorParameters(
                driverMin,
                driverMax,
                units,
                resistanceConnection,
                excitationValue
            );

            // The resistance channel is created with an empty scale name, so no scale object is
            // reported back.
            scaleParameters = null;
        }

        /// <summary>
        /// Writes an RTD channel. Besides range, units, wiring and excitation, it converts an RTD
        /// type and passes R0. The A, B and C coefficients are written after the create-or-update
        /// choice, on both paths.
        /// </summary>
        private void ConfigureRtdSensor(
            IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters,
            NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters scaleParameters,
            IUpdateInformation updateInformation
        )
        {
            var channelParameters =
                (ChannelParametersWithExcitation)baseChannelParameters;
            var sensorParameters =
                (NationalInstruments.InstrumentFramework.AnalogInput.Rtd.SensorParameters)
                baseSensorParameters;
            NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration driverConfigType =
                ResistanceConfigurationConverter.ConvertValueToDriver(
                    sensorParameters.ResistanceConnection
                );
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource driverExcSource =
                ExcitationSourceConverter.ConvertValueToDriver(
                    channelParameters.ExcitationSource
                );
            // Temperature units are converted to TemperatureUnits for the create call. The update
            // branch casts them to TemperatureUnits1 for the setter, which relies on the two enums
            // sharing numeric values.
            NationalInstruments.DAQmx.Api.Internal.TemperatureUnits driverUnits =
                TemperatureUnitsConverter.ConvertValueToDriver(
                    sensorParameters.Units
                );
            NationalInstruments.DAQmx.Api.Internal.RTDType1 driverRtdType =
                RtdTypeConverter.ConvertValueToDriver(
                    sensorParameters.RtdType
                );

            // The create path carries range, units, RTD type, wiring, excitation source,
            // excitation value and R0 in one CreateAIRTDChan call. The update branch writes the
            // same eight settings one by one.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                Task.CreateAIRTDChan(
                    channelParameters.Source,
                    channelParameters.Name,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    driverUnits,
                    driverRtdType,
                    driverConfigType,
                    driverExcSource,
                    sensorParameters.ExcitationValue,
                    sensorParameters.R0
                );
            }
            else
            {
                // This cast is the same enum-to-enum step as in the resistance path: the integer
                // value is kept and only the type changes.
                Task.SetAITempUnits(
                    channelParameters.Source,
                    (NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1)driverUnits
                );
                Task.SetAIMin(
                    channelParameters.Source,
                    sensorParameters.Minimum
                );
                Task.SetAIMax(
                    channelParameters.Source,
                    sensorParameters.Maximum
                );
                Task.SetAIRTDType(
                    channelParameters.Source,
                    driverRtdType
                );
                Task.SetAIResistanceCfg(
                    channelParameters.Source,
                    driverConfigType
                );
                Task.SetAIExcitSrc(
                    channelParameters.Source,
                    driverExcSource
                );
                Task.SetAIExcitVal(
                    channelParameters.Source,
                    sensorParameters.ExcitationValue
                );
                // R0 is the last property in the update branch; on the create path it is the final
                // argument of CreateAIRTDChan.
                Task.SetAIRTDR0(
                    channelParameters.Source,
                    sensorParameters.R0
                );
            }
            // CreateAIRTDChan takes no A, B or C argument, so these coefficients are set here
            // after either branch and always overwrite what the channel held. These three calls
            // pass the channel Name.
            Task.SetAIRTDA(
                channelParameters.Name, sensorParameters.A
            );
            Task.SetAIRTDB(
                channelParameters.Name,
                sensorParameters.B
            );
            Task.SetAIRTDC(
                channelParameters.Name,
                sensorParameters.C
            );

            // Terminal configuration and coupling follow the coefficient writes, in the same order
            // as the resistance path.
            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(channelParameters);
        }

        /// <summary>
        /// Reads an RTD channel back and is the counterpart of ConfigureRtdSensor. It also reads R0
        /// and the A, B and C coefficients that the configure path writes separately from the
        /// create call.
        /// </summary>
        private void QueryRtdSensor(
            string sensorName,
            out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters,
            out NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters scaleParameters
        )
        {
            string physicalChannel;
            bool enabled;
            double driverMin;
            double driverMax;
            TerminalConfiguration driverTermConfig;
            Coupling driverCoupling;

            QueryCommonChannelParameters(
                sensorName,
                out physicalChannel,
                out enabled,
                out driverMin,
                out driverMax,
                out driverTermConfig,
                out driverCoupling
            );

            NationalInstruments.DAQmx.Api.Internal.ResistanceConfiguration driverConfigType;
            Task.GetAIResistanceCfg(
                sensorName,
                out driverConfigType
            );
            ResistanceConnectionType resistanceConnection =
                ResistanceConfigurationConverter.ConvertValueFromDriver(
                    driverConfigType
                );

            NationalInstruments.DAQmx.Api.Internal.ExcitationSource driverExcSource;
            Task.GetAIExcitSrc(
                sensorName,
                out driverExcSource
            );
            NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource excitationSource =
                ExcitationSourceConverter.ConvertValueFromDriver(
                    driverExcSource
                );


            double excitationValue;
            Task.GetAIExcitVal(
                sensorName,
                out excitationValue
            );

            // R0, A, B and C are plain doubles and go straight into the sensor parameters without
            // conversion.
            double r0;
            Task.GetAIRTDR0(sensorName, out r0);

            double a;
            Task.GetAIRTDA(
                sensorName,
                out a
            );

            double b;
            Task.GetAIRTDB(
                sensorName,
                out b
            );

            double c;
            Task.GetAIRTDC(
                sensorName,
                out c
            );

            // The RTD type is read as RTDType1, the same driver enum the configure path produced,
            // so RtdTypeConverter maps it straight back.
            NationalInstruments.DAQmx.Api.Internal.RTDType1 rtdType1;
            Task.GetAIRTDType(
                sensorName,
                out rtdType1
            );
            RtdType rtdType = RtdTypeConverter.ConvertValueFromDriver(
                rtdType1
            );

            // Temperature units are read as TemperatureUnits1 and decoded with
            // TemperatureUnits1Converter, not the TemperatureUnitsConverter used when configuring.
            NationalInstruments.DAQmx.Api.Internal.TemperatureUnits1 driverUnits;
            Task.GetAITempUnits(
                sensorName,
                out driverUnits
            );
            var units = TemperatureUnits1Converter.ConvertValueFromDriver(
                driverUnits
            );

            channelParameters = new ChannelParametersWithExcitation(
                sensorName,
                enabled,
                physicalChannel,
                driverTermConfig,
                driverCoupling,
                excitationSource
            );

            // The arguments are positional and mostly doubles. Resistance connection and
            // excitation value come before the RTD type, R0 and the three coefficients, which
            // differs from the order of the driver reads above. Swapping two doubles would still
            // compile but would misplace values.
            sensorParameters = new NationalInstruments.InstrumentFramework.AnalogInput.Rtd.SensorParameters(
                driverMin,
                driverMax,
                units,
                resistanceConnection,
                excitationValue,
                rtdType,
                r0,
                a, b, c
            );

            // RTD channels report no scale.
            scaleParameters = null;
        }

        /// <summary>
        /// Writes a strain-gage channel and then its bridge calibration. Gage factor, initial
        /// voltage, gage resistance, Poisson ratio and lead resistance pass straight through as
        /// doubles. Only the units, excitation source and bridge configuration go through
        /// converters.
        /// </summary>
        private void ConfigureStrainSensor(
            IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters,
            NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters scaleParameters,
            IUpdateInformation updateInformation
        )
        {
            var channelParameters =
                (ChannelParametersWithExcitation)baseChannelParameters;
            var sensorParameters =
                (NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Strain.SensorParameters)
                baseSensorParameters;
            // StrainUnits1 is the type for both the create call and the setter, so no enum cast is
            // needed later, unlike on the resistance and RTD paths.
            NationalInstruments.DAQmx.Api.Internal.StrainUnits1 driverUnits =
                StrainUnitsConverter.ConvertValueToDriver(
                    sensorParameters.Units
                );
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource driverExcSource =
                ExcitationSourceConverter.ConvertValueToDriver(
                    channelParameters.ExcitationSource
                );
            NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1 driverBridgeConfig =
                StrainBridgeConfigurationConverter.ConvertValueToDriver(
                    sensorParameters.BridgeConfiguration
                );

            // The create path passes eleven settings in one CreateAIStrainGageChan call. The
            // update branch writes the same eleven settings as separate properties, so the two
            // lists must be kept matching.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                Task.CreateAIStrainGageChan(
                    channelParameters.Source,
                    channelParameters.Name,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    driverUnits,
                    driverBridgeConfig,
                    driverExcSource,
                    sensorParameters.ExcitationVoltage,
                    sensorParameters.GageFactor,
                    sensorParameters.InitialVoltage,
                    sensorParameters.GageResistance,
                    sensorParameters.PoissonRatio,
                    sensorParameters.LeadResistance,
                    string.Empty // No Custom Scale
                );
            }
            else
            {
                Task.SetAIStrainUnits(
                    channelParameters.Source,
                    driverUnits
                );
                Task.SetAIMin(
                    channelParameters.Source,
                    sensorParameters.Minimum
                );
                Task.SetAIMax(
                    channelParameters.Source,
                    sensorParameters.Maximum
                );
                Task.SetAIStrainGageCfg(
                    channelParameters.Source,
                    driverBridgeConfig
                );
                Task.SetAIExcitSrc(
                    channelParameters.Source,
                    driverExcSource
                );
                // The sensor's ExcitationVoltage is written to the generic excitation-value
                // property, the same one the resistance and RTD paths set.
                Task.SetAIExcitVal(
                    channelParameters.Source,
                    sensorParameters.ExcitationVoltage
                );
                Task.SetAIStrainGageGageFactor(
                    channelParameters.Source,
                    sensorParameters.GageFactor
                );
                // The initial voltage is set here on the update path. QueryStrainSensor reads it
                // back through QueryBridgeCalibrationInfo rather than through a direct get.
                Task.SetAIBridgeInitialVoltage(
                    channelParameters.Source,
                    sensorParameters.InitialVoltage
                );
                // The gage resistance is stored as the bridge's nominal resistance.
                // QueryStrainSensor reads it back from that same property.
                Task.SetAIBridgeNomResistance(
                    channelParameters.Source,
                    sensorParameters.GageResistance
                );
                Task.SetAIStrainGagePoissonRatio(
                    channelParameters.Source,
                    sensorParameters.PoissonRatio
                );
                Task.SetAILeadWireResistance(
                    channelParameters.Source,
                    sensorParameters.LeadResistance
                );
            }

            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(channelParameters);
            // Bridge calibration is applied last, only for bridge sensors, and receives the sensor
            // parameters. It runs after either branch, so the channel already exists when it
            // writes.
            ConfigureBridgeCalibration(channelParameters, sensorParameters);
        }

        /// <summary>
        /// Reads a strain-gage channel back. Most values come from direct property gets. The
        /// null-offset flag, initial voltage, shunt-calibration settings and gain adjustment come
        /// from the two calibration helpers instead.
        /// </summary>
        private void QueryStrainSensor(
            string sensorName,
            out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters,
            out NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters scaleParameters
        )
        {
            string physicalChannel;
            bool enabled;
            double driverMin;
            double driverMax;
            TerminalConfiguration driverTermConfig;
            Coupling driverCoupling;

            QueryCommonChannelParameters(
                sensorName,
                out physicalChannel,
                out enabled,
                out driverMin,
                out driverMax,
                out driverTermConfig,
                out driverCoupling
            );

            // The strain path uses StrainGageBridgeType1 and its own converter, which yields the
            // framework Bridge.BridgeConfiguration. The load-cell paths use BridgeConfiguration1
            // and a different converter.
            NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1 driverBridgeConfig;
            Task.GetAIStrainGageCfg(
                sensorName,
                out driverBridgeConfig
            );
            NationalInstruments.InstrumentFramework.AnalogInput.Bridge.BridgeConfiguration bridgeConfiguration = StrainBridgeConfigurationConverter.ConvertValueFromDriver(
                driverBridgeConfig
            );

            NationalInstruments.DAQmx.Api.Internal.ExcitationSource driverExcSource;
            Task.GetAIExcitSrc(
                sensorName,
                out driverExcSource
            );
            NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource excitationSource =
                ExcitationSourceConverter.ConvertValueFromDriver(
                    driverExcSource
                );

            double excitationValue;
            Task.GetAIExcitVal(
                sensorName,
                out excitationValue
            );

            // Gage factor, nominal resistance, Poisson ratio and lead resistance are the same
            // properties the update branch of ConfigureStrainSensor writes, read back as plain
            // doubles.
            double gageFactor;
            Task.GetAIStrainGageGageFactor(
                sensorName,
                out gageFactor
            );

            double gageResistance;
            Task.GetAIBridgeNomResistance(
                sensorName,
                out gageResistance
            );

            double poissonRatio;
            Task.GetAIStrainGagePoissonRatio(
                sensorName,
                out poissonRatio
            );

            double leadResistance;
            Task.GetAILeadWireResistance(
                sensorName,
                out leadResistance
            );

            // These five outputs are all filled by QueryBridgeCalibrationInfo.
            // shuntCalibrationResistance must be assigned here before it can be passed by ref
            // below.
            bool enableNullOffset;
            double initialVoltage;
            bool enableShuntCalibration;
            double shuntCalibrationResistance;
            double gainAdjustment;
            QueryBridgeCalibrationInfo(
                sensorName,
                out enableNullOffset,
                out initialVoltage,
                out enableShuntCalibration,
                out shuntCalibrationResistance,
                out gainAdjustment
            );

            NationalInstruments.DAQmx.Api.Internal.StrainUnits1 driverUnits;
            Task.GetAIStrainUnits(
                sensorName,
                out driverUnits
            );
            // StrainUnitsConverter decodes the same StrainUnits1 value that the configure path
            // wrote.
            Units units = StrainUnitsConverter.ConvertValueFromDriver(
                driverUnits
            );

            NationalInstruments.DAQmx.Api.Internal.ShuntCalSelect driverShuntCalSelect;
            NationalInstruments.DAQmx.Api.Internal.BridgeShuntCalSource driverShuntCalSource;
            // shuntCalibrationResistance is passed by ref, so this call can replace the value read
            // just above. That makes the order fixed: the basic calibration query must run first
            // to assign it.
            QueryExtendedBridgeCalibrationInfo(
                sensorName,
                out driverShuntCalSelect,
                out driverShuntCalSource,
                ref shuntCalibrationResistance
            );
            // Shunt select and source are converted only after the extended query has filled their
            // driver values.
            ShuntCalibrationSelect shuntCalSelect = ShuntCalSelectConverter.ConvertValueFromDriver(
                driverShuntCalSelect
            );
            ShuntCalibrationSource shuntCalSource = ShuntCalSourceConverter.ConvertValueFromDriver(
                driverShuntCalSource
            );

            channelParameters = new ChannelParametersWithExcitation(
                sensorName,
                enabled,
                physicalChannel,
                driverTermConfig,
                driverCoupling,
                excitationSource
            );

            // The sixteen constructor arguments are positional, and many of them are doubles or
            // bools. Swapping two of them would still compile but would store values in the wrong
            // fields, so keep this order in step with the constructor.
            sensorParameters = new NationalInstruments.InstrumentFramework.AnalogInput.Bridge.Strain.SensorParameters(
                driverMin,
                driverMax,
                units,
                bridgeConfiguration,
                excitationValue,
                leadResistance,
                enableNullOffset,
                initialVoltage,
                enableShuntCalibration,
                gainAdjustment,
                shuntCalSelect,
                shuntCalSource,
                shuntCalibrationResistance,
                gageFactor,
                gageResistance,
                poissonRatio
            );
            // Strain channels report no scale.
            scaleParameters = null;
        }

        /// <summary>
        /// Writes a pressure channel whose bridge output is mapped to pressure by a two-point
        /// linear scale. The points are built from the sensor's ratiometric sensitivity. It takes
        /// load-cell sensor parameters, the same type the force path uses.
        /// </summary>
        private void ConfigureBridgePressureSensor(
            IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters,
            NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters scaleParameters,
            IUpdateInformation updateInformation
        )
        {
            var channelParameters =
                (ChannelParametersWithExcitation)baseChannelParameters;
            var sensorParameters =
                (NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell.SensorParameters)
                baseSensorParameters;
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource driverExcSource =
                ExcitationSourceConverter.ConvertValueToDriver(
                    channelParameters.ExcitationSource
                );
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 driverBridgeConfig =
                BridgeConfigurationConverter.ConvertValueToDriver(
                    sensorParameters.BridgeConfiguration
                );
            // The same framework Units value is converted twice: once as the channel's pressure
            // units and once as the physical units of the bridge scale. Both converters must
            // therefore accept every unit a pressure sensor can carry.
            NationalInstruments.DAQmx.Api.Internal.PressureUnits driverPressureUnits =
                PressureUnitsConverter.ConvertValueToDriver(
                    sensorParameters.Units
                );
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits driverPhysicalUnits =
                BridgePhysicalUnitsConverter.ConvertValueToDriver(
                    sensorParameters.Units
                );
            // Calculate the min and max in mV/V.
            double twoPointMin = (
                sensorParameters.RatiometricSensitivity
                * sensorParameters.Minimum
            );
            // Both electrical points are the sensitivity times a range end, so the scale is a line
            // through zero. Example: sensitivity 0.02 with Minimum -100 and Maximum 100 gives -2
            // and 2 mV/V, which map back to -100 and 100. A zero sensitivity, or equal Minimum and
            // Maximum, hands the driver two identical electrical points.
            double twoPointMax = (
                sensorParameters.RatiometricSensitivity
                * sensorParameters.Maximum
            );

            // The create path passes the bridge settings and the whole two-point scale in one
            // call. The update branch writes the channel settings first and then the scale points
            // and units as separate properties.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                Task.CreateAIPressureBridgeTwoPointLinChan(
                    channelParameters.Source,
                    channelParameters.Name,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    driverPressureUnits,
                    driverBridgeConfig,
                    driverExcSource,
                    sensorParameters.ExcitationVoltage,
                    sensorParameters.NominalBridgeResistance,
                    twoPointMin,
                    twoPointMax,
                    // Scale electrical units in mV/V
                    NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits.MillivoltsPerVolt,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    driverPhysicalUnits,
                    string.Empty // No Custom Scale
                );
            }
            else
            {
                Task.SetAIPressureUnits(
                    channelParameters.Source,
                    driverPressureUnits
                );
                Task.SetAIMin(
                    channelParameters.Source,
                    sensorParameters.Minimum
                );
                Task.SetAIMax(
                    channelParameters.Source,
                    sensorParameters.Maximum
                );
                Task.SetAIBridgeCfg(
                    channelParameters.Source,
                    driverBridgeConfig
                );
                Task.SetAIExcitSrc(
                    channelParameters.Source,
                    driverExcSource
                );
                Task.SetAIExcitVal(
                    channelParameters.Source,
                    sensorParameters.ExcitationVoltage
                );
                // The nominal bridge resistance written here is what QueryBridgePressureSensor
                // reads back into its gageResistance variable.
                Task.SetAIBridgeNomResistance(
                    channelParameters.Source,
                    sensorParameters.NominalBridgeResistance
                );
                Task.SetAIBridgeTwoPointLinFirstElectricalVal(
                    channelParameters.Source,
                    twoPointMin
                );
                Task.SetAIBridgeTwoPointLinSecondElectricalVal(
                    channelParameters.Source,
                    twoPointMax
                );
                // The electrical units are fixed to mV/V on both paths, matching how twoPointMin
                // and twoPointMax were computed. Changing one without the other would rescale
                // every reading.
                Task.SetAIBridgeElectricalUnits(
                    channelParameters.Source,
                    NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits.MillivoltsPerVolt
                );
                // The physical ends of the scale are the raw range ends, the same values also
                // written as the channel minimum and maximum.
                Task.SetAIBridgeTwoPointLinFirstPhysicalVal(
                    channelParameters.Source,
                    sensorParameters.Minimum
                );
                Task.SetAIBridgeTwoPointLinSecondPhysicalVal(
                    channelParameters.Source,
                    sensorParameters.Maximum
                );
                Task.SetAIBridgePhysicalUnits(
                    channelParameters.Source,
                    driverPhysicalUnits
                );
            }

            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(channelParameters);
            // Bridge calibration runs last, after the channel exists on either path, as on the
            // strain path.
            ConfigureBridgeCalibration(channelParameters, sensorParameters);
        }

        /// <summary>
        /// Reads a bridge pressure channel back into load-cell sensor parameters tagged as a
        /// pressure sensor. The configure path never writes the sensitivity directly, only the
        /// two-point scale derived from it, so it is obtained here from
        /// QueryRatiometricSensitivity.
        /// </summary>
        private void QueryBridgePressureSensor(
            string sensorName,
            out IChannelParameters channelParameters,
            out ISensorParameters sensorParameters,
            out NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters
                scaleParameters
        )
        {
            string physicalChannel;
            bool enabled;
            double driverMin;
            double driverMax;
            TerminalConfiguration driverTermConfig;
            Coupling driverCoupling;
            QueryCommonChannelParameters(
                sensorName,
                out physicalChannel,
                out enabled,
                out driverMin,
                out driverMax,
                out driverTermConfig,
                out driverCoupling
            );

            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 driverBridgeConfig;
            Task.GetAIBridgeCfg(
                sensorName,
                out driverBridgeConfig
            );
            var bridgeConfiguration =
                BridgeConfigurationConverter.ConvertValueFromDriver(
                    driverBridgeConfig
                );

            NationalInstruments.DAQmx.Api.Internal.ExcitationSource driverExcSource;
            Task.GetAIExcitSrc(
                sensorName,
                out driverExcSource
            );
            NationalInstruments.InstrumentFramework.AnalogInput.ExcitationSource excitationSource =
                ExcitationSourceConverter.ConvertValueFromDriver(
                    driverExcSource
                );

            double excitationValue;
            Task.GetAIExcitVal(
                sensorName,
                out excitationValue
            );

            // Retrieve the pressure units.
            NationalInstruments.DAQmx.Api.Internal.PressureUnits driverUnits;
            Task.GetAIPressureUnits(
                sensorName,
                out driverUnits
            );
            // Only the pressure units are read back; the bridge physical units written alongside
            // them are not part of the returned parameters.
            Units units =
                PressureUnitsConverter.ConvertValueFromDriver(
                    driverUnits
                );

            double gageResistance;
            Task.GetAIBridgeNomResistance(
                sensorName,
                out gageResistance
            );

            // Retrieve the ratiometric sensitivity, in mV/V.
            double ratiometricSensitivity;
            // This value feeds the constructor's sensitivity argument, so configuring again with
            // the returned parameters recomputes the two-point values from it.
            QueryRatiometricSensitivity(
                sensorName,
                out ratiometricSensitivity
            );

            bool enableNullOffset;
            double initialVoltage;
            bool enableShuntCalibration;
            double shuntCalibrationResistance;
            double gainAdjustment;
            // The basic calibration query must run before the extended one, which takes
            // shuntCalibrationResistance by ref.
            QueryBridgeCalibrationInfo(
                sensorName,
                out enableNullOffset,
                out initialVoltage,
                out enableShuntCalibration,
                out shuntCalibrationResistance,
                out gainAdjustment
            );

            NationalInstruments.DAQmx.Api.Internal.ShuntCalSelect driverShuntCalSelect;
            NationalInstruments.DAQmx.Api.Internal.BridgeShuntCalSource driverShuntCalSource;
            // shuntCalibrationResistance is passed by ref so this call can replace the value from
            // QueryBridgeCalibrationInfo; that call must come first to assign it.
            QueryExtendedBridgeCalibrationInfo(
                sensorName,
                out driverShuntCalSelect,
                out driverShuntCalSource,
                ref shuntCalibrationResistance
            );
            ShuntCalibrationSelect shuntCalSelect = ShuntCalSelectConverter.ConvertValueFromDriver(
                driverShuntCalSelect
            );
            ShuntCalibrationSource shuntCalSource = ShuntCalSourceConverter.ConvertValueFromDriver(
                driverShuntCalSource
            );

            channelParameters = new ChannelParametersWithExcitation(
                sensorName,
                enabled,
                physicalChannel,
                driverTermConfig,
                driverCoupling,
                excitationSource
            );

            // SensorType.BridgePressure tells the shared load-cell parameter type which sensor it
            // describes, since ConfigureBridgeForceSensor casts to the same class.
            sensorParameters = new NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell.SensorParameters(
                NationalInstruments.InstrumentFramework.AnalogInput.SensorType.BridgePressure,
                driverMin,
                driverMax,
                units,
                bridgeConfiguration,
                excitationValue,
                enableNullOffset,
                initialVoltage,
                enableShuntCalibration,
                gainAdjustment,
                shuntCalSelect,
                shuntCalSource,
                shuntCalibrationResistance,
                ratiometricSensitivity,
                gageResistance
            );

            // Bridge pressure channels report no scale.
            scaleParameters = null;
        }

        /// <summary>
        /// Follows the same steps as ConfigureBridgePressureSensor, with force units and the
        /// force-bridge create call in place of the pressure ones. The two methods must be changed
        /// together to keep them in step.
        /// </summary>
        private void ConfigureBridgeForceSensor(
            IChannelParameters baseChannelParameters,
            ISensorParameters baseSensorParameters,
            NationalInstruments.InstrumentFramework.AnalogInput.Scale.IScaleParameters
                scaleParameters,
            IUpdateInformation updateInformation
        )
        {
            var channelParameters =
                (ChannelParametersWithExcitation)baseChannelParameters;
            var sensorParameters =
                (NationalInstruments.InstrumentFramework.AnalogInput.Bridge.LoadCell.SensorParameters)
                baseSensorParameters;
            NationalInstruments.DAQmx.Api.Internal.ExcitationSource driverExcSource =
                ExcitationSourceConverter.ConvertValueToDriver(
                    channelParameters.ExcitationSource
                );
            NationalInstruments.DAQmx.Api.Internal.BridgeConfiguration1 driverBridgeConfig =
                BridgeConfigurationConverter.ConvertValueToDriver(
                    sensorParameters.BridgeConfiguration
                );
            // Force units and bridge physical units both come from sensorParameters.Units, so both
            // converters must accept the force sensor's unit.
            NationalInstruments.DAQmx.Api.Internal.ForceUnits driverForceUnits =
                ForceUnitsConverter.ConvertValueToDriver(sensorParameters.Units);
            NationalInstruments.DAQmx.Api.Internal.BridgePhysicalUnits driverPhysicalUnits =
                BridgePhysicalUnitsConverter.ConvertValueToDriver(
                    sensorParameters.Units
                );
            // Calculate the min and max in mV/V.
            double twoPointMin = (
                sensorParameters.RatiometricSensitivity
                * sensorParameters.Minimum
            );
            // Example: sensitivity 2 with range 0 to 10 gives electrical points 0 and 20 mV/V for
            // physical values 0 and 10.
            double twoPointMax = (
                sensorParameters.RatiometricSensitivity
                * sensorParameters.Maximum
            );

            // The create path passes everything in one CreateAIForceBridgeTwoPointLinChan call.
            // The update branch writes the same settings one property at a time, in the same order
            // as the pressure path.
            if (ShouldReconfigureChannel(updateInformation, channelParameters))
            {
                Task.CreateAIForceBridgeTwoPointLinChan(
                    channelParameters.Source,
                    channelParameters.Name,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    driverForceUnits,
                    driverBridgeConfig,
                    driverExcSource,
                    sensorParameters.ExcitationVoltage,
                    sensorParameters.NominalBridgeResistance,
                    twoPointMin,
                    twoPointMax,
                    // Scale electrical units in mV/V
                    NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits.MillivoltsPerVolt,
                    sensorParameters.Minimum,
                    sensorParameters.Maximum,
                    driverPhysicalUnits,
                    string.Empty // No Custom Scale
                );
            }
            else
            {
                Task.SetAIForceUnits(
                    channelParameters.Source,
                    driverForceUnits
                );
                Task.SetAIMin(
                    channelParameters.Source,
                    sensorParameters.Minimum
                );
                Task.SetAIMax(
                    channelParameters.Source,
                    sensorParameters.Maximum
                );
                Task.SetAIBridgeCfg(
                    channelParameters.Source,
                    driverBridgeConfig
                );
                Task.SetAIExcitSrc(
                    channelParameters.Source,
                    driverExcSource
                );
                Task.SetAIExcitVal(
                    channelParameters.Source,
                    sensorParameters.ExcitationVoltage
                );
                Task.SetAIBridgeNomResistance(
                    channelParameters.Source,
                    sensorParameters.NominalBridgeResistance
                );
                Task.SetAIBridgeTwoPointLinFirstElectricalVal(
                    channelParameters.Source,
                    twoPointMin
                );
                Task.SetAIBridgeTwoPointLinSecondElectricalVal(
                    channelParameters.Source,
                    twoPointMax
                );
                // mV/V is fixed here as in the create call, matching the units of twoPointMin and
                // twoPointMax.
                Task.SetAIBridgeElectricalUnits(
                    channelParameters.Source,
                    NationalInstruments.DAQmx.Api.Internal.BridgeElectricalUnits.MillivoltsPerVolt
                );
                Task.SetAIBridgeTwoPointLinFirstPhysicalVal(
                    channelParameters.Source,
                    sensorParameters.Minimum
                );
                Task.SetAIBridgeTwoPointLinSecondPhysicalVal(
                    channelParameters.Source,
                    sensorParameters.Maximum
                );
                Task.SetAIBridgePhysicalUnits(
                    channelParameters.Source,
                    driverPhysicalUnits
                );
            }

            ConfigureTerminalConfiguration(channelParameters);
            ConfigureCoupling(channelParameters);
            // Bridge calibration is applied last, once the channel exists and its terminal
            // configuration and coupling are set.
            ConfigureBridgeCalibration(channelParameters, sensorParameters);
        }

        #endregion
    }
}
