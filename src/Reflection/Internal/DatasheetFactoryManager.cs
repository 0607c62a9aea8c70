namespace NationalInstruments.InstrumentFramework.DAQmx.Reflection.Internal
{
    using System;
    using System.IO;
    using NationalInstruments.InstrumentFramework.DAQmx.Internal;

    /// <summary>
    /// Provides the DAQmx device capabilities data base
    /// </summary>
    sealed class DatasheetFactoryManager
    {
        /// <summary>
        /// The JSON capabilities file is expected next to this assembly on disk.
        /// </summary>
        const string JsonFileName = "DAQmxDeviceCaps.json";
        /// <summary>
        /// Built on the first use of the type. A missing or unreadable file surfaces at that point,
        /// as a type-initialization exception.
        /// </summary>
        static readonly DatasheetFactoryManager Singleton = new DatasheetFactoryManager();
        readonly DAQmxDatasheetFactory datasheetFactory;


        DatasheetFactoryManager()
        {
            // CodeBase is a URI, so it is turned into a path and unescaped. This keeps directories
            // that contain spaces or other escaped characters intact.
            var fullPath = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase).Path;
            var fullFileName = Path.Combine(Path.GetDirectoryName(Uri.UnescapeDataString(fullPath)), JsonFileName);
            this.datasheetFactory = new DAQmxDatasheetFactory(fullFileName);
        }

        /// <summary>
        /// The single instance of DatasheetFactoryManager
        /// </summary>
        public static DatasheetFactoryManager Instance { get { return Singleton; } }

        /// <summary>
        /// Returns the single instance of DAQmxDatasheetFactory
        /// </summary>
        public DAQmxDatasheetFactory DatasheetFactory { get { return this.datasheetFactory; } }
    }
}
