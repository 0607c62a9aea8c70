/*
 * Clears a native DAQmx task through LvaiMethods, passing both its status code and a missing
 * native library to LvaiException.ThrowOnError.
 */
using System;

namespace NationalInstruments.DAQmx.Lvai.Internal
{
    internal static class DAQmxTask
    {
        #region Function

        internal static void Clear(IntPtr taskPtr)
        {
            try
            {
                LvaiException.ThrowOnError(LvaiMethods.DAQmxClearTask(taskPtr));
            }
            catch (DllNotFoundException ex)
            {
                LvaiException.ThrowOnError(-50261, ex);
            }
        }

        #endregion
    }
}
