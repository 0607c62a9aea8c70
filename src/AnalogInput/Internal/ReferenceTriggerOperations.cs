/*
 * Maps each supported reference trigger type to a pair of configure and query routines and runs
 * them against the DAQmx task held by the driver operations object. ConfigureTrigger and
 * QueryTrigger look up that pair by trigger type. The configure routines write the task's
 * reference trigger type and then the source, edge or slope, level and pretrigger count. The query
 * routines read those same properties back and build a parameters object from them.
 * QueryTriggerType reads the task's current reference trigger type and converts it through a
 * static table between framework and driver values.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Edge;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Digital.Edge;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using AnalogEdgeReferenceTriggerParameters = NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Edge.Reference.TriggerParameters;
using DigitalEdgeReferenceTriggerParameters = NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Digital.Edge.Reference.TriggerParameters;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    internal class ReferenceTriggerOperations : ITriggerOperations
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceTriggerOperations"/> class.
        /// </summary>
        /// <param name="driverOperations">The driver operations.</param>
        public ReferenceTriggerOperations(DriverOperations driverOperations)
        {
            this.driverOperations = driverOperations;
            // Software, DigitalEdge and AnalogEdge are the only keys, so any other TriggerType
            // passed to ConfigureTrigger or QueryTrigger makes the dictionary indexer throw
            // KeyNotFoundException.
            this.triggerDelegates = new Dictionary<TriggerType, TriggerOperationDelegate>()
            {
                { TriggerType.Software, new TriggerOperationDelegate(ConfigureSoftwareTrigger, QuerySoftwareTrigger) },
                { TriggerType.DigitalEdge, new TriggerOperationDelegate(ConfigureDigitalEdgeTrigger, QueryDigitalEdgeTrigger) },
                { TriggerType.AnalogEdge, new TriggerOperationDelegate(ConfigureAnalogEdgeTrigger, QueryAnalogEdgeTrigger) },
            };
        }

        /// <summary>
        /// ITriggerOperations.ConfigureTrigger.
        /// </summary>
        /// <param name="triggerType">TriggerType.</param>
        /// <param name="triggerParameters">ITriggerParameters.</param>
        void ITriggerOperations.ConfigureTrigger(TriggerType triggerType, ITriggerParameters triggerParameters)
        {
            // The parameters object is passed through unchanged, and each configure routine casts
            // it to the parameters type it expects.
            this.triggerDelegates[triggerType].ConfigureTrigger(triggerParameters);
        }

        /// <summary>
        /// ITriggerOperations.QueryTrigger.
        /// </summary>
        /// <param name="triggerType">TriggerType.</param>
        /// <param name="triggerParameters">ITriggerParameters.</param>
        void ITriggerOperations.QueryTrigger(TriggerType triggerType, out ITriggerParameters triggerParameters)
        {
            this.triggerDelegates[triggerType].QueryTrigger(out triggerParameters);
        }

        /// <summary>
        /// ITriggerOperations.QueryTriggerType.
        /// </summary>
        /// <param name="triggerType">TriggerType.</param>
        void ITriggerOperations.QueryTriggerType(out TriggerType triggerType)
        {
            TriggerType8 driverTriggerType;
            this.Task.GetRefTrigType(out driverTriggerType);
            // The converter's table also lists AnalogWindow, which has no entry in
            // triggerDelegates.
            triggerType = TriggerTypeConverter.ConvertValueFromDriver(driverTriggerType);
        }

        /// <summary>
        /// Gets the task.
        /// </summary>
        private IDaqTask Task
        {
            // Read from driverOperations on every access instead of being cached in this class.
            get { return this.driverOperations.Task; }
        }

        private void ConfigureSoftwareTrigger(ITriggerParameters baseTriggerParameters)
        {
            // A software reference trigger is written to the driver as no reference trigger. The
            // parameters argument is ignored, and any source, edge or pretrigger settings already
            // on the task are left as they are.
            this.Task.SetRefTrigType(TriggerType8.None);
        }

        private void ConfigureDigitalEdgeTrigger(ITriggerParameters baseTriggerParameters)
        {
            DigitalEdgeReferenceTriggerParameters digitalEdgeReferenceTriggerParameters = baseTriggerParameters as DigitalEdgeReferenceTriggerParameters;
            this.Task.SetRefTrigType(TriggerType8.DigitalEdge);

            this.Task.SetDigEdgeRefTrigSrc(digitalEdgeReferenceTriggerParameters.Source);
            // The framework edge is mapped to the driver's edge value through the converter shared
            // on DriverOperations, and QueryDigitalEdgeTrigger maps it back with the same
            // converter.
            this.Task.SetDigEdgeRefTrigEdge(DriverOperations.DigitalEdgeTriggerTypeConverter.ConvertValueToDriver(digitalEdgeReferenceTriggerParameters.Edge));
            SetPretriggerSamples(digitalEdgeReferenceTriggerParameters.PretriggerSamples);
        }

        private void ConfigureAnalogEdgeTrigger(ITriggerParameters baseTriggerParameters)
        {
            AnalogEdgeReferenceTriggerParameters analogEdgeReferenceTriggerParameters = baseTriggerParameters as AnalogEdgeReferenceTriggerParameters;
            this.Task.SetRefTrigType(TriggerType8.AnalogEdge);

            this.Task.SetAnlgEdgeRefTrigSrc(analogEdgeReferenceTriggerParameters.Source);
            // The framework's Edge property is written to the driver's slope setting, and
            // QueryAnalogEdgeTrigger converts the slope back to an Edge value.
            this.Task.SetAnlgEdgeRefTrigSlope(DriverOperations.AnalogSlopeTriggerTypeConverter.ConvertValueToDriver(analogEdgeReferenceTriggerParameters.Edge));
            this.Task.SetAnlgEdgeRefTrigLvl(analogEdgeReferenceTriggerParameters.Level);
            SetPretriggerSamples(analogEdgeReferenceTriggerParameters.PretriggerSamples);
        }

        private void QuerySoftwareTrigger(out ITriggerParameters triggerParameters)
        {
            // Nothing is read from the task, and the base parameters are built with null.
            triggerParameters = new NationalInstruments.InstrumentFramework.AnalogInput.Triggers.BaseTriggerParameters(null);
        }

        private void QueryDigitalEdgeTrigger(out ITriggerParameters triggerParameters)
        {
            string source;
            this.Task.GetDigEdgeRefTrigSrc(out source);

            Edge1 edge;
            this.Task.GetDigEdgeRefTrigEdge(out edge);

            long samples = GetPretriggerSamples();

            triggerParameters = new DigitalEdgeReferenceTriggerParameters(
                source,
                DriverOperations.DigitalEdgeTriggerTypeConverter.ConvertValueFromDriver(edge),
                samples);
        }

        private void QueryAnalogEdgeTrigger(out ITriggerParameters triggerParameters)
        {
            string source;
            this.Task.GetAnlgEdgeRefTrigSrc(out source);

            Slope1 slope;
            this.Task.GetAnlgEdgeRefTrigSlope(out slope);

            double triggerLevel;
            this.Task.GetAnlgEdgeRefTrigLvl(out triggerLevel);

            long samples = GetPretriggerSamples();

            triggerParameters = new AnalogEdgeReferenceTriggerParameters(
                source,
                DriverOperations.AnalogSlopeTriggerTypeConverter.ConvertValueFromDriver(slope),
                triggerLevel,
                samples);
        }

        /// <summary>
        /// The driver keeps the count as uint, and the return widens it to long without loss, since
        /// every value from 0 to 4294967295 fits.
        /// </summary>
        private long GetPretriggerSamples()
        {
            uint samples;
            this.Task.GetRefTrigPretrigSamples(out samples);
            return samples;
        }

        private void SetPretriggerSamples(long samples)
        {
            // The long is narrowed to uint. In the default unchecked context, only the low 32 bits
            // are kept, so -1 is written as 4294967295 and 4294967296 as 0.
            this.Task.SetRefTrigPretrigSamples((uint)samples);
        }

        /// <summary>
        /// Software corresponds to the driver's None, which matches what ConfigureSoftwareTrigger
        /// writes, so QueryTriggerType reports Software after that routine has run.
        /// </summary>
        private static readonly IDriverValueConverter<TriggerType, TriggerType8> TriggerTypeConverter = DriverValueConverterFactory.Create(
            new Dictionary<TriggerType, TriggerType8>()
            {
                { TriggerType.Software, TriggerType8.None },
                { TriggerType.DigitalEdge, TriggerType8.DigitalEdge },
                { TriggerType.AnalogEdge, TriggerType8.AnalogEdge },
                { TriggerType.AnalogWindow, TriggerType8.AnalogWindow },
            });

        /// <summary>
        /// Filled once in the constructor; no code in this class changes it afterwards.
        /// </summary>
        private readonly IDictionary<TriggerType, TriggerOperationDelegate> triggerDelegates;
        private readonly DriverOperations driverOperations;
    }
}
