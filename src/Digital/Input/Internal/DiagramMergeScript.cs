/*
 * Supplies the digital-input merge script with the template file named by its caller and the
 * shared DAQmx terminal-name localization map.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Input.Internal
{
    internal sealed class DiagramMergeScript : InstrumentFramework.DiagramMergeScript
    {
        #region constructors

        public DiagramMergeScript(Type resourceTypeKey, string resourceFileName)
            : base(resourceTypeKey, resourceFileName)
        { }

        #endregion constructors

        #region properties\events

        public override Dictionary<string, string> EnglishToLocalizedNodeTerminalNames
        {
            get { return DAQmxUtility.EnglishToLocalizedNodeTerminalNameMap; }
        }

        #endregion properties\events
    }
}
