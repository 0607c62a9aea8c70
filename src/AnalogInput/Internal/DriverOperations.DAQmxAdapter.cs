using System;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.InstrumentFramework.AnalogInput;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection.AnalogInput;
using NationalInstruments.InstrumentFramework.Timing;
using NationalInstruments.InstrumentFramework.AnalogInput.Iepe;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    // Ignore unused parameters since were implementing a inherited interface.
    #pragma warning disable 1573

    /// <summary>
    /// DAQmx implementation for <see cref="NationalInstruments.InstrumentFramework.AnalogInput.IDriverOperations"/>.
    /// </summary>
    internal sealed partial class DriverOperations : DAQmx.Internal.BaseDriverOperations, NationalInstruments.InstrumentFramework.AnalogInput.IDriverOperations, IDriverOperations, NationalInstruments.InstrumentFramework.Timing.IDriverOperations
    {
        #region DAQmx Adapter

        /// <summary>
        /// Clears and then sets the channel's custom scale name as two separate driver calls. If
        /// the second call fails, the channel is left with the reset scale name.
        /// </summary>
        private void SetCustomScaleNameExplicitly(string channelSource, string customScaleName)
        {
            Task.ResetAICustomScaleName(channelSource);
            // Reset first so the scale name is applied again even when the new name is the same as
            // the current one. A plain set with an unchanged value might not reach the driver.
            Task.SetAICustomScaleName(channelSource, customScaleName);
        }

        /// <summary>
        /// Returns the excitation value of the channel parameters if the device supports it; otherwise the
        /// first excitation value that the device supports.
        /// </summary>
        /// <param name="channelParameters"> The iepe channel parameters that contain the current excitation value to check.</param>
        /// <returns> A current excitation value that can actually be set by the driver to the current device.</returns>
        private double CoerceIepeCurrentExcitationValueIfNecessary(NationalInstruments.InstrumentFramework.AnalogInput.Iepe.ChannelParameters channelParameters)
        {
            // A device object is created from the channel source on each call, so the supported
            // values are read fresh every time.
            var device = ReflectionFactory.CreateDevice(DeviceManager, channelParameters.Source, null);

            // Matching needs exact double equality. For example, 0.004 matches only if the device
            // lists exactly 0.004, and a value that differs by rounding counts as unsupported.
            var excitationValue = channelParameters.ExcitationValue;
            //Property not supported
            if (!device.SupportedIepeCurrentExcitationValues.Contains(excitationValue))
            {
                // If the device reports no supported values, FirstOrDefault returns 0. In that
                // case the caller gets 0 rather than an error.
                excitationValue = device.SupportedIepeCurrentExcitationValues.FirstOrDefault();
            }
            return excitationValue;
        }
        #endregion
    }
}
