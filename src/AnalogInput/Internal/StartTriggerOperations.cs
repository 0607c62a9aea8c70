/*
 * Configures a task's start trigger and reads it back, choosing the work by the framework's
 * TriggerType. The constructor fills a table that pairs each of five trigger types with one
 * configure method and one query method. ConfigureTrigger and QueryTrigger look up that pair and
 * call it, and QueryTriggerType asks the task which type is set. Every driver call goes through
 * the Task property, which reads the task from the DriverOperations object given to the
 * constructor. Static converters translate trigger types and window conditions between the
 * framework enums and the driver enums, while the edge and slope converters come from
 * DriverOperations.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Edge;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Window;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Digital.Edge;
using NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Time;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.DAQmx.AnalogInput.Internal
{
    /// <summary>
    /// Implements ITriggerOperations explicitly, so its three operations can only be reached
    /// through that interface.
    /// </summary>
    internal class StartTriggerOperations : ITriggerOperations
    {
        /// <summary>
        /// Maps each handled TriggerType to its configure and query pair; a type with no entry
        /// makes the indexer in ConfigureTrigger and QueryTrigger throw KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<TriggerType, TriggerOperationDelegate> triggerDelegates;
        private readonly DriverOperations driverOperations;

        public StartTriggerOperations(DriverOperations driverOperations)
        {
            this.driverOperations = driverOperations;
            // These five keys are the only trigger types this class handles; adding a type needs
            // both a configure method and a query method registered here.
            triggerDelegates = new Dictionary<TriggerType, TriggerOperationDelegate>
            {
                { TriggerType.None, new TriggerOperationDelegate(ConfigureSoftwareStartTrigger, QuerySoftwareStartTrigger) },
                { TriggerType.DigitalEdge, new TriggerOperationDelegate(ConfigureDigitalEdgeStartTrigger, QueryDigitalEdgeStartTrigger) },
                { TriggerType.AnalogEdge, new TriggerOperationDelegate(ConfigureAnalogEdgeStartTrigger, QueryAnalogEdgeStartTrigger) },
                { TriggerType.AnalogWindow, new TriggerOperationDelegate(ConfigureAnalogWindowStartTrigger, QueryAnalogWindowStartTrigger) },
                { TriggerType.Time, new TriggerOperationDelegate(ConfigureTimeStartTrigger, QueryTimeStartTrigger) }
            };
        }

        /// <summary>
        /// Read on every access and never cached, so calls reach whatever task DriverOperations
        /// holds at that moment.
        /// </summary>
        private IDaqTask Task
        {
            get { return driverOperations.Task; }
        }

        void ITriggerOperations.ConfigureTrigger(TriggerType triggerType, ITriggerParameters triggerParameters)
        {
            // Runs the configure method of the requested type and passes the caller's parameters
            // on unchanged.
            triggerDelegates[triggerType].ConfigureTrigger(triggerParameters);
        }

        void ITriggerOperations.QueryTrigger(TriggerType triggerType, out ITriggerParameters triggerParameters)
        {
            // The chosen query method builds a new parameters object from driver values and
            // returns it through the out argument.
            triggerDelegates[triggerType].QueryTrigger(out triggerParameters);
        }

        void ITriggerOperations.QueryTriggerType(out TriggerType startTriggerType)
        {
            TriggerType10 startTriggerTypeDriver;
            // Reads the driver's TriggerType10 value, then maps it back to the framework type
            // using the reverse direction of TriggerTypeConverter.
            Task.GetStartTrigType(out startTriggerTypeDriver);
            startTriggerType = TriggerTypeConverter.ConvertValueFromDriver(startTriggerTypeDriver);
        }

        private void ConfigureSoftwareStartTrigger(ITriggerParameters baseTriggerParameters)
        {
            // The parameters are ignored, because choosing no trigger only needs the type set to
            // None.
            Task.SetStartTrigType(TriggerType10.None);
        }

        private void ConfigureDigitalEdgeStartTrigger(ITriggerParameters baseTriggerParameters)
        {
            // The caller must pass the digital-edge TriggerParameters; with any other class this
            // cast yields null and the first property read below throws NullReferenceException.
            var triggerParameters = baseTriggerParameters as NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Digital.Edge.TriggerParameters;
            // The trigger type is set first, then the source, then the edge, which the
            // DriverOperations converter turns into a driver Edge1 value.
            Task.SetStartTrigType(TriggerType10.DigitalEdge);
            Task.SetDigEdgeStartTrigSrc(triggerParameters.Source);
            Task.SetDigEdgeStartTrigEdge(DriverOperations.DigitalEdgeTriggerTypeConverter.ConvertValueToDriver(triggerParameters.Edge));
        }

        private void ConfigureAnalogEdgeStartTrigger(ITriggerParameters baseTriggerParameters)
        {
            // The same cast rule applies as in the digital edge case; Edge becomes a driver Slope1
            // value, and Level is written as given.
            var triggerParameters = baseTriggerParameters as NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Edge.TriggerParameters;
            Task.SetStartTrigType(TriggerType10.AnalogEdge);
            Task.SetAnlgEdgeStartTrigSrc(triggerParameters.Source);
            Task.SetAnlgEdgeStartTrigSlope(DriverOperations.AnalogSlopeTriggerTypeConverter.ConvertValueToDriver(triggerParameters.Edge));
            Task.SetAnlgEdgeStartTrigLvl(triggerParameters.Level);
        }

        private void ConfigureAnalogWindowStartTrigger(ITriggerParameters baseTriggerParameters)
        {
            // The condition goes through AnalogWindowConditionTriggerTypeConverter, whose table
            // holds only the two window conditions; Top and Bottom are then written as separate
            // bounds.
            var triggerParameters = baseTriggerParameters as NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Window.TriggerParameters;
            Task.SetStartTrigType(TriggerType10.AnalogWindow);
            Task.SetAnlgWinStartTrigSrc(triggerParameters.Source);
            Task.SetAnlgWinStartTrigWhen(AnalogWindowConditionTriggerTypeConverter.ConvertValueToDriver(triggerParameters.Condition));
            Task.SetAnlgWinStartTrigTop(triggerParameters.Top);
            Task.SetAnlgWinStartTrigBtm(triggerParameters.Bottom);
        }

        private void ConfigureTimeStartTrigger(ITriggerParameters baseTriggerParameters)
        {
            // Only the DateTime from the parameters is used, written with SetStartTrigTrigWhen
            // after the type.
            var triggerParameters = baseTriggerParameters as NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Time.TriggerParameters;
            Task.SetStartTrigType(TriggerType10.Time);
            Task.SetStartTrigTrigWhen(triggerParameters.Time);
        }

        private void QuerySoftwareStartTrigger(out ITriggerParameters triggerParameters)
        {
            // The None type reads no driver settings, so it returns a base parameters object built
            // with null.
            triggerParameters = new BaseTriggerParameters(null);
        }

        private void QueryDigitalEdgeStartTrigger(out ITriggerParameters triggerParameters)
        {
            string source;
            // Source and edge come from two separate driver reads; the edge is converted back to
            // the framework value before the parameters are built.
            Task.GetDigEdgeStartTrigSrc(out source);
            Edge1 edge;
            Task.GetDigEdgeStartTrigEdge(out edge);
            triggerParameters = new NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Digital.Edge.TriggerParameters(source, DriverOperations.DigitalEdgeTriggerTypeConverter.ConvertValueFromDriver(edge));
        }

        private void QueryAnalogEdgeStartTrigger(out ITriggerParameters triggerParameters)
        {
            string source;
            Task.GetAnlgEdgeStartTrigSrc(out source);
            Slope1 slope;
            // The slope comes back as Slope1 and is converted; source, slope and level go to the
            // constructor in that order.
            Task.GetAnlgEdgeStartTrigSlope(out slope);
            double triggerLevel;
            Task.GetAnlgEdgeStartTrigLvl(out triggerLevel);
            triggerParameters = new NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Edge.TriggerParameters(source, DriverOperations.AnalogSlopeTriggerTypeConverter.ConvertValueFromDriver(slope), triggerLevel);
        }

        private void QueryAnalogWindowStartTrigger(out ITriggerParameters triggerParameters)
        {
            string source;
            Task.GetAnlgWinStartTrigSrc(out source);
            WindowTriggerCondition1 windowTriggerCondition;
            Task.GetAnlgWinStartTrigWhen(out windowTriggerCondition);
            double triggerHighThreshold;
            // Top is read as the high threshold and Bottom as the low one, and the constructor
            // takes source, condition, top, bottom, matching the order of the configure method.
            Task.GetAnlgWinStartTrigTop(out triggerHighThreshold);
            double triggerLowThreshold;
            Task.GetAnlgWinStartTrigBtm(out triggerLowThreshold);
            triggerParameters = new NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Analog.Window.TriggerParameters(source, AnalogWindowConditionTriggerTypeConverter.ConvertValueFromDriver(windowTriggerCondition), triggerHighThreshold, triggerLowThreshold);
        }

        private void QueryTimeStartTrigger(out ITriggerParameters triggerParameters)
        {
            DateTime time;
            Task.GetStartTrigTrigWhen(out time);
            triggerParameters = new NationalInstruments.InstrumentFramework.AnalogInput.Triggers.Time.TriggerParameters(time);
        }

        /// <summary>
        /// A one-to-one table between TriggerType and TriggerType10; QueryTriggerType uses its
        /// driver-to-framework direction, while the configure methods write TriggerType10 values
        /// directly.
        /// </summary>
        private static readonly IDriverValueConverter<TriggerType, TriggerType10> TriggerTypeConverter = DriverValueConverterFactory.Create(new Dictionary<TriggerType, TriggerType10>
                {
                    { TriggerType.None, TriggerType10.None },
                    { TriggerType.DigitalEdge, TriggerType10.DigitalEdge},
                    { TriggerType.AnalogEdge, TriggerType10.AnalogEdge },
                    { TriggerType.AnalogWindow, TriggerType10.AnalogWindow },
                    { TriggerType.Time, TriggerType10.Time }
                });

        /// <summary>
        /// Used in both directions: toward the driver when configuring a window trigger and back
        /// when querying one.
        /// </summary>
        private static readonly IDriverValueConverter<TriggerWindowCondition, WindowTriggerCondition1> AnalogWindowConditionTriggerTypeConverter = DriverValueConverterFactory.Create(new Dictionary<TriggerWindowCondition, WindowTriggerCondition1>
                {
                    { TriggerWindowCondition.EnteringWindow, WindowTriggerCondition1.EnteringWindow },
                    { TriggerWindowCondition.LeavingWindow, WindowTriggerCondition1.LeavingWindow },
                });
    }

    /// <summary>
    /// Holds the configure method and query method for one trigger type, both fixed when it is
    /// constructed.
    /// </summary>
    internal class TriggerOperationDelegate
    {
        public TriggerOperationDelegate(ConfigureTriggerDelegate configureTriggerDelegate, QueryTriggerDelegate queryTriggerDelegate)
        {
            ConfigureTrigger = configureTriggerDelegate;
            QueryTrigger = queryTriggerDelegate;
        }

        /// <summary>
        /// Nothing in this class assigns these properties after the constructor, so each table
        /// entry keeps its pair.
        /// </summary>
        public ConfigureTriggerDelegate ConfigureTrigger { get; private set; }
        public QueryTriggerDelegate QueryTrigger { get; private set; }

        public delegate void ConfigureTriggerDelegate(ITriggerParameters triggerParameters);
        /// <summary>
        /// Query methods return their result through an out argument, so each one must match this
        /// signature rather than return a value.
        /// </summary>
        public delegate void QueryTriggerDelegate(out ITriggerParameters triggerParameters);
    }
}
