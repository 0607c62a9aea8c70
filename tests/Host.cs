/*
 * Builds driver factories and initialized driver operations for the tests. Test parallelization is
 * turned off for the whole assembly, so tests that write device lines and tests that read them
 * back cannot run at the same time.
 */
using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The host's part: finds a factory by its export attribute, as the host program does.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// Single throws when no type, or more than one, exports the id. Types without the
        /// attribute give null and never match. Activator needs a public parameterless constructor
        /// on the type it finds.
        /// </summary>
        public static BaseDriverFactory Factory(string instrumentTypeId)
        {
            var type = typeof(NationalInstruments.InstrumentFramework.DAQmx.BaseDriverFactory).Assembly.GetTypes()
                .Single(t => t.GetCustomAttribute<ExportDriverFactoryAttribute>()?.InstrumentTypeId == instrumentTypeId);
            return (BaseDriverFactory)Activator.CreateInstance(type);
        }

        public static T Operations<T>(string instrumentTypeId, string taskName, InstrumentNotificationCollection notifications = null)
            where T : IDriverOperations
        {
            // Each call gets a new DeviceManager. If the caller passes no collection, warnings go
            // to a new one that the caller cannot reach.
            var operations = (T)Factory(instrumentTypeId).CreateDriverOperations(new DeviceManager(), notifications ?? new InstrumentNotificationCollection());
            // Initialize runs with the task name before the operations are returned, so tests can
            // configure channels straight away.
            operations.Initialize(taskName, false);
            return operations;
        }
    }
}
