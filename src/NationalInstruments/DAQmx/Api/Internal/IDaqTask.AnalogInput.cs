/*
 * Declares the analog-input members of IDaqTask. Channel creators take a physical channel, an
 * assigned name, a range and sensor-specific scaling in one call; the per-channel Get, Set and
 * Reset methods then read or change single properties by channel name. Trigger, timing and
 * fault-report members take no channel because they act on the whole task. The read method and the
 * three calibration methods come last and act on channels already created. DateTime, the reason
 * for the System import, appears only in the start-trigger time.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// The analog-input calls of a task: channel creation, channel properties, triggers, reads,
    /// fault reads and bridge calibration.
    /// </summary>
    internal partial interface IDaqTask
    {
        /// <summary>
        /// minVal and maxVal give the expected signal range in the chosen units; customScaleName
        /// matters only when the units select a custom scale.
        /// </summary>
        void CreateAIVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, string customScaleName);

        void CreateAIChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ChargeUnits units, string customScaleName);

        /// <summary>
        /// With an external shunt location, extShuntResistorVal sets the resistor the current is
        /// derived from by Ohm's law: 2.49 V across 249 Ω reads as 10 mA.
        /// </summary>
        void CreateAICurrentChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, CurrentUnits2 units, CurrentShuntResistorLocation1 shuntResistorLoc, double extShuntResistorVal, string customScaleName);

        /// <summary>
        /// Resistance is measured by driving currentExcitVal through the element, so 1 mA
        /// excitation and 0.1 V measured give 100 Ω; resistanceConfig picks the 2-, 3- or 4-wire
        /// connection.
        /// </summary>
        void CreateAIResistanceChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ResistanceUnits2 units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

        /// <summary>
        /// r0 is the RTD resistance at 0 °C; with a Pt385-type curve (A 3.9083e-3, B -5.775e-7) and
        /// r0 100 Ω, R0·(1 + A·T + B·T²) gives about 138.5 Ω at 100 °C.
        /// </summary>
        void CreateAIRTDChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, RTDType1 rtdType, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double r0);

        /// <summary>
        /// cjcSource decides which cold-junction argument matters: cjcVal for a constant
        /// temperature, cjcChannel for a measured one; the other is then not used for compensation.
        /// </summary>
        void CreateAIThrmcplChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ThermocoupleType1 thermocoupleType, CJCSource1 cjcSource, double cjcVal, string cjcChannel);

        /// <summary>
        /// a, b and c are Steinhart–Hart coefficients, 1/T = a + b·ln R + c·(ln R)³ with T in
        /// kelvin, and R comes from the current excitation and the measured voltage.
        /// </summary>
        void CreateAIThrmstrChanIex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource currentExcitSource, double currentExcitVal, double a, double b, double c);

        /// <summary>
        /// Same coefficients as the current-excited variant, but R is found from a voltage divider:
        /// r1 is the series reference resistor driven by voltageExcitVal.
        /// </summary>
        void CreateAIThrmstrChanVex(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TemperatureUnits units, ResistanceConfiguration resistanceConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double a, double b, double c, double r1);

        /// <summary>
        /// Strain follows from bridge output relative to excitation divided by gageFactor: with
        /// gage factor 2 a relative resistance change of 0.002 is 1000 microstrain;
        /// initialBridgeVoltage offsets the zero and leadWireResistance corrects for wiring.
        /// </summary>
        void CreateAIStrainGageChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, StrainUnits1 units, StrainGageBridgeType1 strainConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double gageFactor, double initialBridgeVoltage, double nominalGageResistance, double poissonRatio, double leadWireResistance, string customScaleName);

        /// <summary>
        /// Two-point linear scaling maps electrical to physical values by the line through both
        /// pairs: 0 mV/V→0 N and 2 mV/V→100 N make 1 mV/V read as 50 N.
        /// </summary>
        void CreateAIForceBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, ForceUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName);

        /// <summary>
        /// Same two-point scaling as the force variant, differing only in PressureUnits for the
        /// result.
        /// </summary>
        void CreateAIPressureBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, PressureUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName);

        /// <summary>
        /// Same two-point scaling again, with TorqueUnits for the result.
        /// </summary>
        void CreateAITorqueBridgeTwoPointLinChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, TorqueUnits units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, double nominalBridgeResistance, double firstElectricalVal, double secondElectricalVal, BridgeElectricalUnits electricalUnits, double firstPhysicalVal, double secondPhysicalVal, BridgePhysicalUnits physicalUnits, string customScaleName);

        /// <summary>
        /// sensitivity converts volts to acceleration: at 100 mV/g a 50 mV reading is 0.5 g;
        /// currentExcitVal powers an IEPE sensor.
        /// </summary>
        void CreateAIAccelChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

        /// <summary>
        /// useExcitForScaling makes the reading ratiometric, dividing by the actual excitation
        /// instead of assuming voltageExcitVal.
        /// </summary>
        void CreateAIAccel4WireDCVoltageChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName);

        /// <summary>
        /// Charge-mode sensors take no excitation, so no source or value is passed; sensitivity is
        /// charge per unit acceleration, such as 10 pC/g turning 5 pC into 0.5 g.
        /// </summary>
        void CreateAIAccelChargeChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, AccelUnits2 units, double sensitivity, AccelChargeSensitivityUnits sensitivityUnits, string customScaleName);

        void CreateAIVelocityIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VelocityUnits units, double sensitivity, VelocityIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

        void CreateAIForceIEPEChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, ForceUnits1 units, double sensitivity, ForceIEPESensorSensitivityUnits sensitivityUnits, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

        /// <summary>
        /// No minVal or maxVal here: the range follows from maxSndPressLevel and micSensitivity,
        /// e.g. 94 dB is about 1 Pa, which at 50 mV/Pa is 50 mV.
        /// </summary>
        void CreateAIMicrophoneChan(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, SoundPressureUnits1 units, double micSensitivity, double maxSndPressLevel, ExcitationSource currentExcitSource, double currentExcitVal, string customScaleName);

        /// <summary>
        /// Eddy-current probes get no excitation arguments; sensitivity relates output voltage to
        /// gap distance in sensitivityUnits.
        /// </summary>
        void CreateAIPosEddyCurrProxProbeChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, EddyCurrentProxProbeSensitivityUnits sensitivityUnits, string customScaleName);

        /// <summary>
        /// voltageExcitFreq is the AC excitation frequency and acExcitWireMode the wiring; at 100
        /// mV/V/mm and 3 V excitation each millimetre of travel gives 300 mV.
        /// </summary>
        void CreateAIPosLVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, LengthUnits2 units, double sensitivity, LVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode acExcitWireMode, string customScaleName);

        /// <summary>
        /// Rotary counterpart of the LVDT call, with AngleUnits1 for the result and sensitivity per
        /// angle unit.
        /// </summary>
        void CreateAIPosRVDTChan(string physicalChannel, string nameToAssignToChannel, double minVal, double maxVal, AngleUnits1 units, double sensitivity, RVDTSensitivityUnits1 sensitivityUnits, ExcitationSource voltageExcitSource, double voltageExcitVal, double voltageExcitFreq, ACExcitWireMode acExcitWireMode, string customScaleName);

        /// <summary>
        /// Generic voltage input that also supplies excitation; bridgeConfig describes the bridge
        /// and useExcitForScaling divides the reading by the excitation, so 2 mV at 10 V excitation
        /// gives 0.2 mV/V.
        /// </summary>
        void CreateAIVoltageChanWithExcit(string physicalChannel, string nameToAssignToChannel, InputTermCfg terminalConfig, double minVal, double maxVal, VoltageUnits2 units, BridgeConfiguration1 bridgeConfig, ExcitationSource voltageExcitSource, double voltageExcitVal, int useExcitForScaling, string customScaleName);

        void GetAIACExcitFreq(string channel, out double data);

        void GetAIACExcitWireMode(string channel, out ACExcitWireMode data);

        void GetAIADCCustomTimingMode(string channel, out uint data);

        void GetAIADCTimingMode(string channel, out ADCTimingMode data);

        void GetAIAccel4WireDCVoltageSensitivity(string channel, out double data);

        void GetAIAccel4WireDCVoltageSensitivityUnits(string channel, out AccelSensitivityUnits1 data);

        void GetAIAccelChargeSensitivity(string channel, out double data);

        void GetAIAccelChargeSensitivityUnits(string channel, out AccelChargeSensitivityUnits data);

        void GetAIAccelSensitivity(string channel, out double data);

        void GetAIAccelSensitivityUnits(string channel, out AccelSensitivityUnits1 data);

        void GetAIAccelUnits(string channel, out AccelUnits2 data);

        void GetAIBridgeCfg(string channel, out BridgeConfiguration1 data);

        /// <summary>
        /// Initial bridge voltage subtracted as the zero offset; PerformBridgeOffsetNullingCalEx
        /// measures and stores it.
        /// </summary>
        void GetAIBridgeInitialVoltage(string channel, out double data);

        void GetAIBridgeNomResistance(string channel, out double data);

        /// <summary>
        /// Gain adjustment applied to the bridge reading, the value a shunt calibration produces;
        /// 1.0 leaves the reading unchanged.
        /// </summary>
        void GetAIBridgeShuntCalGainAdjust(string channel, out double data);

        /// <summary>
        /// Selects among the shunt resistors; resistor A has both resistance and source accessors
        /// here, resistor B only a resistance.
        /// </summary>
        void GetAIBridgeShuntCalSelect(string channel, out ShuntCalSelect data);

        void GetAIBridgeShuntCalShuntCalAResistance(string channel, out double data);

        void GetAIBridgeShuntCalShuntCalASrc(string channel, out BridgeShuntCalSource data);

        void GetAIBridgeShuntCalShuntCalBResistance(string channel, out double data);

        /// <summary>
        /// The four two-point values are the two electrical/physical pairs given at channel
        /// creation, readable and settable one at a time.
        /// </summary>
        void GetAIBridgeTwoPointLinFirstElectricalVal(string channel, out double data);

        void GetAIBridgeTwoPointLinFirstPhysicalVal(string channel, out double data);

        void GetAIBridgeTwoPointLinSecondElectricalVal(string channel, out double data);

        void GetAIBridgeTwoPointLinSecondPhysicalVal(string channel, out double data);

        void GetAIChargeUnits(string channel, out ChargeUnits data);

        /// <summary>
        /// Int flag getters such as this one return zero for off and nonzero for on, the same
        /// int-for-bool form DaqTask uses for autoStart.
        /// </summary>
        void GetAIChopEnable(string channel, out int data);

        void GetAICoupling(string channel, out Coupling1 data);

        void GetAICurrentShuntLoc(string channel, out CurrentShuntResistorLocation1 data);

        void GetAICurrentShuntResistance(string channel, out double data);

        void GetAICurrentUnits(string channel, out CurrentUnits1 data);

        void GetAICustomScaleName(string channel, out string data);

        void GetAIEddyCurrentProxProbeSensitivity(string channel, out double data);

        void GetAIEddyCurrentProxProbeSensitivityUnits(string channel, out EddyCurrentProxProbeSensitivityUnits data);

        void GetAIEddyCurrentProxProbeUnits(string channel, out LengthUnits2 data);

        void GetAIExcitSrc(string channel, out ExcitationSource data);

        void GetAIExcitUseForScaling(string channel, out int data);

        void GetAIExcitVal(string channel, out double data);

        void GetAIExcitVoltageOrCurrent(string channel, out ExcitationVoltageOrCurrent data);

        void GetAIFilterEnable(string channel, out int data);

        void GetAIFilterFreq(string channel, out double data);

        void GetAIFilterOrder(string channel, out uint data);

        void GetAIFilterResponse(string channel, out FilterResponse1 data);

        void GetAIForceIEPESensorSensitivity(string channel, out double data);

        void GetAIForceIEPESensorSensitivityUnits(string channel, out ForceIEPESensorSensitivityUnits data);

        void GetAIForceUnits(string channel, out ForceUnits data);

        /// <summary>
        /// Input-limit fault detection flags a channel whose reading leaves the band between lower
        /// and upper limit, e.g. 6 V against limits of -5 and 5; faulted channels are reported by
        /// GetReadInputLimitsFaultChans.
        /// </summary>
        void GetAIInputLimitsFaultDetectEnable(string channel, out int data);

        void GetAIInputLimitsFaultDetectLowerLimit(string channel, out double data);

        void GetAIInputLimitsFaultDetectUpperLimit(string channel, out double data);

        void GetAILVDTSensitivity(string channel, out double data);

        void GetAILVDTUnits(string channel, out LengthUnits2 data);

        void GetAILeadWireResistance(string channel, out double data);

        void GetAIMax(string channel, out double data);

        void GetAIMeasType(string channel, out AIMeasurementType data);

        void GetAIMicrophoneSensitivity(string channel, out double data);

        void GetAIMin(string channel, out double data);

        void GetAIPowerSupplyFaultDetectEnable(string channel, out int data);

        void GetAIPressureUnits(string channel, out PressureUnits data);

        /// <summary>
        /// A, B and C with R0 define the RTD curve R0·(1 + A·T + B·T² + C·(T − 100)·T³), where C
        /// applies only below 0 °C.
        /// </summary>
        void GetAIRTDA(string channel, out double data);

        void GetAIRTDB(string channel, out double data);

        void GetAIRTDC(string channel, out double data);

        void GetAIRTDR0(string channel, out double data);

        void GetAIRTDType(string channel, out RTDType1 data);

        void GetAIRVDTSensitivity(string channel, out double data);

        void GetAIRVDTUnits(string channel, out AngleUnits1 data);

        void GetAIResistanceCfg(string channel, out ResistanceConfiguration data);

        void GetAIResistanceUnits(string channel, out ResistanceUnits1 data);

        void GetAISoundPressureUnits(string channel, out SoundPressureUnits1 data);

        void GetAIStrainGageCfg(string channel, out StrainGageBridgeType1 data);

        void GetAIStrainGageGageFactor(string channel, out double data);

        void GetAIStrainGagePoissonRatio(string channel, out double data);

        void GetAIStrainUnits(string channel, out StrainUnits1 data);

        /// <summary>
        /// Returns TemperatureUnits1 while the creation calls take TemperatureUnits; voltage,
        /// resistance and current units likewise use a different enum here than in their creation
        /// calls.
        /// </summary>
        void GetAITempUnits(string channel, out TemperatureUnits1 data);

        void GetAITermCfg(string channel, out InputTermCfg data);

        void GetAIThrmcplCJCChan(string channel, out string data);

        void GetAIThrmcplCJCSrc(string channel, out CJCSource1 data);

        /// <summary>
        /// Used only when the CJC source is a constant value; GetAIThrmcplCJCChan applies when the
        /// source is a channel.
        /// </summary>
        void GetAIThrmcplCJCVal(string channel, out double data);

        void GetAIThrmcplType(string channel, out ThermocoupleType1 data);

        /// <summary>
        /// Steinhart–Hart coefficients as passed at creation; R1 exists only for the
        /// voltage-excited form.
        /// </summary>
        void GetAIThrmstrA(string channel, out double data);

        void GetAIThrmstrB(string channel, out double data);

        void GetAIThrmstrC(string channel, out double data);

        void GetAIThrmstrR1(string channel, out double data);

        void GetAITorqueUnits(string channel, out TorqueUnits data);

        void GetAIVelocityIEPESensorSensitivity(string channel, out double data);

        void GetAIVelocityIEPESensorSensitivityUnits(string channel, out VelocityIEPESensorSensitivityUnits data);

        void GetAIVelocityUnits(string channel, out VelocityUnits data);

        void GetAIVoltageUnits(string channel, out VoltageUnits1 data);

        /// <summary>
        /// Edge reference-trigger settings: the task fires when the source signal crosses the level
        /// in the given slope direction, e.g. level 2.5 with a rising slope fires as 2.4 V becomes
        /// 2.6 V.
        /// </summary>
        void GetAnlgEdgeRefTrigLvl(out double data);

        void GetAnlgEdgeRefTrigSlope(out Slope1 data);

        void GetAnlgEdgeRefTrigSrc(out string data);

        void GetAnlgEdgeStartTrigLvl(out double data);

        void GetAnlgEdgeStartTrigSlope(out Slope1 data);

        void GetAnlgEdgeStartTrigSrc(out string data);

        /// <summary>
        /// Window trigger: bottom and top bound the window and the when condition chooses entering
        /// or leaving it, e.g. 1 V to 3 V fires as a signal enters or leaves that band.
        /// </summary>
        void GetAnlgWinStartTrigBtm(out double data);

        void GetAnlgWinStartTrigSrc(out string data);

        void GetAnlgWinStartTrigTop(out double data);

        void GetAnlgWinStartTrigWhen(out WindowTriggerCondition1 data);

        /// <summary>
        /// Digital edge triggers take a terminal name as source and an edge instead of a level.
        /// </summary>
        void GetDigEdgeRefTrigEdge(out Edge1 data);

        void GetDigEdgeRefTrigSrc(out string data);

        void GetDigEdgeStartTrigEdge(out Edge1 data);

        void GetDigEdgeStartTrigSrc(out string data);

        /// <summary>
        /// Each fault kind has a pair: the Exist getter gives an int flag telling whether any
        /// channel is affected, and the Chans getter names those channels.
        /// </summary>
        void GetReadInputLimitsFaultChans(out string data);

        void GetReadInputLimitsFaultChansExist(out int data);

        void GetReadOvercurrentChans(out string data);

        void GetReadOvercurrentChansExist(out int data);

        void GetReadPowerSupplyFaultChans(out string data);

        void GetReadPowerSupplyFaultChansExist(out int data);

        /// <summary>
        /// Samples kept before the reference trigger; with 1000 samples per channel and 200
        /// pretrigger samples, 800 are taken after it.
        /// </summary>
        void GetRefTrigPretrigSamples(out uint data);

        void GetRefTrigType(out TriggerType8 data);

        void GetSampClkTimebaseRate(out double data);

        /// <summary>
        /// The only DateTime getter: a time-based start trigger fires at this moment.
        /// </summary>
        void GetStartTrigTrigWhen(out DateTime data);

        void GetStartTrigType(out TriggerType10 data);

        void GetTaskName(out string data);

        /// <summary>
        /// Reset methods return a property to its default rather than writing a chosen value, as
        /// ResetSampClkRate does for the sample rate.
        /// </summary>
        void ResetAICustomScaleName(string channel);

        void ResetAIFilterFreq(string channel);

        void ResetAIFilterOrder(string channel);

        void ResetAIFilterResponse(string channel);

        void ResetAITermCfg(string channel);

        void SetAIACExcitFreq(string channel, double data);

        void SetAIACExcitWireMode(string channel, ACExcitWireMode data);

        /// <summary>
        /// Custom ADC timing value, meaningful only with the custom timing mode selected through
        /// SetAIADCTimingMode.
        /// </summary>
        void SetAIADCCustomTimingMode(string channel, uint data);

        void SetAIADCTimingMode(string channel, ADCTimingMode data);

        void SetAIAccel4WireDCVoltageSensitivity(string channel, double data);

        void SetAIAccel4WireDCVoltageSensitivityUnits(string channel, AccelSensitivityUnits1 data);

        void SetAIAccelChargeSensitivity(string channel, double data);

        void SetAIAccelChargeSensitivityUnits(string channel, AccelChargeSensitivityUnits data);

        void SetAIAccelSensitivity(string channel, double data);

        void SetAIAccelSensitivityUnits(string channel, AccelSensitivityUnits1 data);

        void SetAIAccelUnits(string channel, AccelUnits2 data);

        void SetAIBridgeCfg(string channel, BridgeConfiguration1 data);

        void SetAIBridgeElectricalUnits(string channel, BridgeElectricalUnits data);

        void SetAIBridgeInitialVoltage(string channel, double data);

        void SetAIBridgeNomResistance(string channel, double data);

        void SetAIBridgePhysicalUnits(string channel, BridgePhysicalUnits data);

        void SetAIBridgeShuntCalGainAdjust(string channel, double data);

        void SetAIBridgeShuntCalSelect(string channel, ShuntCalSelect data);

        void SetAIBridgeShuntCalShuntCalAResistance(string channel, double data);

        void SetAIBridgeShuntCalShuntCalASrc(string channel, BridgeShuntCalSource data);

        void SetAIBridgeShuntCalShuntCalBResistance(string channel, double data);

        void SetAIBridgeTwoPointLinFirstElectricalVal(string channel, double data);

        void SetAIBridgeTwoPointLinFirstPhysicalVal(string channel, double data);

        void SetAIBridgeTwoPointLinSecondElectricalVal(string channel, double data);

        void SetAIBridgeTwoPointLinSecondPhysicalVal(string channel, double data);

        void SetAIChargeUnits(string channel, ChargeUnits data);

        /// <summary>
        /// Chopping, when enabled, alternates input polarity to cancel offset; zero turns it off.
        /// </summary>
        void SetAIChopEnable(string channel, int data);

        void SetAICoupling(string channel, Coupling1 data);

        void SetAICurrentShuntLoc(string channel, CurrentShuntResistorLocation1 data);

        void SetAICurrentShuntResistance(string channel, double data);

        void SetAICurrentUnits(string channel, CurrentUnits1 data);

        void SetAICustomScaleName(string channel, string data);

        void SetAIEddyCurrentProxProbeSensitivity(string channel, double data);

        void SetAIEddyCurrentProxProbeSensitivityUnits(string channel, EddyCurrentProxProbeSensitivityUnits data);

        void SetAIEddyCurrentProxProbeUnits(string channel, LengthUnits2 data);

        void SetAIExcitSrc(string channel, ExcitationSource data);

        void SetAIExcitUseForScaling(string channel, int data);

        void SetAIExcitVal(string channel, double data);

        void SetAIExcitVoltageOrCurrent(string channel, ExcitationVoltageOrCurrent data);

        void SetAIFilterEnable(string channel, int data);

        /// <summary>
        /// Frequency, order and response shape the filter only while SetAIFilterEnable is nonzero.
        /// </summary>
        void SetAIFilterFreq(string channel, double data);

        void SetAIFilterOrder(string channel, uint data);

        void SetAIFilterResponse(string channel, FilterResponse1 data);

        void SetAIForceIEPESensorSensitivity(string channel, double data);

        void SetAIForceIEPESensorSensitivityUnits(string channel, ForceIEPESensorSensitivityUnits data);

        void SetAIForceReadFromChan(string channel, int data);

        void SetAIForceUnits(string channel, ForceUnits data);

        void SetAIInputLimitsFaultDetectEnable(string channel, int data);

        void SetAIInputLimitsFaultDetectLowerLimit(string channel, double data);

        void SetAIInputLimitsFaultDetectUpperLimit(string channel, double data);

        void SetAILVDTSensitivity(string channel, double data);

        void SetAILVDTSensitivityUnits(string channel, LVDTSensitivityUnits1 data);

        void SetAILVDTUnits(string channel, LengthUnits2 data);

        void SetAILeadWireResistance(string channel, double data);

        void SetAILowpassCutoffFreq(string channel, double data);

        void SetAILowpassEnable(string channel, int data);

        void SetAIMax(string channel, double data);

        void SetAIMicrophoneSensitivity(string channel, double data);

        void SetAIMin(string channel, double data);

        void SetAIPowerSupplyFaultDetectEnable(string channel, int data);

        void SetAIPressureUnits(string channel, PressureUnits data);

        void SetAIRTDA(string channel, double data);

        void SetAIRTDB(string channel, double data);

        void SetAIRTDC(string channel, double data);

        void SetAIRTDR0(string channel, double data);

        void SetAIRTDType(string channel, RTDType1 data);

        void SetAIRVDTSensitivity(string channel, double data);

        void SetAIRVDTSensitivityUnits(string channel, RVDTSensitivityUnits1 data);

        void SetAIRVDTUnits(string channel, AngleUnits1 data);

        void SetAIResistanceCfg(string channel, ResistanceConfiguration data);

        void SetAIResistanceUnits(string channel, ResistanceUnits1 data);

        /// <summary>
        /// Sets the level from which the microphone channel's range is derived, as in
        /// CreateAIMicrophoneChan.
        /// </summary>
        void SetAISoundPressureMaxSoundPressureLvl(string channel, double data);

        void SetAISoundPressureUnits(string channel, SoundPressureUnits1 data);

        void SetAIStrainGageCfg(string channel, StrainGageBridgeType1 data);

        void SetAIStrainGageGageFactor(string channel, double data);

        void SetAIStrainGagePoissonRatio(string channel, double data);

        void SetAIStrainUnits(string channel, StrainUnits1 data);

        void SetAITempUnits(string channel, TemperatureUnits1 data);

        /// <summary>
        /// Terminal configuration such as differential or single-ended; ResetAITermCfg returns it
        /// to the device default.
        /// </summary>
        void SetAITermCfg(string channel, InputTermCfg data);

        void SetAIThrmcplCJCChan(string channel, string data);

        void SetAIThrmcplCJCSrc(string channel, CJCSource1 data);

        void SetAIThrmcplCJCVal(string channel, double data);

        void SetAIThrmcplType(string channel, ThermocoupleType1 data);

        void SetAIThrmstrA(string channel, double data);

        void SetAIThrmstrB(string channel, double data);

        void SetAIThrmstrC(string channel, double data);

        void SetAIThrmstrR1(string channel, double data);

        void SetAITorqueUnits(string channel, TorqueUnits data);

        void SetAIVelocityIEPESensorSensitivity(string channel, double data);

        void SetAIVelocityIEPESensorSensitivityUnits(string channel, VelocityIEPESensorSensitivityUnits data);

        void SetAIVelocityUnits(string channel, VelocityUnits data);

        void SetAIVoltageUnits(string channel, VoltageUnits1 data);

        void SetAnlgEdgeRefTrigLvl(double data);

        void SetAnlgEdgeRefTrigSlope(Slope1 data);

        void SetAnlgEdgeRefTrigSrc(string data);

        void SetAnlgEdgeStartTrigLvl(double data);

        void SetAnlgEdgeStartTrigSlope(Slope1 data);

        void SetAnlgEdgeStartTrigSrc(string data);

        void SetAnlgWinStartTrigBtm(double data);

        void SetAnlgWinStartTrigSrc(string data);

        void SetAnlgWinStartTrigTop(double data);

        void SetAnlgWinStartTrigWhen(WindowTriggerCondition1 data);

        void SetDigEdgeRefTrigEdge(Edge1 data);

        void SetDigEdgeRefTrigSrc(string data);

        void SetDigEdgeStartTrigEdge(Edge1 data);

        void SetDigEdgeStartTrigSrc(string data);

        /// <summary>
        /// Restricts reads to the named channels; DaqTask.GetReadChannelsToRead reads a task
        /// property of the same name.
        /// </summary>
        void SetReadChannelsToRead(string data);

        /// <summary>
        /// Counted within the samples per channel of the acquisition, so what remains after it is
        /// the post-trigger share.
        /// </summary>
        void SetRefTrigPretrigSamples(uint data);

        void SetRefTrigType(TriggerType8 data);


        /// <summary>
        /// Sets the moment at which a time start trigger fires; SetStartTrigType chooses the time
        /// trigger itself.
        /// </summary>
        void SetStartTrigTrigWhen(DateTime data);

        void SetStartTrigType(TriggerType10 data);

        /// <summary>
        /// fillMode sets buffer layout: grouped by channel keeps each channel's samples together,
        /// grouped by scan interleaves them; with 3 channels and 1000 samples per channel readArray
        /// needs 3000 doubles, and sampsPerChanRead may be fewer than requested.
        /// </summary>
        void InternalReadAnalogWaveform(int numSampsPerChan, double timeout, FillMode fillMode, Waveform[] waveforms, double[] readArray, out int sampsPerChanRead);

        /// <summary>
        /// Measures each channel's bridge offset and stores it as its initial bridge voltage; a
        /// nonzero skipUnsupportedChannels passes over channels that cannot be nulled instead of
        /// failing.
        /// </summary>
        void PerformBridgeOffsetNullingCalEx(string channel, int skipUnsupportedChannels);

        /// <summary>
        /// Shunts a known resistor across the strain gage and compares the reading with the
        /// expected change to derive the gain adjustment.
        /// </summary>
        void PerformStrainShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, int skipUnsupportedChannels);

        /// <summary>
        /// As the strain variant, but bridgeResistance gives the bridge resistance the expected
        /// shunted output is computed from.
        /// </summary>
        void PerformBridgeShuntCal(string channel, double shuntResistorValue, ShuntElementLocation shuntResistorLocation, double bridgeResistance, int skipUnsupportedChannels);
    }
}
