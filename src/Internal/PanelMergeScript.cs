using System;

namespace NationalInstruments.InstrumentFramework.DAQmx.Internal
{
    /// <summary>
    /// Holds a single shared instance of the panel merge script for the DAQmx driver.
    /// </summary>
    internal sealed class PanelMergeScript
    {
        #region Singleton Instance
        /// <summary>
        /// Created lazily with no locking, so two threads reaching the getter at the same time
        /// could each build an instance.
        /// </summary>
        static InstrumentFramework.PanelMergeScript instance;

        /// <summary>
        /// A static singleton instance of the Merge script.
        /// </summary>
        public static InstrumentFramework.PanelMergeScript Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new InstrumentFramework.PanelMergeScript((Type)null);
                }

                return instance;
            }
        }
        #endregion
    }
}
