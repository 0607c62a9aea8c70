/*
 * Sets up the counter-input diagram merge script by passing a resource type and file name to its
 * base and supplying the shared DAQmx English-to-localized terminal name map.
 */
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.DAQmx.CounterInput.Internal
{
    internal sealed class DiagramMergeScript : NationalInstruments.InstrumentFramework.DiagramMergeScript
    {
        public DiagramMergeScript(Type resourceTypeKey, string resourceFileName)
            : base(resourceTypeKey, resourceFileName)
        { }

        /// <summary>
        /// Returns the shared DAQmxUtility map rather than a counter-specific table.
        /// </summary>
        public override Dictionary<string, string> EnglishToLocalizedNodeTerminalNames
        {
            get { return DAQmxUtility.EnglishToLocalizedNodeTerminalNameMap; }
        }
    }
}
