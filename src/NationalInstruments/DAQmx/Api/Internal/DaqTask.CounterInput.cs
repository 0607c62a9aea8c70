/*
 * Wraps the counter-input operations of the task in taskHandle as one-line calls to
 * SimulatedDriver, and each call hands the driver's status to Check. Each Create method registers
 * a channel under the "CI" type, with a property bag from Properties that always includes a
 * "CIMeasType" naming the measurement kind. The per-channel getters and setters then address
 * single properties by the same string keys. A key stored at creation, such as
 * "CICountEdgesInitialCnt", is therefore the key its matching accessor pair reads and writes. The
 * Read methods fill arrays the caller supplies and report the samples per channel through an out
 * parameter.
 */
using NationalInstruments.DAQmx.Simulated;

namespace NationalInstruments.DAQmx.Api.Internal;

/// <summary>
/// The counter-input calls of a task: each passes its status to DaqException.ThrowOnError.
/// </summary>
internal sealed partial class DaqTask
{
    /// <summary>
    /// The decoding type and the three Z-index values go under the shared CIEncoder... keys, which
    /// CreateCILinEncoderChan uses too. SetCIEncoderZIndexVal and its neighbours therefore address
    /// either kind of position encoder. Units, pulses per revolution and initial angle go under
    /// CIAngEncoder... keys. zidxEnable is stored as the int given, with no conversion to bool.
    /// </summary>
    public void CreateCIAngEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int zidxEnable, double zidxVal, EncoderZIndexPhase1 zidxPhase, AngleUnits2 units, uint pulsesPerRev, double initialAngle, string customScaleName) => Check(SimulatedDriver.CreateChannel(taskHandle, "CI", counter, nameToAssignToChannel, Properties(("CIMeasType", CIMeasurementType.AngularEncoder), ("CIEncoderDecodingType", decodingType), ("CIEncoderZIndexEnable", zidxEnable), ("CIEncoderZIndexVal", zidxVal), ("CIEncoderZIndexPhase", zidxPhase), ("CIAngEncoderUnits", units), ("CIAngEncoderPulsesPerRev", pulsesPerRev), ("CIAngEncoderInitialAngle", initialAngle))));

    /// <summary>
    /// The decoding type is stored under "CIVelocityEncoderDecodingType", a different key from the
    /// "CIEncoderDecodingType" that position encoders get. For a channel made here, change it
    /// through SetCIVelocityEncoderDecodingType rather than SetCIEncoderDecodingType.
    /// </summary>
    public void CreateCIAngVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, AngularVelocityUnits units, uint pulsesPerRev, string customScaleName) => Check(SimulatedDriver.CreateChannel(taskHandle, "CI", counter, nameToAssignToChannel, Properties(("CIMeasType", CIMeasurementType.VelocityAngularEncoder), ("CIMin", minVal), ("CIMax", maxVal), ("CIVelocityEncoderDecodingType", decodingType), ("CIVelocityAngEncoderUnits", units), ("CIVelocityAngEncoderPulsesPerRev", pulsesPerRev))));

    /// <summary>
    /// edge, initialCount and countDirection land under the keys that GetCICountEdgesActiveEdge,
    /// GetCICountEdgesInitialCnt and GetCICountEdgesDir address.
    /// </summary>
    public void CreateCICountEdgesChan(string counter, string nameToAssignToChannel, Edge1 edge, uint initialCount, CountDirection1 countDirection) => Check(SimulatedDriver.CreateChannel(taskHandle, "CI", counter, nameToAssignToChannel, Properties(("CIMeasType", CIMeasurementType.CountEdges), ("CICountEdgesActiveEdge", edge), ("CICountEdgesInitialCnt", initialCount), ("CICountEdgesDir", countDirection))));

    /// <summary>
    /// minFreq and maxFreq go under the generic "CIMin" and "CIMax" keys, which every CI
    /// measurement type in this file uses for its range. SetCIMin and SetCIMax therefore adjust
    /// this range afterwards.
    /// </summary>
    public void CreateCIDutyCycleChan(string counter, string nameToAssignToChannel, double minFreq, double maxFreq, Edge1 edge, string customScaleName) => Check(SimulatedDriver.CreateChannel(taskHandle, "CI", counter, nameToAssignToChannel, Properties(("CIMeasType", CIMeasurementType.DutyCycle), ("CIMin", minFreq), ("CIMax", maxFreq))));

    /// <summary>
    /// The range is kept under "CIMin" and "CIMax", as for the other counter types. The input
    /// terminal of the channel is handled afterwards through GetCIFreqTerm and SetCIFreqTerm.
    /// </summary>
    public void CreateCIFreqChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, string customScaleName) => Check(SimulatedDriver.CreateChannel(taskHandle, "CI", counter, nameToAssignToChannel, Properties(("CIMeasType", CIMeasurementType.Frequency), ("CIMin", minVal), ("CIMax", maxVal))));

    /// <summary>
    /// Units, distance per pulse and initial position go under the CILinEncoder... keys. The
    /// decoding and Z-index settings share the CIEncoder... keys with the angular encoder channel.
    /// </summary>
    public void CreateCILinEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int zidxEnable, double zidxVal, EncoderZIndexPhase1 zidxPhase, LengthUnits3 units, double distPerPulse, double initialPos, string customScaleName) => Check(SimulatedDriver.CreateChannel(taskHandle, "CI", counter, nameToAssignToChannel, Properties(("CIMeasType", CIMeasurementType.LinearEncoder), ("CIEncoderDecodingType", decodingType), ("CIEncoderZIndexEnable", zidxEnable), ("CIEncoderZIndexVal", zidxVal), ("CIEncoderZIndexPhase", zidxPhase), ("CILinEncoderUnits", units), ("CILinEncoderDistPerPulse", distPerPulse), ("CILinEncoderInitialPos", initialPos))));

    /// <summary>
    /// Units and distance per pulse go under the CIVelocityLinEncoder... keys, separate from the
    /// CILinEncoder... keys of position channels. Use GetCIVelocityLinEncoderDistPerPulse, not
    /// GetCILinEncoderDistPerPulse, for a channel made here.
    /// </summary>
    public void CreateCILinVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, VelocityUnits units, double distPerPulse, string customScaleName) => Check(SimulatedDriver.CreateChannel(taskHandle, "CI", counter, nameToAssignToChannel, Properties(("CIMeasType", CIMeasurementType.VelocityLinearEncoder), ("CIMin", minVal), ("CIMax", maxVal), ("CIVelocityEncoderDecodingType", decodingType), ("CIVelocityLinEncoderUnits", units), ("CIVelocityLinEncoderDistPerPulse", distPerPulse))));

    /// <summary>
    /// The pulse-frequency start edge and input terminal are not in this bag. They are set
    /// afterwards through SetCIPulseFreqStartEdge and the CIPulseFreqTerm accessors.
    /// </summary>
    public void CreateCIPulseChanFreq(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits2 units) => Check(SimulatedDriver.CreateChannel(taskHandle, "CI", counter, nameToAssignToChannel, Properties(("CIMeasType", CIMeasurementType.PulseFrequency), ("CIMin", minVal), ("CIMax", maxVal))));

    /// <summary>
    /// units and startingEdge are stored under the keys read and written by the CIPulseWidthUnits
    /// and CIPulseWidthStartingEdge accessors.
    /// </summary>
    public void CreateCIPulseWidthChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 startingEdge, string customScaleName) => Check(SimulatedDriver.CreateChannel(taskHandle, "CI", counter, nameToAssignToChannel, Properties(("CIMeasType", CIMeasurementType.PulseWidth), ("CIMin", minVal), ("CIMax", maxVal), ("CIPulseWidthUnits", units), ("CIPulseWidthStartingEdge", startingEdge))));

    /// <summary>
    /// The driver fills readArray in place, and sampsPerChanRead reports how many samples per
    /// channel it wrote.
    /// </summary>
    public void ReadCounterF64Ex(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead) => Check(SimulatedDriver.ReadCounter(taskHandle, numSampsPerChan, readArray, out sampsPerChanRead));

    /// <summary>
    /// Reads frequency and duty cycle into two parallel arrays sized to readArray, then packs
    /// element i of each into readArray[i] as a CtrFreq. A null readArray fails on .Length before
    /// the driver is called. An empty one passes two empty arrays, and the loop does nothing.
    /// </summary>
    public void ReadCtrFreq(int numSampsPerChan, double timeout, FillMode interleaved, CtrFreq[] readArray, out int sampsPerChanRead)
    {
        // New double arrays start at 0.0, so any slot the driver leaves unwritten becomes Freq 0
        // and DutyCycle 0 in readArray. For example, with readArray of length 4 and a driver that
        // writes only the first 2 slots, entries 2 and 3 come out as zeros.
        var frequency = new double[readArray.Length];
        var dutyCycle = new double[readArray.Length];
        // The packing loop runs only after Check returns, so if Check throws, readArray keeps its
        // previous contents.
        Check(SimulatedDriver.ReadCounterFrequency(taskHandle, numSampsPerChan, frequency, dutyCycle, out sampsPerChanRead));
        // The bound is readArray.Length rather than sampsPerChanRead, so every element of
        // readArray is replaced.
        for (int i = 0; i < readArray.Length; i++)
        {
            readArray[i] = new CtrFreq { Freq = frequency[i], DutyCycle = dutyCycle[i] };
        }
    }

    /// <summary>
    /// Sets a task property rather than a channel property, so it takes no channel name.
    /// </summary>
    public void SetReadOverWrite(OverwriteMode1 data) => Check(SimulatedDriver.SetTaskProperty(taskHandle, "ReadOverWrite", data));


    /// <summary>
    /// Addresses the same key that CreateCIAngEncoderChan filled from initialAngle. Each accessor
    /// pair below follows this pattern: its string key must match the key used at creation.
    /// </summary>
    public void GetCIAngEncoderInitialAngle(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIAngEncoderInitialAngle", out data));

    public void SetCIAngEncoderInitialAngle(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIAngEncoderInitialAngle", data));

    public void GetCIAngEncoderPulsesPerRev(string channel, out uint data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIAngEncoderPulsesPerRev", out data));

    public void SetCIAngEncoderPulsesPerRev(string channel, uint data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIAngEncoderPulsesPerRev", data));

    public void GetCIAngEncoderUnits(string channel, out AngleUnits2 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIAngEncoderUnits", out data));

    public void SetCIAngEncoderUnits(string channel, AngleUnits2 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIAngEncoderUnits", data));

    public void GetCICountEdgesActiveEdge(string channel, out Edge1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CICountEdgesActiveEdge", out data));

    public void SetCICountEdgesActiveEdge(string channel, Edge1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CICountEdgesActiveEdge", data));

    /// <summary>
    /// The reset enable is carried as an int, as CIEncoderZIndexEnable is, and data reaches the
    /// driver without conversion to bool.
    /// </summary>
    public void GetCICountEdgesCountResetEnable(string channel, out int data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CICountEdgesCountResetEnable", out data));

    public void SetCICountEdgesCountResetEnable(string channel, int data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CICountEdgesCountResetEnable", data));

    /// <summary>
    /// Set-only in this file: no getter for "CICountEdgesCountResetResetCount" appears here.
    /// </summary>
    public void SetCICountEdgesCountResetResetCount(string channel, uint data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CICountEdgesCountResetResetCount", data));

    public void GetCICountEdgesCountResetTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CICountEdgesCountResetTerm", out data));

    public void SetCICountEdgesCountResetTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CICountEdgesCountResetTerm", data));

    public void GetCICountEdgesDir(string channel, out CountDirection1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CICountEdgesDir", out data));

    public void SetCICountEdgesDir(string channel, CountDirection1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CICountEdgesDir", data));

    public void GetCICountEdgesDirTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CICountEdgesDirTerm", out data));

    public void SetCICountEdgesDirTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CICountEdgesDirTerm", data));

    public void GetCICountEdgesInitialCnt(string channel, out uint data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CICountEdgesInitialCnt", out data));

    public void SetCICountEdgesInitialCnt(string channel, uint data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CICountEdgesInitialCnt", data));

    public void GetCICountEdgesTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CICountEdgesTerm", out data));

    public void SetCICountEdgesTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CICountEdgesTerm", data));

    /// <summary>
    /// Get-only in this file: the timebase rate has no setter here.
    /// </summary>
    public void GetCICtrTimebaseRate(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CICtrTimebaseRate", out data));

    public void GetCIDutyCycleTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIDutyCycleTerm", out data));

    public void SetCIDutyCycleTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIDutyCycleTerm", data));

    /// <summary>
    /// The A, B and Z input terminals share the CIEncoder... prefix with the decoding settings.
    /// They serve both angular and linear position encoders, but not the velocity channels.
    /// </summary>
    public void GetCIEncoderAInputTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIEncoderAInputTerm", out data));

    public void SetCIEncoderAInputTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIEncoderAInputTerm", data));

    public void GetCIEncoderBInputTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIEncoderBInputTerm", out data));

    public void SetCIEncoderBInputTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIEncoderBInputTerm", data));

    public void GetCIEncoderDecodingType(string channel, out EncoderType2 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIEncoderDecodingType", out data));

    public void SetCIEncoderDecodingType(string channel, EncoderType2 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIEncoderDecodingType", data));

    public void GetCIEncoderZIndexEnable(string channel, out int data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIEncoderZIndexEnable", out data));

    public void SetCIEncoderZIndexEnable(string channel, int data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIEncoderZIndexEnable", data));

    public void GetCIEncoderZIndexPhase(string channel, out EncoderZIndexPhase1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIEncoderZIndexPhase", out data));

    public void SetCIEncoderZIndexPhase(string channel, EncoderZIndexPhase1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIEncoderZIndexPhase", data));

    public void GetCIEncoderZIndexVal(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIEncoderZIndexVal", out data));

    public void SetCIEncoderZIndexVal(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIEncoderZIndexVal", data));

    public void GetCIEncoderZInputTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIEncoderZInputTerm", out data));

    public void SetCIEncoderZInputTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIEncoderZInputTerm", data));

    public void GetCIFreqTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIFreqTerm", out data));

    public void SetCIFreqTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIFreqTerm", data));

    public void GetCILinEncoderDistPerPulse(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CILinEncoderDistPerPulse", out data));

    public void SetCILinEncoderDistPerPulse(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CILinEncoderDistPerPulse", data));

    public void GetCILinEncoderInitialPos(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CILinEncoderInitialPos", out data));

    public void SetCILinEncoderInitialPos(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CILinEncoderInitialPos", data));

    public void GetCILinEncoderUnits(string channel, out LengthUnits3 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CILinEncoderUnits", out data));

    public void SetCILinEncoderUnits(string channel, LengthUnits3 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CILinEncoderUnits", data));

    public void GetCIMax(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIMax", out data));

    public void SetCIMax(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIMax", data));

    /// <summary>
    /// The measurement type is written by the Create methods above, and this file defines no setter
    /// for it.
    /// </summary>
    public void GetCIMeasType(string channel, out CIMeasurementType data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIMeasType", out data));

    public void GetCIMin(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIMin", out data));

    public void SetCIMin(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIMin", data));

    /// <summary>
    /// Set-only in this file, unlike "CIPulseWidthStartingEdge", which has both a getter and a
    /// setter.
    /// </summary>
    public void SetCIPulseFreqStartEdge(string channel, Edge1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIPulseFreqStartEdge", data));

    public void GetCIPulseFreqTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIPulseFreqTerm", out data));

    public void SetCIPulseFreqTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIPulseFreqTerm", data));

    public void GetCIPulseWidthStartingEdge(string channel, out Edge1 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIPulseWidthStartingEdge", out data));

    public void SetCIPulseWidthStartingEdge(string channel, Edge1 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIPulseWidthStartingEdge", data));

    public void GetCIPulseWidthTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIPulseWidthTerm", out data));

    public void SetCIPulseWidthTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIPulseWidthTerm", data));

    public void GetCIPulseWidthUnits(string channel, out TimeUnits3 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIPulseWidthUnits", out data));

    public void SetCIPulseWidthUnits(string channel, TimeUnits3 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIPulseWidthUnits", data));

    /// <summary>
    /// This key is separate from "CIAngEncoderPulsesPerRev". CreateCIAngVelocityChan stores pulses
    /// per revolution here, so the position and velocity accessors do not stand in for each other.
    /// </summary>
    public void GetCIVelocityAngEncoderPulsesPerRev(string channel, out uint data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIVelocityAngEncoderPulsesPerRev", out data));

    public void SetCIVelocityAngEncoderPulsesPerRev(string channel, uint data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIVelocityAngEncoderPulsesPerRev", data));

    public void GetCIVelocityAngEncoderUnits(string channel, out AngularVelocityUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIVelocityAngEncoderUnits", out data));

    public void SetCIVelocityAngEncoderUnits(string channel, AngularVelocityUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIVelocityAngEncoderUnits", data));

    /// <summary>
    /// Velocity channels have their own A and B terminal keys, apart from "CIEncoderAInputTerm" and
    /// "CIEncoderBInputTerm".
    /// </summary>
    public void GetCIVelocityEncoderAInputTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIVelocityEncoderAInputTerm", out data));

    public void SetCIVelocityEncoderAInputTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIVelocityEncoderAInputTerm", data));

    public void GetCIVelocityEncoderBInputTerm(string channel, out string data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIVelocityEncoderBInputTerm", out data));

    public void SetCIVelocityEncoderBInputTerm(string channel, string data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIVelocityEncoderBInputTerm", data));

    /// <summary>
    /// This pairs with the decoding type written by both CreateCIAngVelocityChan and
    /// CreateCILinVelocityChan, which share this one key.
    /// </summary>
    public void GetCIVelocityEncoderDecodingType(string channel, out EncoderType2 data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIVelocityEncoderDecodingType", out data));

    public void SetCIVelocityEncoderDecodingType(string channel, EncoderType2 data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIVelocityEncoderDecodingType", data));

    public void GetCIVelocityLinEncoderDistPerPulse(string channel, out double data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIVelocityLinEncoderDistPerPulse", out data));

    public void SetCIVelocityLinEncoderDistPerPulse(string channel, double data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIVelocityLinEncoderDistPerPulse", data));

    /// <summary>
    /// Addresses the units that CreateCILinVelocityChan stored, under a key distinct from
    /// "CILinEncoderUnits".
    /// </summary>
    public void GetCIVelocityLinEncoderUnits(string channel, out VelocityUnits data) => Check(SimulatedDriver.GetChannelProperty(taskHandle, channel, "CIVelocityLinEncoderUnits", out data));

    public void SetCIVelocityLinEncoderUnits(string channel, VelocityUnits data) => Check(SimulatedDriver.SetChannelProperty(taskHandle, channel, "CIVelocityLinEncoderUnits", data));
}
