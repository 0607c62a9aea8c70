/*
 * Implements a task's analog input calls against the simulated driver. Every call goes through the
 * taskHandle field, and every driver status goes to Check. Channel creation funnels through
 * CreateAIChannel: each public creator sets AIMeasType first and then lists its own arguments as
 * name-value pairs, and per-channel getters and setters later find them under the same property
 * names. Task-level trigger and read properties take no channel, and reset calls clear one channel
 * property. InternalReadAnalogWaveform fills a caller's buffer and stamps waveform start times,
 * and three calibration methods share one driver entry.
 */
using System;
using NationalInstruments.DAQmx.Simulated;

namespace NationalInstruments.DAQmx.Api.Internal;

/// <summary>
/// The analog-input calls of a task: each passes its status to DaqException.ThrowOnError. A created
/// channel keeps each argument under the name of the property that reads it back.
/// </summary>
internal sealed partial class DaqTask
{
    /// <summary>
    /// Each tuple pairs a driver property name with its value, and the params array keeps the
    /// caller's order. AIMeasType, which every creator lists first, therefore reaches Properties
    /// first. nameToAssignToChannel is the name every per-channel getter, setter and reset must be
    /// given afterwards; physicalChannel names the hardware source, such as Dev1/ai0. Creation is a
    /// single driver call, so a rejected creation yields one status for Check.
    /// </summary>
    private void CreateAIChannel(string physicalChannel, string nameToAssignToChannel, params (string Name, object Value)[] properties) => Check(SimulatedDriver.CreateChannel(taskHandle, "AI", physicalChannel, nameToAssignToChannel, Properties(properties)));

