/*
 * Creates and reads custom linear scales in the simulated driver, addressed by scale name rather
 * than by task. CreateLinScale stores each argument under a property name, and the getters read
 * three of those names back.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Simulated;

namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// The custom scales of analog input. Each passes its status to DaqException.ThrowOnError.
    /// </summary>
    internal static partial class DaqSystem
    {
        /// <summary>
        /// The scale is created with type "Linear" and four named properties in one driver call.
        /// preScaledUnits is stored as an enum value, while scaledUnits is free text and is the
        /// string GetScaleScaledUnits returns.
        /// </summary>
        public static void CreateLinScale(string name, double slope, double yIntercept, UnitsPreScaled preScaledUnits, string scaledUnits, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.CreateScale(name, "Linear", new Dictionary<string, object> { { "ScaleLinSlope", slope }, { "ScaleLinYIntercept", yIntercept }, { "ScalePreScaledUnits", preScaledUnits }, { "ScaleScaledUnits", scaledUnits } }), logger);

        public static void GetScaleLinSlope(string name, out double data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetScaleProperty(name, "ScaleLinSlope", out data), logger);

        public static void GetScaleLinYIntercept(string name, out double data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetScaleProperty(name, "ScaleLinYIntercept", out data), logger);

        public static void GetScaleScaledUnits(string name, out string data, ILogger logger) => DaqException.ThrowOnError(SimulatedDriver.GetScaleProperty(name, "ScaleScaledUnits", out data), logger);
    }
}
