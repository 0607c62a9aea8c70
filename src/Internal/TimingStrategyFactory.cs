using System;
using NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Only the SampleClock and Software timing types are supported.
    /// </summary>
    internal static class TimingStrategyFactory
    {
        /// <summary>
        /// Retrieves a time strategy instance based on the provided timing type.
        /// </summary>
        /// <param name="driverOperations">Driver operations instance that should be passed into the timing strategy instance. 
        /// Is needed because the timing strategies access the other APIs exposed on driver operations.</param>
        /// <param name="timingType">Timing type that determines the returned timing strategy instance.</param>
        /// <exception cref="ArgumentException">Thrown if the provided timing type isn't recognized.</exception>
        /// <returns>An ITimingStrategy instance.</returns>
        public static ITimingStrategy GetTimingStrategy(BaseDriverOperations driverOperations, TimingType timingType)
        {
            if (timingType == TimingType.SampleClock)
            {
                return new SampleClockTimingStrategy(driverOperations);
            }

            if (timingType == TimingType.Software)
            {
                return new SoftwareTimingStrategy(driverOperations);
            }

            throw new ArgumentException("Unsupported Timing Type encountered: " + timingType);
        }
    }
}