    /// <summary>
    /// Creates a voltage channel with terminal configuration, limits, units and a custom scale
    /// name. The scale name is stored as given under AICustomScaleName, the property that
    /// GetAICustomScaleName reads and ResetAICustomScaleName clears.
    /// </summary>
    public void CreateAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Voltage), ("AITermCfg", terminalConfig), ("AIMin", minVal), ("AIMax", maxVal), ("AIVoltageUnits", units), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a charge channel with the same shape as the voltage creator. Its units go under
    /// AIChargeUnits, so they are read back with GetAIChargeUnits rather than GetAIVoltageUnits.
    /// </summary>
    public void CreateAIChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ChargeUnits units, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Charge), ("AITermCfg", terminalConfig), ("AIMin", minVal), ("AIMax", maxVal), ("AIChargeUnits", units), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a current channel, adding the shunt location and external shunt resistance as
    /// AICurrentShuntLoc and AICurrentShuntResistance. Both are stored unconditionally:
    /// extShuntResistorVal is written whatever location is passed.
    /// </summary>
    public void CreateAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Current), ("AITermCfg", terminalConfig), ("AIMin", minVal), ("AIMax", maxVal), ("AICurrentUnits", units), ("AICurrentShuntLoc", shuntResistorLoc), ("AICurrentShuntResistance", extShuntResistorVal), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a resistance channel, which stores no terminal configuration. Excitation goes under
    /// AIExcitSrc and AIExcitVal, keys the voltage-excited creators also use, so GetAIExcitSrc and
    /// GetAIExcitVal return current or voltage excitation depending on which creator made the
    /// channel.
    /// </summary>
    public void CreateAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ResistanceUnits2 units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Resistance), ("AIMin", minVal), ("AIMax", maxVal), ("AIResistanceUnits", units), ("AIResistanceCfg", resistanceConfig), ("AIExcitSrc", currentExcitSource), ("AIExcitVal", currentExcitVal), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates an RTD channel. Units go under AITempUnits, the key thermocouple and thermistor
    /// channels share, and r0 goes under AIRTDR0. No custom scale name is stored for RTD,
    /// thermocouple or thermistor channels. The AIRTDA, AIRTDB and AIRTDC coefficients are not
    /// written here; only their own setters write them.
    /// </summary>
    public void CreateAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, RTDType1 rtdType, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double r0) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Rtd), ("AIMin", minVal), ("AIMax", maxVal), ("AITempUnits", units), ("AIRTDType", rtdType), ("AIResistanceCfg", resistanceConfig), ("AIExcitSrc", currentExcitSource), ("AIExcitVal", currentExcitVal), ("AIRTDR0", r0));

    /// <summary>
    /// Creates a thermocouple channel, which stores neither excitation nor terminal configuration.
    /// The cold-junction source, value and channel are all stored, whatever source is chosen.
    /// </summary>
    public void CreateAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ThermocoupleType1 thermocoupleType, CJCSource1 cjcSource, double cjcVal, string cjcChannel) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Thermocouple), ("AIMin", minVal), ("AIMax", maxVal), ("AITempUnits", units), ("AIThrmcplType", thermocoupleType), ("AIThrmcplCJCSrc", cjcSource), ("AIThrmcplCJCVal", cjcVal), ("AIThrmcplCJCChan", cjcChannel));

    /// <summary>
    /// Creates a current-excited thermistor. It stores coefficients a, b and c as AIThrmstrA,
    /// AIThrmstrB and AIThrmstrC, and fixes AIExcitVoltageOrCurrent to Current. The voltage-excited
    /// creator stores the same Thermistor measurement type, so this flag is the stored property
    /// that tells the two apart.
    /// </summary>
    public void CreateAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double a, double b, double c) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Thermistor), ("AIMin", minVal), ("AIMax", maxVal), ("AITempUnits", units), ("AIResistanceCfg", resistanceConfig), ("AIExcitSrc", currentExcitSource), ("AIExcitVal", currentExcitVal), ("AIThrmstrA", a), ("AIThrmstrB", b), ("AIThrmstrC", c), ("AIExcitVoltageOrCurrent", ExcitationVoltageOrCurrent.Current));

    /// <summary>
    /// Creates a voltage-excited thermistor: the same properties as the current-excited creator,
    /// plus r1 under AIThrmstrR1, with AIExcitVoltageOrCurrent fixed to Voltage. For a channel made
    /// here, GetAIExcitVoltageOrCurrent reads back Voltage, while GetAIMeasType reads Thermistor
    /// for both creators.
    /// </summary>
    public void CreateAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double a, double b, double c, double r1) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Thermistor), ("AIMin", minVal), ("AIMax", maxVal), ("AITempUnits", units), ("AIResistanceCfg", resistanceConfig), ("AIExcitSrc", voltageExcitSource), ("AIExcitVal", voltageExcitVal), ("AIThrmstrA", a), ("AIThrmstrB", b), ("AIThrmstrC", c), ("AIThrmstrR1", r1), ("AIExcitVoltageOrCurrent", ExcitationVoltageOrCurrent.Voltage));

    /// <summary>
    /// Creates a strain gage channel. Its bridge arrangement goes under AIStrainGageCfg, not
    /// AIBridgeCfg. The initial bridge voltage and nominal gage resistance go under
    /// AIBridgeInitialVoltage and AIBridgeNomResistance, keys shared with the bridge creators. The
    /// gage factor, Poisson ratio and lead wire resistance each have their own key.
    /// </summary>
    public void CreateAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double initialBridgeVoltage, double nominalGageResistance, double poissonRatio, double leadWireResistance, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.StrainGage), ("AIMin", minVal), ("AIMax", maxVal), ("AIStrainUnits", units), ("AIStrainGageCfg", strainConfig), ("AIExcitSrc", voltageExcitSource), ("AIExcitVal", voltageExcitVal), ("AIStrainGageGageFactor", gageFactor), ("AIBridgeInitialVoltage", initialBridgeVoltage), ("AIBridgeNomResistance", nominalGageResistance), ("AIStrainGagePoissonRatio", poissonRatio), ("AILeadWireResistance", leadWireResistance), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a force bridge with two-point linear scaling. The two electrical values, the two
    /// physical values and the units of each are stored as six separate properties, and the
    /// matching setters change them one at a time. Among this creator and the pressure and torque
    /// ones, only AIMeasType and the units key differ; the rest of the list is identical.
    /// </summary>
    public void CreateAIForceBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.ForceBridge), ("AIMin", minVal), ("AIMax", maxVal), ("AIForceUnits", units), ("AIBridgeCfg", bridgeConfig), ("AIExcitSrc", voltageExcitSource), ("AIExcitVal", voltageExcitVal), ("AIBridgeNomResistance", nominalBridgeResistance), ("AIBridgeTwoPointLinFirstElectricalVal", firstElectricalVal), ("AIBridgeTwoPointLinSecondElectricalVal", secondElectricalVal), ("AIBridgeElectricalUnits", electricalUnits), ("AIBridgeTwoPointLinFirstPhysicalVal", firstPhysicalVal), ("AIBridgeTwoPointLinSecondPhysicalVal", secondPhysicalVal), ("AIBridgePhysicalUnits", physicalUnits), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a pressure bridge: AIMeasType is PressureBridge and units go under AIPressureUnits,
    /// read back by GetAIPressureUnits. Every other key matches the force bridge creator.
    /// </summary>
    public void CreateAIPressureBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.PressureBridge), ("AIMin", minVal), ("AIMax", maxVal), ("AIPressureUnits", units), ("AIBridgeCfg", bridgeConfig), ("AIExcitSrc", voltageExcitSource), ("AIExcitVal", voltageExcitVal), ("AIBridgeNomResistance", nominalBridgeResistance), ("AIBridgeTwoPointLinFirstElectricalVal", firstElectricalVal), ("AIBridgeTwoPointLinSecondElectricalVal", secondElectricalVal), ("AIBridgeElectricalUnits", electricalUnits), ("AIBridgeTwoPointLinFirstPhysicalVal", firstPhysicalVal), ("AIBridgeTwoPointLinSecondPhysicalVal", secondPhysicalVal), ("AIBridgePhysicalUnits", physicalUnits), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a torque bridge: AIMeasType is TorqueBridge and units go under AITorqueUnits. The
    /// remaining keys, including the shared AIBridgeCfg and AIBridgeNomResistance, are those of the
    /// force bridge creator.
    /// </summary>
    public void CreateAITorqueBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.TorqueBridge), ("AIMin", minVal), ("AIMax", maxVal), ("AITorqueUnits", units), ("AIBridgeCfg", bridgeConfig), ("AIExcitSrc", voltageExcitSource), ("AIExcitVal", voltageExcitVal), ("AIBridgeNomResistance", nominalBridgeResistance), ("AIBridgeTwoPointLinFirstElectricalVal", firstElectricalVal), ("AIBridgeTwoPointLinSecondElectricalVal", secondElectricalVal), ("AIBridgeElectricalUnits", electricalUnits), ("AIBridgeTwoPointLinFirstPhysicalVal", firstPhysicalVal), ("AIBridgeTwoPointLinSecondPhysicalVal", secondPhysicalVal), ("AIBridgePhysicalUnits", physicalUnits), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates an IEPE accelerometer. All three accelerometer creators store units under
    /// AIAccelUnits, but each uses its own sensitivity keys. This one uses AIAccelSensitivity and
    /// AIAccelSensitivityUnits, so only GetAIAccelSensitivity and GetAIAccelSensitivityUnits read
    /// its sensitivity back. Current excitation goes under the shared excitation keys.
    /// </summary>
    public void CreateAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Accelerometer), ("AITermCfg", terminalConfig), ("AIMin", minVal), ("AIMax", maxVal), ("AIAccelUnits", units), ("AIAccelSensitivity", sensitivity), ("AIAccelSensitivityUnits", sensitivityUnits), ("AIExcitSrc", currentExcitSource), ("AIExcitVal", currentExcitVal), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a four-wire DC voltage accelerometer. Sensitivity goes under the
    /// AIAccel4WireDCVoltage keys. useExcitForScaling is an int stored as AIExcitUseForScaling, the
    /// same key the voltage-with-excitation creator writes.
    /// </summary>
    public void CreateAIAccel4WireDCVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.AccelerationFourWireDCVoltage), ("AITermCfg", terminalConfig), ("AIMin", minVal), ("AIMax", maxVal), ("AIAccelUnits", units), ("AIAccel4WireDCVoltageSensitivity", sensitivity), ("AIAccel4WireDCVoltageSensitivityUnits", sensitivityUnits), ("AIExcitSrc", voltageExcitSource), ("AIExcitVal", voltageExcitVal), ("AIExcitUseForScaling", useExcitForScaling), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a charge accelerometer, which stores no excitation. Its sensitivity uses the
    /// AIAccelChargeSensitivity keys, the third separate set among the accelerometer creators.
    /// </summary>
    public void CreateAIAccelChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelChargeSensitivityUnits sensitivityUnits, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.AccelerationCharge), ("AITermCfg", terminalConfig), ("AIMin", minVal), ("AIMax", maxVal), ("AIAccelUnits", units), ("AIAccelChargeSensitivity", sensitivity), ("AIAccelChargeSensitivityUnits", sensitivityUnits), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a velocity IEPE sensor with terminal configuration, current excitation, and units
    /// and sensitivity under AIVelocity keys.
    /// </summary>
    public void CreateAIVelocityIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VelocityUnits units, double sensitivity, VelocityIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.VelocityIepeSensor), ("AITermCfg", terminalConfig), ("AIMin", minVal), ("AIMax", maxVal), ("AIVelocityUnits", units), ("AIVelocityIEPESensorSensitivity", sensitivity), ("AIVelocityIEPESensorSensitivityUnits", sensitivityUnits), ("AIExcitSrc", currentExcitSource), ("AIExcitVal", currentExcitVal), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a force IEPE sensor. Units go under AIForceUnits, the key the force bridge creator
    /// also writes; sensitivity and its units use AIForceIEPESensorSensitivity keys.
    /// </summary>
    public void CreateAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, double sensitivity, ForceIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.ForceIepeSensor), ("AITermCfg", terminalConfig), ("AIMin", minVal), ("AIMax", maxVal), ("AIForceUnits", units), ("AIForceIEPESensorSensitivity", sensitivity), ("AIForceIEPESensorSensitivityUnits", sensitivityUnits), ("AIExcitSrc", currentExcitSource), ("AIExcitVal", currentExcitVal), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a microphone channel, the only creator here that stores no AIMin or AIMax. It stores
    /// the maximum sound pressure level instead, under the key
    /// SetAISoundPressureMaxSoundPressureLvl also writes.
    /// </summary>
    public void CreateAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double micSensitivity, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Microphone), ("AITermCfg", terminalConfig), ("AISoundPressureUnits", units), ("AIMicrophoneSensitivity", micSensitivity), ("AISoundPressureMaxSoundPressureLvl", maxSndPressLevel), ("AIExcitSrc", currentExcitSource), ("AIExcitVal", currentExcitVal), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates an eddy current proximity probe, which stores neither excitation nor terminal
    /// configuration. Units and the two sensitivity properties use AIEddyCurrentProxProbe keys.
    /// </summary>
    public void CreateAIPosEddyCurrProxProbeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, EddyCurrentProxProbeSensitivityUnits sensitivityUnits, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.EddyCurrentProximityProbe), ("AIMin", minVal), ("AIMax", maxVal), ("AIEddyCurrentProxProbeUnits", units), ("AIEddyCurrentProxProbeSensitivity", sensitivity), ("AIEddyCurrentProxProbeSensitivityUnits", sensitivityUnits), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates an LVDT channel. Voltage excitation uses the shared source and value keys. The
    /// excitation frequency and wire mode go under AIACExcitFreq and AIACExcitWireMode, which the
    /// RVDT creator shares. Units and sensitivity use AILVDT keys.
    /// </summary>
    public void CreateAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, LVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode acExcitWireMode, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Lvdt), ("AIMin", minVal), ("AIMax", maxVal), ("AILVDTUnits", units), ("AILVDTSensitivity", sensitivity), ("AILVDTSensitivityUnits", sensitivityUnits), ("AIExcitSrc", voltageExcitSource), ("AIExcitVal", voltageExcitVal), ("AIACExcitFreq", voltageExcitFreq), ("AIACExcitWireMode", acExcitWireMode), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates an RVDT channel, laid out like the LVDT creator but with AIRVDT keys for units and
    /// sensitivity, and with angle units instead of length units.
    /// </summary>
    public void CreateAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, double sensitivity, RVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode acExcitWireMode, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.Rvdt), ("AIMin", minVal), ("AIMax", maxVal), ("AIRVDTUnits", units), ("AIRVDTSensitivity", sensitivity), ("AIRVDTSensitivityUnits", sensitivityUnits), ("AIExcitSrc", voltageExcitSource), ("AIExcitVal", voltageExcitVal), ("AIACExcitFreq", voltageExcitFreq), ("AIACExcitWireMode", acExcitWireMode), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// Creates a voltage channel with excitation. It stores a bridge configuration under
    /// AIBridgeCfg, as the bridge creators do, and useExcitForScaling as an int. Its AIMeasType is
    /// VoltageCustomWithExcitation, so GetAIMeasType tells it from a plain voltage channel even
    /// though both store AIVoltageUnits.
    /// </summary>
    public void CreateAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName) => CreateAIChannel(physicalChannel, nameToAssignToChannel, ("AIMeasType", AIMeasurementType.VoltageCustomWithExcitation), ("AITermCfg", terminalConfig), ("AIMin", minVal), ("AIMax", maxVal), ("AIVoltageUnits", units), ("AIBridgeCfg", bridgeConfig), ("AIExcitSrc", voltageExcitSource), ("AIExcitVal", voltageExcitVal), ("AIExcitUseForScaling", useExcitForScaling), ("AICustomScaleName", customScaleName));

    /// <summary>
    /// All per-channel getters follow this pattern: channel is the name given at creation, and the
    /// property name is fixed per method. The driver fills data before Check sees the status, so if
    /// Check throws, the caller never gets the value. The getters below differ only in name and out
    /// type.
    /// </summary>
    public void GetAIACExcitFreq(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIACExcitFreq", out data));

    public void GetAIACExcitWireMode(string channel, out ACExcitWireMode data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIACExcitWireMode", out data));

    /// <summary>
    /// The custom timing mode is a raw uint, while GetAIADCTimingMode returns an ADCTimingMode
    /// enum.
    /// </summary>
    public void GetAIADCCustomTimingMode(string channel, out uint data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIADCCustomTimingMode", out data));

    public void GetAIADCTimingMode(string channel, out ADCTimingMode data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIADCTimingMode", out data));

    /// <summary>
    /// The accelerometer getters come in three sensitivity sets, one for each accelerometer
    /// creator; GetAIAccelUnits serves all three.
    /// </summary>
    public void GetAIAccel4WireDCVoltageSensitivity(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIAccel4WireDCVoltageSensitivity", out data));

    public void GetAIAccel4WireDCVoltageSensitivityUnits(string channel, out AccelSensitivityUnits1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIAccel4WireDCVoltageSensitivityUnits", out data));

    public void GetAIAccelChargeSensitivity(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIAccelChargeSensitivity", out data));

    public void GetAIAccelChargeSensitivityUnits(string channel, out AccelChargeSensitivityUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIAccelChargeSensitivityUnits", out data));

    public void GetAIAccelSensitivity(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIAccelSensitivity", out data));

    public void GetAIAccelSensitivityUnits(string channel, out AccelSensitivityUnits1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIAccelSensitivityUnits", out data));

    public void GetAIAccelUnits(string channel, out AccelUnits2 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIAccelUnits", out data));

    /// <summary>
    /// Reads what the bridge creators and the voltage-with-excitation creator stored. Strain
    /// channels keep their arrangement under AIStrainGageCfg, which GetAIStrainGageCfg reads.
    /// </summary>
    public void GetAIBridgeCfg(string channel, out BridgeConfiguration1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeCfg", out data));

    /// <summary>
    /// Reads the initial bridge voltage that the strain creator stores and that
    /// SetAIBridgeInitialVoltage can overwrite.
    /// </summary>
    public void GetAIBridgeInitialVoltage(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeInitialVoltage", out data));

    public void GetAIBridgeNomResistance(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeNomResistance", out data));

    /// <summary>
    /// No creator stores the shunt calibration gain adjustment; SetAIBridgeShuntCalGainAdjust
    /// writes this key.
    /// </summary>
    public void GetAIBridgeShuntCalGainAdjust(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeShuntCalGainAdjust", out data));

    /// <summary>
    /// The shunt calibration settings are a select value, a resistance and a source for shunt A,
    /// and only a resistance for shunt B.
    /// </summary>
    public void GetAIBridgeShuntCalSelect(string channel, out ShuntCalSelect data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeShuntCalSelect", out data));

    public void GetAIBridgeShuntCalShuntCalAResistance(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeShuntCalShuntCalAResistance", out data));

    public void GetAIBridgeShuntCalShuntCalASrc(string channel, out BridgeShuntCalSource data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeShuntCalShuntCalASrc", out data));

    public void GetAIBridgeShuntCalShuntCalBResistance(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeShuntCalShuntCalBResistance", out data));

    /// <summary>
    /// Each two-point linearization point is read with its own driver call. The electrical and
    /// physical units the creators store beside them are written by SetAIBridgeElectricalUnits and
    /// SetAIBridgePhysicalUnits.
    /// </summary>
    public void GetAIBridgeTwoPointLinFirstElectricalVal(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeTwoPointLinFirstElectricalVal", out data));

    public void GetAIBridgeTwoPointLinFirstPhysicalVal(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeTwoPointLinFirstPhysicalVal", out data));

    public void GetAIBridgeTwoPointLinSecondElectricalVal(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeTwoPointLinSecondElectricalVal", out data));

    public void GetAIBridgeTwoPointLinSecondPhysicalVal(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIBridgeTwoPointLinSecondPhysicalVal", out data));

    public void GetAIChargeUnits(string channel, out ChargeUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIChargeUnits", out data));

    /// <summary>
    /// On/off properties such as chop, filter, fault detection and excitation-for-scaling are
    /// passed as int, the type the creators take for useExcitForScaling.
    /// </summary>
    public void GetAIChopEnable(string channel, out int data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIChopEnable", out data));

    public void GetAICoupling(string channel, out Coupling1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AICoupling", out data));

    /// <summary>
    /// Shunt location and resistance are read as the current channel creator or their setters
    /// stored them.
    /// </summary>
    public void GetAICurrentShuntLoc(string channel, out CurrentShuntResistorLocation1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AICurrentShuntLoc", out data));

    public void GetAICurrentShuntResistance(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AICurrentShuntResistance", out data));

    public void GetAICurrentUnits(string channel, out CurrentUnits1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AICurrentUnits", out data));

    /// <summary>
    /// Returns the stored scale name as a string; ResetAICustomScaleName clears it without writing
    /// a new value.
    /// </summary>
    public void GetAICustomScaleName(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AICustomScaleName", out data));

    public void GetAIEddyCurrentProxProbeSensitivity(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIEddyCurrentProxProbeSensitivity", out data));

    public void GetAIEddyCurrentProxProbeSensitivityUnits(string channel, out EddyCurrentProxProbeSensitivityUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIEddyCurrentProxProbeSensitivityUnits", out data));

    public void GetAIEddyCurrentProxProbeUnits(string channel, out LengthUnits2 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIEddyCurrentProxProbeUnits", out data));

    /// <summary>
    /// AIExcitSrc and AIExcitVal are shared by current- and voltage-excited types, so what the
    /// value means depends on the channel's measurement type.
    /// </summary>
    public void GetAIExcitSrc(string channel, out ExcitationSource data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIExcitSrc", out data));

    public void GetAIExcitUseForScaling(string channel, out int data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIExcitUseForScaling", out data));

    public void GetAIExcitVal(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIExcitVal", out data));

    /// <summary>
    /// Only the two thermistor creators store this flag, as Current or Voltage.
    /// </summary>
    public void GetAIExcitVoltageOrCurrent(string channel, out ExcitationVoltageOrCurrent data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIExcitVoltageOrCurrent", out data));

    /// <summary>
    /// The filter settings are an int enable, a double frequency, a uint order and an enum
    /// response. Frequency, order and response each have a reset call; the enable flag has only get
    /// and set.
    /// </summary>
    public void GetAIFilterEnable(string channel, out int data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIFilterEnable", out data));

    public void GetAIFilterFreq(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIFilterFreq", out data));

    public void GetAIFilterOrder(string channel, out uint data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIFilterOrder", out data));

    public void GetAIFilterResponse(string channel, out FilterResponse1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIFilterResponse", out data));

    public void GetAIForceIEPESensorSensitivity(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIForceIEPESensorSensitivity", out data));

    public void GetAIForceIEPESensorSensitivityUnits(string channel, out ForceIEPESensorSensitivityUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIForceIEPESensorSensitivityUnits", out data));

    public void GetAIForceUnits(string channel, out ForceUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIForceUnits", out data));

    /// <summary>
    /// Input-limit fault detection is set per channel as an enable flag with lower and upper
    /// limits. Which channels are affected is reported at task level by
    /// GetReadInputLimitsFaultChans and its Exist flag.
    /// </summary>
    public void GetAIInputLimitsFaultDetectEnable(string channel, out int data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIInputLimitsFaultDetectEnable", out data));

    public void GetAIInputLimitsFaultDetectLowerLimit(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIInputLimitsFaultDetectLowerLimit", out data));

    public void GetAIInputLimitsFaultDetectUpperLimit(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIInputLimitsFaultDetectUpperLimit", out data));

    public void GetAILVDTSensitivity(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AILVDTSensitivity", out data));

    public void GetAILVDTUnits(string channel, out LengthUnits2 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AILVDTUnits", out data));

    public void GetAILeadWireResistance(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AILeadWireResistance", out data));

    /// <summary>
    /// AIMax and AIMin hold maxVal and minVal from every creator except the microphone one, which
    /// stores neither.
    /// </summary>
    public void GetAIMax(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIMax", out data));

    /// <summary>
    /// AIMeasType is the first property every creator stores; for example, a channel from
    /// CreateAIRTDChan reads back Rtd. Both thermistor creators store Thermistor, so this value
    /// alone does not separate them.
    /// </summary>
    public void GetAIMeasType(string channel, out AIMeasurementType data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIMeasType", out data));

    public void GetAIMicrophoneSensitivity(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIMicrophoneSensitivity", out data));

    public void GetAIMin(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIMin", out data));

    /// <summary>
    /// The power supply fault enable is per channel; GetReadPowerSupplyFaultChans and its Exist
    /// flag report at task level.
    /// </summary>
    public void GetAIPowerSupplyFaultDetectEnable(string channel, out int data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIPowerSupplyFaultDetectEnable", out data));

    public void GetAIPressureUnits(string channel, out PressureUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIPressureUnits", out data));

    /// <summary>
    /// RTD coefficients A, B and C are written only by their setters; R0 is also stored by the RTD
    /// creator.
    /// </summary>
    public void GetAIRTDA(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIRTDA", out data));

    public void GetAIRTDB(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIRTDB", out data));

    public void GetAIRTDC(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIRTDC", out data));

    public void GetAIRTDR0(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIRTDR0", out data));

    public void GetAIRTDType(string channel, out RTDType1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIRTDType", out data));

    public void GetAIRVDTSensitivity(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIRVDTSensitivity", out data));

    public void GetAIRVDTUnits(string channel, out AngleUnits1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIRVDTUnits", out data));

    /// <summary>
    /// The resistance configuration is stored by the resistance, RTD and both thermistor creators.
    /// </summary>
    public void GetAIResistanceCfg(string channel, out ResistanceConfiguration data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIResistanceCfg", out data));

    public void GetAIResistanceUnits(string channel, out ResistanceUnits1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIResistanceUnits", out data));

    public void GetAISoundPressureUnits(string channel, out SoundPressureUnits1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AISoundPressureUnits", out data));

    /// <summary>
    /// Reads the strain gage bridge type, which is kept apart from the AIBridgeCfg key the other
    /// bridge types use.
    /// </summary>
    public void GetAIStrainGageCfg(string channel, out StrainGageBridgeType1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIStrainGageCfg", out data));

    public void GetAIStrainGageGageFactor(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIStrainGageGageFactor", out data));

    public void GetAIStrainGagePoissonRatio(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIStrainGagePoissonRatio", out data));

    public void GetAIStrainUnits(string channel, out StrainUnits1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIStrainUnits", out data));

    public void GetAITempUnits(string channel, out TemperatureUnits1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AITempUnits", out data));

    /// <summary>
    /// Terminal configuration is stored only by creators that take terminalConfig, and
    /// ResetAITermCfg clears it.
    /// </summary>
    public void GetAITermCfg(string channel, out InputTermCfg data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AITermCfg", out data));

    /// <summary>
    /// The thermocouple creator stores the cold-junction channel, source and value whatever source
    /// was chosen.
    /// </summary>
    public void GetAIThrmcplCJCChan(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIThrmcplCJCChan", out data));

    public void GetAIThrmcplCJCSrc(string channel, out CJCSource1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIThrmcplCJCSrc", out data));

    public void GetAIThrmcplCJCVal(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIThrmcplCJCVal", out data));

    public void GetAIThrmcplType(string channel, out ThermocoupleType1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIThrmcplType", out data));

    /// <summary>
    /// Thermistor coefficients may come from either thermistor creator; R1 is stored only by the
    /// voltage-excited one.
    /// </summary>
    public void GetAIThrmstrA(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIThrmstrA", out data));

    public void GetAIThrmstrB(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIThrmstrB", out data));

    public void GetAIThrmstrC(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIThrmstrC", out data));

    public void GetAIThrmstrR1(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIThrmstrR1", out data));

    public void GetAITorqueUnits(string channel, out TorqueUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AITorqueUnits", out data));

    public void GetAIVelocityIEPESensorSensitivity(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIVelocityIEPESensorSensitivity", out data));

    public void GetAIVelocityIEPESensorSensitivityUnits(string channel, out VelocityIEPESensorSensitivityUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIVelocityIEPESensorSensitivityUnits", out data));

    public void GetAIVelocityUnits(string channel, out VelocityUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIVelocityUnits", out data));

    public void GetAIVoltageUnits(string channel, out VoltageUnits1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "AIVoltageUnits", out data));

    /// <summary>
    /// Task-level getters take no channel and use GetTaskProperty, so the value belongs to the task
    /// as a whole. The analog edge triggers come in reference and start sets, each with a level,
    /// slope and source.
    /// </summary>
    public void GetAnlgEdgeRefTrigLvl(out double data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgEdgeRefTrigLvl", out data));

    public void GetAnlgEdgeRefTrigSlope(out Slope1 data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgEdgeRefTrigSlope", out data));

    public void GetAnlgEdgeRefTrigSrc(out string data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgEdgeRefTrigSrc", out data));

    public void GetAnlgEdgeStartTrigLvl(out double data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgEdgeStartTrigLvl", out data));

    public void GetAnlgEdgeStartTrigSlope(out Slope1 data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgEdgeStartTrigSlope", out data));

    public void GetAnlgEdgeStartTrigSrc(out string data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgEdgeStartTrigSrc", out data));

    /// <summary>
    /// The analog window start trigger has bottom and top bounds, a source, and a
    /// WindowTriggerCondition1 for when it fires.
    /// </summary>
    public void GetAnlgWinStartTrigBtm(out double data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgWinStartTrigBtm", out data));

    public void GetAnlgWinStartTrigSrc(out string data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgWinStartTrigSrc", out data));

    public void GetAnlgWinStartTrigTop(out double data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgWinStartTrigTop", out data));

    public void GetAnlgWinStartTrigWhen(out WindowTriggerCondition1 data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "AnlgWinStartTrigWhen", out data));

    /// <summary>
    /// Digital edge triggers, for both reference and start, have only an edge and a source.
    /// </summary>
    public void GetDigEdgeRefTrigEdge(out Edge1 data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "DigEdgeRefTrigEdge", out data));

    public void GetDigEdgeRefTrigSrc(out string data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "DigEdgeRefTrigSrc", out data));

    public void GetDigEdgeStartTrigEdge(out Edge1 data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "DigEdgeStartTrigEdge", out data));

    public void GetDigEdgeStartTrigSrc(out string data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "DigEdgeStartTrigSrc", out data));

    /// <summary>
    /// Faults are reported in pairs: each Exist property is an int flag, and its companion returns
    /// the affected channels as one string.
    /// </summary>
    public void GetReadInputLimitsFaultChans(out string data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "ReadInputLimitsFaultChans", out data));

    public void GetReadInputLimitsFaultChansExist(out int data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "ReadInputLimitsFaultChansExist", out data));

    public void GetReadOvercurrentChans(out string data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "ReadOvercurrentChans", out data));

    public void GetReadOvercurrentChansExist(out int data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "ReadOvercurrentChansExist", out data));

    public void GetReadPowerSupplyFaultChans(out string data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "ReadPowerSupplyFaultChans", out data));

    public void GetReadPowerSupplyFaultChansExist(out int data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "ReadPowerSupplyFaultChansExist", out data));

    /// <summary>
    /// The pretrigger sample count is a uint and goes with the reference trigger type that
    /// GetRefTrigType reads.
    /// </summary>
    public void GetRefTrigPretrigSamples(out uint data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "RefTrigPretrigSamples", out data));

    public void GetRefTrigType(out TriggerType8 data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "RefTrigType", out data));

    /// <summary>
    /// The sample clock timebase rate has a getter but no matching setter in this class.
    /// </summary>
    public void GetSampClkTimebaseRate(out double data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "SampClkTimebaseRate", out data));

    /// <summary>
    /// The start trigger time is a DateTime and goes with the start trigger type in TriggerType10.
    /// </summary>
    public void GetStartTrigTrigWhen(out DateTime data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "StartTrigTrigWhen", out data));

    public void GetStartTrigType(out TriggerType10 data) => Check(SimulatedDriver.GetTaskProperty(taskHandle, "StartTrigType", out data));

    /// <summary>
    /// The task name comes from a dedicated GetTaskName driver call, not from a named task
    /// property.
    /// </summary>
    public void GetTaskName(out string data) => Check(SimulatedDriver.GetTaskName(taskHandle, out data));

    /// <summary>
    /// Reset calls clear one named channel property through ResetChannelProperty. Five properties
    /// have one: the custom scale name, filter frequency, filter order, filter response and
    /// terminal configuration.
    /// </summary>
    public void ResetAICustomScaleName(string channel) => Check(SimulatedDriver.ResetChannelProperty(taskHandle, channel, "AICustomScaleName"));

    public void ResetAIFilterFreq(string channel) => Check(SimulatedDriver.ResetChannelProperty(taskHandle, channel, "AIFilterFreq"));

    public void ResetAIFilterOrder(string channel) => Check(SimulatedDriver.ResetChannelProperty(taskHandle, channel, "AIFilterOrder"));

    public void ResetAIFilterResponse(string channel) => Check(SimulatedDriver.ResetChannelProperty(taskHandle, channel, "AIFilterResponse"));

    public void ResetAITermCfg(string channel) => Check(SimulatedDriver.ResetChannelProperty(taskHandle, channel, "AITermCfg"));

    /// <summary>
    /// All per-channel setters follow this pattern and use the getters' property names, so a value
    /// set here is what the matching getter asks the driver for. Each call writes one property with
    /// its own status. Nothing here undoes earlier calls when a later one in a sequence fails.
    /// </summary>
    public void SetAIACExcitFreq(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIACExcitFreq", data));

    public void SetAIACExcitWireMode(string channel, ACExcitWireMode data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIACExcitWireMode", data));

    public void SetAIADCCustomTimingMode(string channel, uint data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIADCCustomTimingMode", data));

    public void SetAIADCTimingMode(string channel, ADCTimingMode data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIADCTimingMode", data));

    public void SetAIAccel4WireDCVoltageSensitivity(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIAccel4WireDCVoltageSensitivity", data));

    public void SetAIAccel4WireDCVoltageSensitivityUnits(string channel, AccelSensitivityUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIAccel4WireDCVoltageSensitivityUnits", data));

    public void SetAIAccelChargeSensitivity(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIAccelChargeSensitivity", data));

    public void SetAIAccelChargeSensitivityUnits(string channel, AccelChargeSensitivityUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIAccelChargeSensitivityUnits", data));

    public void SetAIAccelSensitivity(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIAccelSensitivity", data));

    public void SetAIAccelSensitivityUnits(string channel, AccelSensitivityUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIAccelSensitivityUnits", data));

    public void SetAIAccelUnits(string channel, AccelUnits2 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIAccelUnits", data));

    /// <summary>
    /// Writes the key that the bridge and voltage-with-excitation creators store.
    /// </summary>
    public void SetAIBridgeCfg(string channel, BridgeConfiguration1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeCfg", data));

    /// <summary>
    /// Writes the electrical units of the two-point linearization; the two-point creators store the
    /// same key, and SetAIBridgePhysicalUnits is its physical counterpart.
    /// </summary>
    public void SetAIBridgeElectricalUnits(string channel, BridgeElectricalUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeElectricalUnits", data));

    public void SetAIBridgeInitialVoltage(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeInitialVoltage", data));

    public void SetAIBridgeNomResistance(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeNomResistance", data));

    public void SetAIBridgePhysicalUnits(string channel, BridgePhysicalUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgePhysicalUnits", data));

    /// <summary>
    /// Writes the shunt calibration gain adjustment directly, under the key
    /// GetAIBridgeShuntCalGainAdjust reads.
    /// </summary>
    public void SetAIBridgeShuntCalGainAdjust(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeShuntCalGainAdjust", data));

    public void SetAIBridgeShuntCalSelect(string channel, ShuntCalSelect data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeShuntCalSelect", data));

    public void SetAIBridgeShuntCalShuntCalAResistance(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeShuntCalShuntCalAResistance", data));

    public void SetAIBridgeShuntCalShuntCalASrc(string channel, BridgeShuntCalSource data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeShuntCalShuntCalASrc", data));

    public void SetAIBridgeShuntCalShuntCalBResistance(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeShuntCalShuntCalBResistance", data));

    public void SetAIBridgeTwoPointLinFirstElectricalVal(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeTwoPointLinFirstElectricalVal", data));

    public void SetAIBridgeTwoPointLinFirstPhysicalVal(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeTwoPointLinFirstPhysicalVal", data));

    public void SetAIBridgeTwoPointLinSecondElectricalVal(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeTwoPointLinSecondElectricalVal", data));

    public void SetAIBridgeTwoPointLinSecondPhysicalVal(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIBridgeTwoPointLinSecondPhysicalVal", data));

    public void SetAIChargeUnits(string channel, ChargeUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIChargeUnits", data));

    /// <summary>
    /// The chop flag is an int, like the other enables.
    /// </summary>
    public void SetAIChopEnable(string channel, int data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIChopEnable", data));

    public void SetAICoupling(string channel, Coupling1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AICoupling", data));

    public void SetAICurrentShuntLoc(string channel, CurrentShuntResistorLocation1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AICurrentShuntLoc", data));

    public void SetAICurrentShuntResistance(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AICurrentShuntResistance", data));

    public void SetAICurrentUnits(string channel, CurrentUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AICurrentUnits", data));

    public void SetAICustomScaleName(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AICustomScaleName", data));

    public void SetAIEddyCurrentProxProbeSensitivity(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIEddyCurrentProxProbeSensitivity", data));

    public void SetAIEddyCurrentProxProbeSensitivityUnits(string channel, EddyCurrentProxProbeSensitivityUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIEddyCurrentProxProbeSensitivityUnits", data));

    public void SetAIEddyCurrentProxProbeUnits(string channel, LengthUnits2 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIEddyCurrentProxProbeUnits", data));

    public void SetAIExcitSrc(string channel, ExcitationSource data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIExcitSrc", data));

    public void SetAIExcitUseForScaling(string channel, int data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIExcitUseForScaling", data));

    public void SetAIExcitVal(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIExcitVal", data));

    /// <summary>
    /// Changes only this flag; AIMeasType stays Thermistor and AIThrmstrR1 is left as it was.
    /// </summary>
    public void SetAIExcitVoltageOrCurrent(string channel, ExcitationVoltageOrCurrent data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIExcitVoltageOrCurrent", data));

    public void SetAIFilterEnable(string channel, int data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIFilterEnable", data));

    public void SetAIFilterFreq(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIFilterFreq", data));

    public void SetAIFilterOrder(string channel, uint data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIFilterOrder", data));

    public void SetAIFilterResponse(string channel, FilterResponse1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIFilterResponse", data));

    public void SetAIForceIEPESensorSensitivity(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIForceIEPESensorSensitivity", data));

    public void SetAIForceIEPESensorSensitivityUnits(string channel, ForceIEPESensorSensitivityUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIForceIEPESensorSensitivityUnits", data));

    /// <summary>
    /// AIForceReadFromChan is an int flag with a setter only in this class.
    /// </summary>
    public void SetAIForceReadFromChan(string channel, int data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIForceReadFromChan", data));

    public void SetAIForceUnits(string channel, ForceUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIForceUnits", data));

    public void SetAIInputLimitsFaultDetectEnable(string channel, int data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIInputLimitsFaultDetectEnable", data));

    public void SetAIInputLimitsFaultDetectLowerLimit(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIInputLimitsFaultDetectLowerLimit", data));

    public void SetAIInputLimitsFaultDetectUpperLimit(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIInputLimitsFaultDetectUpperLimit", data));

    public void SetAILVDTSensitivity(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AILVDTSensitivity", data));

    public void SetAILVDTSensitivityUnits(string channel, LVDTSensitivityUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AILVDTSensitivityUnits", data));

    public void SetAILVDTUnits(string channel, LengthUnits2 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AILVDTUnits", data));

    public void SetAILeadWireResistance(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AILeadWireResistance", data));

    /// <summary>
    /// The lowpass cutoff and enable are keys separate from the AIFilter ones.
    /// </summary>
    public void SetAILowpassCutoffFreq(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AILowpassCutoffFreq", data));

    public void SetAILowpassEnable(string channel, int data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AILowpassEnable", data));

    /// <summary>
    /// Max and min are written by separate calls, each checked on its own, whereas a creator writes
    /// both in its one call.
    /// </summary>
    public void SetAIMax(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIMax", data));

    public void SetAIMicrophoneSensitivity(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIMicrophoneSensitivity", data));

    public void SetAIMin(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIMin", data));

    public void SetAIPowerSupplyFaultDetectEnable(string channel, int data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIPowerSupplyFaultDetectEnable", data));

    public void SetAIPressureUnits(string channel, PressureUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIPressureUnits", data));

    public void SetAIRTDA(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIRTDA", data));

    public void SetAIRTDB(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIRTDB", data));

    public void SetAIRTDC(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIRTDC", data));

    public void SetAIRTDR0(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIRTDR0", data));

    public void SetAIRTDType(string channel, RTDType1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIRTDType", data));

    public void SetAIRVDTSensitivity(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIRVDTSensitivity", data));

    public void SetAIRVDTSensitivityUnits(string channel, RVDTSensitivityUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIRVDTSensitivityUnits", data));

    public void SetAIRVDTUnits(string channel, AngleUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIRVDTUnits", data));

    public void SetAIResistanceCfg(string channel, ResistanceConfiguration data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIResistanceCfg", data));

    public void SetAIResistanceUnits(string channel, ResistanceUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIResistanceUnits", data));

    /// <summary>
    /// Writes the key the microphone creator stores as its maximum sound pressure level.
    /// </summary>
    public void SetAISoundPressureMaxSoundPressureLvl(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AISoundPressureMaxSoundPressureLvl", data));

    public void SetAISoundPressureUnits(string channel, SoundPressureUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AISoundPressureUnits", data));

    public void SetAIStrainGageCfg(string channel, StrainGageBridgeType1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIStrainGageCfg", data));

    public void SetAIStrainGageGageFactor(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIStrainGageGageFactor", data));

    public void SetAIStrainGagePoissonRatio(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIStrainGagePoissonRatio", data));

    public void SetAIStrainUnits(string channel, StrainUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIStrainUnits", data));

    public void SetAITempUnits(string channel, TemperatureUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AITempUnits", data));

    public void SetAITermCfg(string channel, InputTermCfg data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AITermCfg", data));

    public void SetAIThrmcplCJCChan(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIThrmcplCJCChan", data));

    public void SetAIThrmcplCJCSrc(string channel, CJCSource1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIThrmcplCJCSrc", data));

    public void SetAIThrmcplCJCVal(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIThrmcplCJCVal", data));

    public void SetAIThrmcplType(string channel, ThermocoupleType1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIThrmcplType", data));

    public void SetAIThrmstrA(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIThrmstrA", data));

    public void SetAIThrmstrB(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIThrmstrB", data));

    public void SetAIThrmstrC(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIThrmstrC", data));

    public void SetAIThrmstrR1(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIThrmstrR1", data));

    public void SetAITorqueUnits(string channel, TorqueUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AITorqueUnits", data));

    public void SetAIVelocityIEPESensorSensitivity(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIVelocityIEPESensorSensitivity", data));

    public void SetAIVelocityIEPESensorSensitivityUnits(string channel, VelocityIEPESensorSensitivityUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIVelocityIEPESensorSensitivityUnits", data));

    public void SetAIVelocityUnits(string channel, VelocityUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIVelocityUnits", data));

    public void SetAIVoltageUnits(string channel, VoltageUnits1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "AIVoltageUnits", data));

    /// <summary>
    /// Task-level setters call SetTaskProperty with no channel and mirror the task-level getters by
    /// name.
    /// </summary>
    public void SetAnlgEdgeRefTrigLvl(double data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgEdgeRefTrigLvl", data));

    public void SetAnlgEdgeRefTrigSlope(Slope1 data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgEdgeRefTrigSlope", data));

    public void SetAnlgEdgeRefTrigSrc(string data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgEdgeRefTrigSrc", data));

    public void SetAnlgEdgeStartTrigLvl(double data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgEdgeStartTrigLvl", data));

    public void SetAnlgEdgeStartTrigSlope(Slope1 data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgEdgeStartTrigSlope", data));

    public void SetAnlgEdgeStartTrigSrc(string data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgEdgeStartTrigSrc", data));

    public void SetAnlgWinStartTrigBtm(double data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgWinStartTrigBtm", data));

    public void SetAnlgWinStartTrigSrc(string data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgWinStartTrigSrc", data));

    public void SetAnlgWinStartTrigTop(double data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgWinStartTrigTop", data));

    public void SetAnlgWinStartTrigWhen(WindowTriggerCondition1 data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "AnlgWinStartTrigWhen", data));

    public void SetDigEdgeRefTrigEdge(Edge1 data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "DigEdgeRefTrigEdge", data));

    public void SetDigEdgeRefTrigSrc(string data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "DigEdgeRefTrigSrc", data));

    public void SetDigEdgeStartTrigEdge(Edge1 data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "DigEdgeStartTrigEdge", data));

    public void SetDigEdgeStartTrigSrc(string data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "DigEdgeStartTrigSrc", data));

    /// <summary>
    /// Sets which channels a read takes, as a single string; this class has a setter for it but no
    /// getter.
    /// </summary>
    public void SetReadChannelsToRead(string data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "ReadChannelsToRead", data));

    public void SetRefTrigPretrigSamples(uint data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "RefTrigPretrigSamples", data));

    public void SetRefTrigType(TriggerType8 data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "RefTrigType", data));


    /// <summary>
    /// Sets the start trigger time as a DateTime, the type GetStartTrigTrigWhen returns.
    /// </summary>
    public void SetStartTrigTrigWhen(DateTime data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "StartTrigTrigWhen", data));

    public void SetStartTrigType(TriggerType10 data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "StartTrigType", data));

    /// <summary>
    /// Reads analog samples for the task into readArray in one driver call. The call also gives the
    /// number of samples per channel read and a single start time t0. After Check returns, that t0
    /// is copied into every waveform, so all waveforms of one read share the same start. If Check
    /// throws, the waveforms are left untouched; an empty waveforms array leaves only the buffer
    /// filled.
    /// </summary>
    public void InternalReadAnalogWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] waveforms, double[] readArray, out int sampsPerChanRead)
    {
        Check(SimulatedDriver.ReadAnalog(taskHandle, numSampsPerChan, readArray, out sampsPerChanRead, out long t0));
        for (int i = 0; i < waveforms.Length; i++)
        {
            waveforms[i].t0 = t0;
        }
    }

    /// <summary>
    /// Offset nulling passes null for both trailing driver arguments. The strain shunt call passes
    /// a shunt value, and the bridge shunt call passes a shunt value and a bridge resistance. Those
    /// arguments are all the driver call gets to tell the three apart.
    /// </summary>
    public void PerformBridgeOffsetNullingCalEx(string channel, int skipUnsupportedChannels) => Check(SimulatedDriver.PerformBridgeCalibration(taskHandle, channel, null, null));

    /// <summary>
    /// Forwards the shunt resistor value and leaves the bridge resistance null.
    /// </summary>
    public void PerformStrainShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, int skipUnsupportedChannels) => Check(SimulatedDriver.PerformBridgeCalibration(taskHandle, channel, shuntResistorValue, null));

    /// <summary>
    /// Forwards both the shunt resistor value and the bridge resistance.
    /// </summary>
    public void PerformBridgeShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, int skipUnsupportedChannels) => Check(SimulatedDriver.PerformBridgeCalibration(taskHandle, channel, shuntResistorValue, bridgeResistance));
}
