/*
 * Declares the int-backed enumerations and constants that the DAQmx API layer uses for driver
 * settings. Each member has an explicit number, and members with the same name often share that
 * number across enums: FromCustomScale is 10065 in every enum that has it, and Voltage is 10322
 * wherever it appears. Many settings come in numbered variants, such as the BridgeConfiguration
 * and CalibrationMode enums, that list different subsets of one option set. TriggerType10, Edge1,
 * Slope1 and WindowTriggerCondition1 are the driver-side types that StartTriggerOperations
 * converts to and from. Two enums are marked [Flags] so their values can be combined.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal
{
	/// <summary>
	/// Values can be combined with bitwise OR, although SynchronousEventCallbacks is the only bit
	/// defined.
	/// </summary>
	[Flags]
	internal enum Callback : int
	{
		SynchronousEventCallbacks = 1,
	}

	internal static class Constants
	{
		/// <summary>
		/// CfgDefault, Default and Auto all equal -1 and differ only by name;
		/// InputTermCfg.DefaultCfg and CurrentShuntResistorLocation1WithDefault.Default use the
		/// same -1.
		/// </summary>
		public const int CfgDefault = -1;
		public const int Default = -1;
	    /// <summary>
	    /// Has the same -1 as the int constants but is typed double, for arguments that take a
	    /// double.
	    /// </summary>
	    public const double WaitInfinitely = -1.0;
	    public const int Auto = -1;
		/// <summary>
		/// Each topology string is a number, a slash and a layout name, and the constant's name is
		/// that text with the slash and hyphen removed, so 1160/16-SPDT becomes
		/// SwitchTopology116016SPDT.
		/// </summary>
		public const string SwitchTopology1127Independent = "1127/Independent";
		public const string SwitchTopology1128Independent = "1128/Independent";
		public const string SwitchTopology1130Independent = "1130/Independent";
		public const string SwitchTopology116016SPDT = "1160/16-SPDT";
		public const string SwitchTopology11618SPDT = "1161/8-SPDT";
		public const string SwitchTopology116632SPDT = "1166/32-SPDT";
		public const string SwitchTopology116616DPDT = "1166/16-DPDT";
		public const string SwitchTopology1167Independent = "1167/Independent";
		public const string SwitchTopology1169100SPST = "1169/100-SPST";
		public const string SwitchTopology116950DPST = "1169/50-DPST";
		public const string SwitchTopology11928SPDT = "1192/8-SPDT";
		public const string SwitchTopology1193Independent = "1193/Independent";
		public const string SwitchTopology2510Independent = "2510/Independent";
		public const string SwitchTopology2512Independent = "2512/Independent";
		public const string SwitchTopology2514Independent = "2514/Independent";
		public const string SwitchTopology2515Independent = "2515/Independent";
		public const string SwitchTopology252080SPST = "2520/80-SPST";
		public const string SwitchTopology252140DPST = "2521/40-DPST";
		public const string SwitchTopology252253SPDT = "2522/53-SPDT";
		public const string SwitchTopology252326DPDT = "2523/26-DPDT";
		public const string SwitchTopology2527Independent = "2527/Independent";
		public const string SwitchTopology2530Independent = "2530/Independent";
		public const string SwitchTopology25484SPDT = "2548/4-SPDT";
		public const string SwitchTopology25584SPDT = "2558/4-SPDT";
		public const string SwitchTopology256416SPST = "2564/16-SPST";
		public const string SwitchTopology25648DPST = "2564/8-DPST";
		public const string SwitchTopology256516SPST = "2565/16-SPST";
		public const string SwitchTopology256616SPDT = "2566/16-SPDT";
		public const string SwitchTopology25668DPDT = "2566/8-DPDT";
		public const string SwitchTopology2567Independent = "2567/Independent";
		public const string SwitchTopology256831SPST = "2568/31-SPST";
		public const string SwitchTopology256815DPST = "2568/15-DPST";
		public const string SwitchTopology2569100SPST = "2569/100-SPST";
		public const string SwitchTopology256950DPST = "2569/50-DPST";
		public const string SwitchTopology257040SPDT = "2570/40-SPDT";
		public const string SwitchTopology257020DPDT = "2570/20-DPDT";
		public const string SwitchTopology257166SPDT = "2571/66-SPDT";
		public const string SwitchTopology2576Independent = "2576/Independent";
		public const string SwitchTopology2584Independent = "2584/Independent";
		public const string SwitchTopology258610SPST = "2586/10-SPST";
		public const string SwitchTopology25865DPST = "2586/5-DPST";
		public const string SwitchTopology2593Independent = "2593/Independent";
		public const string SwitchTopology25992SPDT = "2599/2-SPDT";
		public const string SwitchTopology2720Independent = "2720/Independent";
		public const string SwitchTopology2722Independent = "2722/Independent";
		public const string SwitchTopology2725Independent = "2725/Independent";
		public const string SwitchTopology2727Independent = "2727/Independent";
		public const string SwitchTopology2790Independent = "2790/Independent";
		public const string SwitchTopology27992SPDT = "2799/2-SPDT";
	}

	/// <summary>
	/// Counts up from 0, unlike the setting enums below, which mostly use five-digit numbers.
	/// </summary>
	internal enum ADE : int
	{
		LabVIEW = 0,
		Cvi = 1,
		MStudio = 2,
	}

	internal enum Action : int
	{
		Commit = 0,
		Cancel = 1,
	}

	/// <summary>
	/// Member order is not value order here: FromCustomScale is 10065, lower than the three units
	/// before it, so no enum in this file may be renumbered by position.
	/// </summary>
	internal enum AccelUnits2 : int
	{
		G = 10186,
		MetersPerSecondSquared = 12470,
		InchesPerSecondSquared = 12471,
		FromCustomScale = 10065,
	}

	internal enum AccelSensitivityUnits1 : int
	{
		MillivoltsPerG = 12509,
		VoltsPerG = 12510,
	}

	/// <summary>
	/// Most measurement kinds run from 20001 to 20017 in declaration order, while Voltage, Current,
	/// Charge and Resistance reuse numbers found in other enums, such as CalibrationMode4.
	/// </summary>
	internal enum AIMeasurementType : int
	{
		Voltage = 10322,
		Current = 10134,
		Charge = 16105,
		Resistance = 10278,
		Rtd = 20001,
		Thermocouple = 20002,
		Thermistor = 20003,
		StrainGage = 20004,
		ForceBridge = 20005,
		PressureBridge = 20006,
		TorqueBridge = 20007,
		VoltageCustomWithExcitation = 20008,
		Accelerometer = 20009,
		AccelerationCharge = 20010,
		AccelerationFourWireDCVoltage = 20011,
		VelocityIepeSensor = 20012,
		ForceIepeSensor = 20013,
		Microphone = 20014,
		EddyCurrentProximityProbe = 20015,
		Lvdt = 20016,
		Rvdt = 20017,
	}

	internal enum AngleUnits2 : int
	{
		Degrees = 10146,
		Radians = 10273,
		Ticks = 10304,
		FromCustomScale = 10065,
	}

	/// <summary>
	/// AngleUnits2 without Ticks; the shared members keep the same numbers.
	/// </summary>
	internal enum AngleUnits1 : int
	{
		Degrees = 10146,
		Radians = 10273,
		FromCustomScale = 10065,
	}

	internal enum AngularVelocityUnits : int
	{
		RPM = 16080,
		RadiansPerSecond = 16081,
		DegreesPerSecond = 16082,
		FromCustomScale = 10065,
	}

	internal enum AOOutputChannelType : int
	{
		Voltage = 10322,
		Current = 10134,
		FunctionGeneration = 14750,
	}

	internal enum AOIdleOutputBehavior : int
	{
		ZeroVolts = 12526,
		HighImpedance = 12527,
		MaintainExistingValue = 12528,
	}

	internal enum AOPowerUpOutputBehavior : int
	{
		Voltage = 10322,
		Current = 10134,
		HighImpedance = 12527,
	}

	/// <summary>
	/// None is 10230 here, the same number used by TriggerType10.None, ExcitationSource.None and
	/// ShuntElementLocation.None.
	/// </summary>
	internal enum AutoZeroType1 : int
	{
		None = 10230,
		Once = 10244,
		EverySample = 10164,
	}

	internal enum AccelChargeSensitivityUnits : int
	{
		PicoCoulombsPerG = 16099,
		PicoCoulombsPerMetersPerSecondSquared = 16100,
		PicoCoulombsPerInchesPerSecondSquared = 16101,
	}

	internal enum ADCTimingMode : int
	{
		Automatic = 16097,
		HighResolution = 10195,
		HighSpeed = 14712,
		Best50HzRejection = 14713,
		Best60HzRejection = 14714,
		Custom = 10137,
	}

	internal enum AcquisitionType : int
	{
		FiniteSamples = 10178,
		ContinuousSamples = 10123,
		HardwareTimedSinglePoint = 12522,
	}

	/// <summary>
	/// Each value equals the wire count in the member's name rather than a five-digit number.
	/// </summary>
	internal enum ACExcitWireMode : int
	{
		FourWire = 4,
		FiveWire = 5,
		SixWire = 6,
	}

	internal enum ActiveLevel : int
	{
		AboveLevel = 10093,
		BelowLevel = 10107,
	}

	internal enum BreakMode : int
	{
		NoAction = 10227,
		BreakBeforeMake = 10110,
	}

	/// <summary>
	/// The four BridgeConfiguration enums are subsets of one option set: FullBridge is 10182 and
	/// HalfBridge is 10187 in all of them, and each adds its own quarter-bridge or no-bridge
	/// members.
	/// </summary>
	internal enum BridgeConfiguration0 : int
	{
		FullBridge = 10182,
		HalfBridge = 10187,
		QuarterBridge = 10270,
	}

	internal enum BridgeConfiguration2 : int
	{
		FullBridge = 10182,
		HalfBridge = 10187,
		QuarterBridge350OhmCompletionResistor = 16163,
		QuarterBridge120OhmCompletionResistor = 16164,
	}

	internal enum BridgeConfiguration1 : int
	{
		FullBridge = 10182,
		HalfBridge = 10187,
		QuarterBridge = 10270,
		NoBridge = 10228,
	}

	internal enum BridgeConfiguration : int
	{
		FullBridge = 10182,
		HalfBridge = 10187,
		NoBridge = 10228,
	}

	internal enum BridgeElectricalUnits : int
	{
		VoltsPerVolt = 15896,
		MillivoltsPerVolt = 15897,
	}

	internal enum BridgePhysicalUnits : int
	{
		Newtons = 15875,
		Pounds = 15876,
		KilogramForce = 15877,
		Pascals = 10081,
		PoundsPerSquareInch = 15879,
		Bar = 15880,
		NewtonMeters = 15881,
		InchOunces = 15882,
		InchPounds = 15883,
		FootPounds = 15884,
	}

	/// <summary>
	/// BuiltIn and UserProvided reuse 10200 and 10167, the numbers that Internal and External have
	/// in ExcitationSource, SourceSelection and CurrentShuntResistorLocation1.
	/// </summary>
	internal enum BridgeShuntCalSource : int
	{
		BuiltIn = 10200,
		UserProvided = 10167,
	}

	/// <summary>
	/// Matches BridgeUnits except that FromTeds is missing; the millivolt member is spelled
	/// mVoltsPerVolt here but keeps the same 15897.
	/// </summary>
	internal enum BridgeUnits0 : int
	{
		VoltsPerVolt = 15896,
		mVoltsPerVolt = 15897,
		FromCustomScale = 10065,
	}

	internal enum BridgeUnits : int
	{
		VoltsPerVolt = 15896,
		MillivoltsPerVolt = 15897,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}

	internal enum BusType : int
	{
		Pci = 12582,
		Pcie = 13612,
		Pxi = 12583,
		Pxie = 14706,
		Scxi = 12584,
		Scc = 14707,
		PCCard = 12585,
		Usb = 12586,
		CompactDaq = 14637,
		CompactRio = 16143,
		Tcpip = 14828,
		Unknown = 12588,
		SwitchBlock = 15870,
	}

	/// <summary>
	/// Uses the same two numbers as CalTermCfg and the differential members of InputTermCfg, under
	/// different member names.
	/// </summary>
	internal enum CalibrationTerminalConfig : int
	{
		Diff = 10106,
		PseudoDiff = 12529,
	}

	internal enum CalibrationMode1 : int
	{
		Voltage = 10322,
		Bridge = 15908,
	}

	internal enum CalibrationMode2 : int
	{
		Voltage = 10322,
		Charge = 16105,
	}

	internal enum CalibrationMode3 : int
	{
		Voltage = 10322,
		Current = 10134,
		Bridge = 15908,
	}

	internal enum CalibrationMode4 : int
	{
		Voltage = 10322,
		Current = 10134,
		Resistance = 10278,
		RTD = 10301,
		Bridge = 15908,
	}

	internal enum CJCSource1 : int
	{
		BuiltIn = 10200,
		ConstantValue = 10116,
		Channel = 10113,
	}

	internal enum CalibrationOutputChannelType : int
	{
		Voltage = 10322,
		Current = 10134,
	}

	internal enum CalTermCfg : int
	{
		Differential = 10106,
		Pseudodifferential = 12529,
	}

	internal enum ChargeUnits : int
	{
		Coulombs = 16102,
		PicoCoulombs = 16103,
		FromCustomScale = 10065,
	}

	internal enum CIMeasurementType : int
	{
		CountEdges = 10125,
		Frequency = 10179,
		Period = 10256,
		PulseWidth = 10359,
		SemiPeriod = 10289,
		PulseFrequency = 15864,
		PulseTime = 15865,
		PulseTicks = 15866,
		DutyCycle = 16070,
		AngularEncoder = 10360,
		LinearEncoder = 10361,
		VelocityAngularEncoder = 16078,
		VelocityLinearEncoder = 16079,
		TwoEdgeSeparation = 10267,
		GpsTimestamp = 10362,
		Timestamp = 15986,
	}

	internal enum ChannelType : int
	{
		AI = 10100,
		AO = 10102,
		DI = 10151,
		DO = 10153,
		CI = 10131,
		CO = 10132,
		Nav = 15985,
	}

	internal enum CounterFrequencyMethod : int
	{
		LowFrequencyOneCounter = 10105,
		HighFrequencyTwoCounter = 10157,
		LargeRangeTwoCounter = 10205,
		DynamicAveraging = 16065,
	}

	internal enum ConstrainedGenMode : int
	{
		Unconstrained = 14708,
		FixedHighFrequency = 14709,
		FixedLowFrequency = 14710,
		Fixed50PercentDutyCycle = 14711,
	}

	internal enum CountDirection1 : int
	{
		Up = 10128,
		Down = 10124,
		ExternallyControlled = 10326,
	}

	internal enum COOutputType : int
	{
		PulseTime = 10269,
		PulseFrequency = 10119,
		PulseTicks = 10268,
	}

	/// <summary>
	/// Unlike Coupling1 and Coupling2, these members are single bits from 1 to 32, so one value can
	/// hold several couplings; AC | DC is 3.
	/// </summary>
	[Flags]
	internal enum CouplingTypes : int
	{
		AC = 1,
		DC = 2,
		Ground = 4,
		HFReject = 8,
		LFReject = 16,
		NoiseReject = 32,
	}

	internal enum Coupling2 : int
	{
		AC = 10045,
		DC = 10050,
	}

	internal enum Coupling1 : int
	{
		AC = 10045,
		DC = 10050,
		Ground = 10066,
	}

	/// <summary>
	/// Adds a -1 Default to the members of CurrentShuntResistorLocation1, which keep their numbers.
	/// </summary>
	internal enum CurrentShuntResistorLocation1WithDefault : int
	{
		Default = -1,
		Internal = 10200,
		External = 10167,
	}

	internal enum CurrentShuntResistorLocation1 : int
	{
		Internal = 10200,
		External = 10167,
	}

	/// <summary>
	/// CurrentUnits1 and VoltageUnits1 end with FromTeds 12516, the same as BridgeUnits.FromTeds,
	/// while CurrentUnits2 and VoltageUnits2 leave it out.
	/// </summary>
	internal enum CurrentUnits1 : int
	{
		Amps = 10342,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}

	internal enum CurrentUnits2 : int
	{
		Amps = 10342,
		FromCustomScale = 10065,
	}

	internal enum EddyCurrentProxProbeSensitivityUnits : int
	{
		MilliVoltsPerMicron = 20018,
		MillivoltsPerMil = 20019,
		MillivoltsPerMillimeter = 20020,
	}

	/// <summary>
	/// The digital-edge start trigger reads and writes these values; they are 1 and 2, whereas
	/// Slope1 uses 20021 and 20022 for the analog edge.
	/// </summary>
	internal enum Edge1 : int
	{
		Rising = 1,
		Falling = 2,
	}

	/// <summary>
	/// X4 is 4 while TwoPulseCounting is 3, so the values do not follow declaration order.
	/// </summary>
	internal enum EncoderType2 : int
	{
		X1 = 1,
		X2 = 2,
		X4 = 4,
		TwoPulseCounting = 3,
	}

	internal enum EncoderZIndexPhase1 : int
	{
		AHighBHigh = 1,
		AHighBLow = 2,
		ALowBHigh = 3,
		ALowBLow = 4,
	}

	internal enum ExcitationSource : int
	{
		Internal = 10200,
		External = 10167,
		None = 10230,
	}

	internal enum ExcitationVoltageOrCurrent : int
	{
		Voltage = 10322,
		Current = 10134,
	}

	internal enum FillMode : int
	{
		GroupByChannel = 0,
		GroupByScanNumber = 1,
	}

	internal enum FilterResponse1 : int
	{
		Comb = 20023,
		Bessel = 20024,
		Brickwall = 20025,
		Butterworth = 20026,
	}

	internal enum ForceIEPESensorSensitivityUnits : int
	{
		MillivoltsPerNewton = 20027,
		MillivoltsPerPound = 20028,
	}

	internal enum ForceUnits : int
	{
		Newtons = 15875,
		Pounds = 15876,
		KilogramForce = 15877,
		FromCustomScale = 10065,
	}

	internal enum ForceUnits1 : int
	{
		Newtons = 15875,
		Pounds = 15876,
		FromCustomScale = 10065,
	}

	/// <summary>
	/// FrequencyUnits2 and FrequencyUnits3 both hold only Hertz = 1, while UnitsPreScaled.Hertz is
	/// 20077.
	/// </summary>
	internal enum FrequencyUnits2 : int
	{
		Hertz = 1,
	}

	internal enum FrequencyUnits3 : int
	{
		Hertz = 1,
	}

	/// <summary>
	/// Driver property identifiers; the values are the numbers the driver writes after ':' in a
	/// raw error description.
	/// </summary>
	internal enum Id : int
	{
		/// <summary>
		/// The numbers start at 5000 but skip 5002 to 5005, so a member's value cannot be worked
		/// out from its position.
		/// </summary>
		AIMin = 5000,
		AIMax = 5001,
		AIStrainGageGageFactor = 5006,
		AIBridgeNomResistance = 5007,
		AIBridgeShuntCalGainAdjust = 5008,
		AIExcitVal = 5009,
		AIExcitSrc = 5010,
		AIRTDR0 = 5011,
		AIRTDA = 5012,
		AIRTDB = 5013,
		AIRTDC = 5014,
		AIAccelSensitivity = 5015,
		AIMicrophoneSensitivity = 5016,
		AIForceIEPESensorSensitivity = 5017,
		AIVelocityIEPESensorSensitivity = 5018,
	}

	internal enum InputTermCfg : int
	{
		DefaultCfg = -1,
		/// <summary>
		/// Rse and Nrse take 20030 and 20031, while Differential and Pseudodifferential reuse the
		/// numbers from the calibration terminal enums.
		/// </summary>
		Rse = 20030,
		Nrse = 20031,
		Differential = 10106,
		Pseudodifferential = 12529,
	}

	/// <summary>
	/// Languages of the driver's error texts; Raw gives the untranslated keys.
	/// </summary>
	internal enum Language : int
	{
		Eng = 0,
		Chs = 1,
		Deu = 2,
		Fra = 3,
		Jpn = 4,
		Kor = 5,
		Raw = 6,
	}

	internal enum LengthUnits2 : int
	{
		Meters = 20032,
		Inches = 20033,
		FromCustomScale = 10065,
	}

	/// <summary>
	/// Meters and Inches are 1 and 2 here but 20032 and 20033 in LengthUnits2, so members with the
	/// same name cannot be matched across enums by number.
	/// </summary>
	internal enum LengthUnits3 : int
	{
		Meters = 1,
		Inches = 2,
		Ticks = 10304,
		FromCustomScale = 10065,
	}

	internal enum Level1 : int
	{
		High = 1,
		Low = 2,
	}

	internal enum LineGrouping : int
	{
		ChanPerLine = 0,
		ChanForAllLines = 1,
	}

	internal enum LVDTSensitivityUnits1 : int
	{
		MillivoltsPerVoltPerMillimeter = 20034,
		MillivoltsPerVoltPerMilliinch = 20035,
	}

	internal enum OverwriteMode1 : int
	{
		OverwriteUnreadSamples = 1,
		DoNotOverwriteUnreadSamples = 2,
	}

	internal enum PressureUnits : int
	{
		Pascals = 10081,
		PoundsPerSquareInch = 15879,
		Bar = 15880,
		FromCustomScale = 10065,
	}

	internal enum ProductCategory : int
	{
		Unknown = 0,
		MSeriesDAQ = 1,
		XSeriesDAQ = 2,
		CSeriesModule = 3,
		CompactDAQChassis = 4,
	}

	/// <summary>
	/// FourWire is 4, matching ACExcitWireMode.FourWire, while TwoWire and ThreeWire take 20036 and
	/// 20037.
	/// </summary>
	internal enum ResistanceConfiguration : int
	{
		TwoWire = 20036,
		ThreeWire = 20037,
		FourWire = 4,
	}

	internal enum ResistanceUnits1 : int
	{
		Ohms = 20038,
		FromCustomScale = 10065,
	}

	internal enum ResistanceUnits2 : int
	{
		Ohms = 20038,
	}

	internal enum RTDType1 : int
	{
		Pt3750 = 20039,
		Pt3851 = 20040,
		Pt3911 = 20041,
		Pt3916 = 20042,
		Pt3920 = 20043,
		Pt3928 = 20044,
		Custom = 10137,
	}

	internal enum RVDTSensitivityUnits1 : int
	{
		MillivoltsPerVoltPerDegree = 20045,
		MillivoltsPerVoltPerRadian = 20046,
	}

	internal enum SampleTimingType : int
	{
		OnDemand = 0,
		SampleClock = 1,
		Implicit = 2,
	}

	internal enum ShuntCalSelect : int
	{
		A = 20047,
		B = 20048,
	}

	internal enum ShuntElementLocation : int
	{
		None = 10230,
		R1 = 20049,
		R2 = 20050,
		R3 = 20051,
		R4 = 20052,
	}

	internal enum Slope1 : int
	{
		Rising = 20021,
		Falling = 20022,
	}

	internal enum SoundPressureUnits1 : int
	{
		Pascals = 10081,
		FromCustomScale = 10065,
	}

	internal enum SourceSelection : int
	{
		Internal = 10200,
		External = 10167,
	}

	internal enum StrainGageBridgeType1 : int
	{
		FullBridgeI = 20053,
		FullBridgeII = 20054,
		FullBridgeIII = 20055,
		HalfBridgeI = 20056,
		HalfBridgeII = 20057,
		QuarterBridgeI = 20058,
		QuarterBridgeII = 20059,
	}

	internal enum StrainUnits1 : int
	{
		Strain = 20060,
		FromCustomScale = 10065,
	}

	/// <summary>
	/// The name is returned as the configuration format, so JSON must keep its spelling.
	/// </summary>
	internal enum TaskStringFormat : int
	{
		/// <summary>
		/// Unknown is -1, so it cannot be mixed up with JSON at 0.
		/// </summary>
		JSON = 0,
		Unknown = -1,
	}

	internal enum TaskMode : int
	{
		TaskStart = 0,
		TaskStop = 1,
		TaskVerify = 2,
		TaskCommit = 3,
		TaskReserve = 4,
		TaskUnreserve = 5,
		TaskAbort = 6,
	}

	internal enum TemperatureUnits : int
	{
		DegreesC = 20061,
		DegreesF = 20062,
		Kelvins = 20063,
		DegreesR = 20064,
	}

	/// <summary>
	/// TemperatureUnits with FromCustomScale added; the shared members keep the same numbers.
	/// </summary>
	internal enum TemperatureUnits1 : int
	{
		DegreesC = 20061,
		DegreesF = 20062,
		Kelvins = 20063,
		DegreesR = 20064,
		FromCustomScale = 10065,
	}

	internal enum ThermocoupleType1 : int
	{
		J = 20065,
		K = 20066,
		N = 20067,
		R = 20068,
		S = 20069,
		T = 20070,
		B = 20048,
		E = 20071,
	}

	internal enum TimeUnits3 : int
	{
		Seconds = 1,
		Ticks = 10304,
	}

	internal enum TorqueUnits : int
	{
		NewtonMeters = 15881,
		InchOunces = 15882,
		InchPounds = 15883,
		FootPounds = 15884,
		FromCustomScale = 10065,
	}

	/// <summary>
	/// StartTriggerOperations writes these values when configuring a start trigger and converts
	/// them back in QueryTriggerType.
	/// </summary>
	internal enum TriggerType10 : int
	{
		AnalogEdge = 20072,
		DigitalEdge = 20073,
		AnalogWindow = 20074,
		Time = 20075,
		None = 10230,
	}

	/// <summary>
	/// TriggerType10 without Time; the four shared members keep the same numbers.
	/// </summary>
	internal enum TriggerType8 : int
	{
		AnalogEdge = 20072,
		DigitalEdge = 20073,
		AnalogWindow = 20074,
		None = 10230,
	}

	/// <summary>
	/// Shares its numbers with the unit enums above, such as Volts 20076 in VoltageUnits1 and
	/// Degrees 10146 in AngleUnits1, but has no FromCustomScale member.
	/// </summary>
	internal enum UnitsPreScaled : int
	{
		Volts = 20076,
		Amps = 10342,
		DegreesF = 20062,
		DegreesC = 20061,
		DegreesR = 20064,
		Kelvins = 20063,
		Strain = 20060,
		Ohms = 20038,
		Hertz = 20077,
		Seconds = 20078,
		Meters = 20032,
		Inches = 20033,
		Degrees = 10146,
		Radians = 10273,
		G = 10186,
		MetersPerSecondSquared = 12470,
		InchesPerSecondSquared = 12471,
		MetersPerSecond = 20079,
		InchesPerSecond = 20080,
		Newtons = 15875,
		Pounds = 15876,
		KilogramForce = 15877,
		Pascals = 10081,
		PoundsPerSquareInch = 15879,
		Bar = 15880,
		NewtonMeters = 15881,
		InchOunces = 15882,
		InchPounds = 15883,
		FootPounds = 15884,
		Coulombs = 16102,
		PicoCoulombs = 16103,
	}

	internal enum VelocityIEPESensorSensitivityUnits : int
	{
		MillivoltsPerMillimeterPerSecond = 20081,
		MillivoltsPerInchPerSecond = 20082,
	}

	/// <summary>
	/// MetersPerSecond and InchesPerSecond are 1 and 2 here, while UnitsPreScaled uses 20079 and
	/// 20080 for the same names.
	/// </summary>
	internal enum VelocityUnits : int
	{
		MetersPerSecond = 1,
		InchesPerSecond = 2,
		FromCustomScale = 10065,
	}

	internal enum VoltageUnits1 : int
	{
		Volts = 20076,
		FromCustomScale = 10065,
		FromTeds = 12516,
	}

	internal enum VoltageUnits2 : int
	{
		Volts = 20076,
		FromCustomScale = 10065,
	}

	/// <summary>
	/// StartTriggerOperations maps TriggerWindowCondition values to these two members and back, so
	/// a new member would also need an entry in its converter table.
	/// </summary>
	internal enum WindowTriggerCondition1 : int
	{
		EnteringWindow = 20083,
		LeavingWindow = 20084,
	}

}
