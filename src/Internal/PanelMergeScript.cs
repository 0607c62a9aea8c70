using NationalInstruments.Core;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Api.Internal.Constants;
using NationalInstruments.DAQmx.Editor.Base.ControlsDatasource.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal.PanelParameters;
using NationalInstruments.Shared;
using NationalInstruments.VI;
using NationalInstruments.VI.Diagram;
using NationalInstruments.VI.Refnums;
using NationalInstruments.VI.SemanticModel;
using NationalInstruments.VI.SemanticModel.Shared;
using SharedInternals = NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System;
using NationalInstruments.Datasheet.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Reflection;
using NationalInstruments.InstrumentFramework.DAQmx;
using NationalInstruments.InstrumentFramework.DAQmx.PanelParameters;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.VI.SemanticModel.Internal;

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
