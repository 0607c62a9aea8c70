/*
 * Declares the counter input calls of a task: creating channels that count edges or measure angle,
 * position, velocity, frequency, duty cycle and pulse width, reading counter samples, and
 * per-channel getters and setters. Getters hand back their value through an out parameter rather
 * than a return value, and each per-channel call names its channel by string. A few properties
 * have only a setter or only a getter, so they can't be both read and changed through this
 * interface.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// The counter-input calls of a task.
    /// </summary>
    internal partial interface IDaqTask
    {
        /// <summary>
        /// zidxEnable is an int rather than a bool. Together with zidxVal and zidxPhase it sets the
        /// value the measurement resets to at the encoder's Z index. pulsesPerRev is a uint count,
        /// and initialAngle is a double in the chosen units.
        /// </summary>
        void CreateCIAngEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int zidxEnable, double zidxVal, EncoderZIndexPhase1 zidxPhase, AngleUnits2 units, uint pulsesPerRev, double initialAngle, string customScaleName);

        /// <summary>
        /// Unlike the angle position channel, takes an expected min and max but no Z index
        /// arguments and no initial angle.
        /// </summary>
        void CreateCIAngVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, AngularVelocityUnits units, uint pulsesPerRev, string customScaleName);

        /// <summary>
        /// Takes no range and no custom scale name: only the edge, a uint starting count and a
        /// count direction.
        /// </summary>
        void CreateCICountEdgesChan(string counter, string nameToAssignToChannel, Edge1 edge, uint initialCount, CountDirection1 countDirection);

        void CreateCIDutyCycleChan(string counter, string nameToAssignToChannel, double minFreq, double maxFreq, Edge1 edge, string customScaleName);

        /// <summary>
        /// measTime and divisor each matter only for some values of measMethod, but both must still
        /// be passed on every call.
        /// </summary>
        void CreateCIFreqChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits3 units, Edge1 edge, CounterFrequencyMethod measMethod, double measTime, uint divisor, string customScaleName);

        /// <summary>
        /// Linear form of the angle encoder channel: distPerPulse and initialPos take the place of
        /// pulsesPerRev and initialAngle, and the Z index arguments are the same.
        /// </summary>
        void CreateCILinEncoderChan(string counter, string nameToAssignToChannel, EncoderType2 decodingType, int zidxEnable, double zidxVal, EncoderZIndexPhase1 zidxPhase, LengthUnits3 units, double distPerPulse, double initialPos, string customScaleName);

        void CreateCILinVelocityChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, EncoderType2 decodingType, VelocityUnits units, double distPerPulse, string customScaleName);

        /// <summary>
        /// Unlike the duty cycle, frequency and pulse width channels, takes no edge and no custom
        /// scale name. Its starting edge can be changed only through SetCIPulseFreqStartEdge, which
        /// has no getter.
        /// </summary>
        void CreateCIPulseChanFreq(string counter, string nameToAssignToChannel, double minVal, double maxVal, FrequencyUnits2 units);

        void CreateCIPulseWidthChan(string counter, string nameToAssignToChannel, double minVal, double maxVal, TimeUnits3 units, Edge1 startingEdge, string customScaleName);

        /// <summary>
        /// sampsPerChanRead tells how many samples per channel the call filled, so callers should
        /// go by it rather than by the length of readArray.
        /// </summary>
        void ReadCounterF64Ex(int numSampsPerChan, double timeout, FillMode fillMode, double[] readArray, out int sampsPerChanRead);

        /// <summary>
        /// Same shape as ReadCounterF64Ex, but fills CtrFreq elements rather than doubles.
        /// </summary>
        void ReadCtrFreq(int numSampsPerChan, double timeout, FillMode interleaved, CtrFreq[] readArray, out int sampsPerChanRead);

        /// <summary>
        /// Applies to the whole task, so it takes no channel string, and it has no getter here.
        /// </summary>
        void SetReadOverWrite(OverwriteMode1 data);


        void GetCIAngEncoderInitialAngle(string channel, out double data);

        void SetCIAngEncoderInitialAngle(string channel, double data);

        void GetCIAngEncoderPulsesPerRev(string channel, out uint data);

        void SetCIAngEncoderPulsesPerRev(string channel, uint data);

        void GetCIAngEncoderUnits(string channel, out AngleUnits2 data);

        void SetCIAngEncoderUnits(string channel, AngleUnits2 data);

        void GetCICountEdgesActiveEdge(string channel, out Edge1 data);

        void SetCICountEdgesActiveEdge(string channel, Edge1 data);

        void GetCICountEdgesCountResetEnable(string channel, out int data);

        void SetCICountEdgesCountResetEnable(string channel, int data);

        /// <summary>
        /// Setter only: the count loaded on reset cannot be read back through this interface,
        /// unlike the reset enable and the reset terminal.
        /// </summary>
        void SetCICountEdgesCountResetResetCount(string channel, uint data);

        void GetCICountEdgesCountResetTerm(string channel, out string data);

        void SetCICountEdgesCountResetTerm(string channel, string data);

        void GetCICountEdgesDir(string channel, out CountDirection1 data);

        void SetCICountEdgesDir(string channel, CountDirection1 data);

        void GetCICountEdgesDirTerm(string channel, out string data);

        void SetCICountEdgesDirTerm(string channel, string data);

        void GetCICountEdgesInitialCnt(string channel, out uint data);

        void SetCICountEdgesInitialCnt(string channel, uint data);

        void GetCICountEdgesTerm(string channel, out string data);

        void SetCICountEdgesTerm(string channel, string data);

        /// <summary>
        /// Getter only: the timebase rate can be read but not set here.
        /// </summary>
        void GetCICtrTimebaseRate(string channel, out double data);

        void GetCIDutyCycleTerm(string channel, out string data);

        void SetCIDutyCycleTerm(string channel, string data);

        void GetCIEncoderAInputTerm(string channel, out string data);

        void SetCIEncoderAInputTerm(string channel, string data);

        void GetCIEncoderBInputTerm(string channel, out string data);

        void SetCIEncoderBInputTerm(string channel, string data);

        void GetCIEncoderDecodingType(string channel, out EncoderType2 data);

        void SetCIEncoderDecodingType(string channel, EncoderType2 data);

        void GetCIEncoderZIndexEnable(string channel, out int data);

        void SetCIEncoderZIndexEnable(string channel, int data);

        void GetCIEncoderZIndexPhase(string channel, out EncoderZIndexPhase1 data);

        void SetCIEncoderZIndexPhase(string channel, EncoderZIndexPhase1 data);

        void GetCIEncoderZIndexVal(string channel, out double data);

        void SetCIEncoderZIndexVal(string channel, double data);

        void GetCIEncoderZInputTerm(string channel, out string data);

        void SetCIEncoderZInputTerm(string channel, string data);

        void GetCIFreqTerm(string channel, out string data);

        void SetCIFreqTerm(string channel, string data);

        void GetCILinEncoderDistPerPulse(string channel, out double data);

        void SetCILinEncoderDistPerPulse(string channel, double data);

        void GetCILinEncoderInitialPos(string channel, out double data);

        void SetCILinEncoderInitialPos(string channel, double data);

        void GetCILinEncoderUnits(string channel, out LengthUnits3 data);

        void SetCILinEncoderUnits(string channel, LengthUnits3 data);

        /// <summary>
        /// Max and min are separate calls, so changing a channel's range takes two calls.
        /// </summary>
        void GetCIMax(string channel, out double data);

        void SetCIMax(string channel, double data);

        /// <summary>
        /// Getter only, so a channel's measurement type can't be changed through this interface.
        /// </summary>
        void GetCIMeasType(string channel, out CIMeasurementType data);

        void GetCIMin(string channel, out double data);

        void SetCIMin(string channel, double data);

        void SetCIPulseFreqStartEdge(string channel, Edge1 data);

        void GetCIPulseFreqTerm(string channel, out string data);

        void SetCIPulseFreqTerm(string channel, string data);

        void GetCIPulseWidthStartingEdge(string channel, out Edge1 data);

        void SetCIPulseWidthStartingEdge(string channel, Edge1 data);

        void GetCIPulseWidthTerm(string channel, out string data);

        void SetCIPulseWidthTerm(string channel, string data);

        void GetCIPulseWidthUnits(string channel, out TimeUnits3 data);

        void SetCIPulseWidthUnits(string channel, TimeUnits3 data);

        /// <summary>
        /// The velocity channel's encoder settings have their own CIVelocity calls, separate from
        /// the CIAngEncoder, CILinEncoder and CIEncoder calls.
        /// </summary>
        void GetCIVelocityAngEncoderPulsesPerRev(string channel, out uint data);

        void SetCIVelocityAngEncoderPulsesPerRev(string channel, uint data);

        void GetCIVelocityAngEncoderUnits(string channel, out AngularVelocityUnits data);

        void SetCIVelocityAngEncoderUnits(string channel, AngularVelocityUnits data);

        void GetCIVelocityEncoderAInputTerm(string channel, out string data);

        void SetCIVelocityEncoderAInputTerm(string channel, string data);

        void GetCIVelocityEncoderBInputTerm(string channel, out string data);

        void SetCIVelocityEncoderBInputTerm(string channel, string data);

        void GetCIVelocityEncoderDecodingType(string channel, out EncoderType2 data);

        void SetCIVelocityEncoderDecodingType(string channel, EncoderType2 data);

        void GetCIVelocityLinEncoderDistPerPulse(string channel, out double data);

        void SetCIVelocityLinEncoderDistPerPulse(string channel, double data);

        void GetCIVelocityLinEncoderUnits(string channel, out VelocityUnits data);

        void SetCIVelocityLinEncoderUnits(string channel, VelocityUnits data);
    }
}
