namespace NationalInstruments.InstrumentFramework.DAQmx.SourceModel
{
    using Core;
    using System.Collections.Generic;

    /// <summary>
    /// This class contains constants and static members for determining if the DAQmx UDR dependency should
    /// be added or removed.
    /// </summary>
    public static class UdrClassTypes
    {
        /// <summary>
        /// The namespace of the UDR file.
        /// </summary>
        public const string UdrNamespace = "Types.udr";

        /// <summary>
        /// The UDR file name.
        /// </summary>
        public const string UdrFileName = UdrNamespace;

        /// <summary>
        /// The generic DAQmx task refnum name.
        /// </summary>
        public const string TaskRefnumName = "Task";

        /// <summary>
        /// The generic DAQmx channel refnum name.
        /// </summary>
        public const string ChannelTagName = "Channel";

        /// <summary>
        /// The generic DAQmx scale type refnum name.
        /// </summary>
        public const string ScaleTagName = "Scale";

        /// <summary>
        /// The generic DAQmx device refnum name.
        /// </summary>
        public const string DeviceTagName = "Device";

        /// <summary>
        /// The generic DAQmx physical channel refnum name.
        /// </summary>
        public const string PhysicalChannelTagName = "Physical Channel";

        /// <summary>
        /// The generic DAQmx switch type refnum name.
        /// </summary>
        public const string SwitchTagName = "Switch";

        /// <summary>
        /// DAQmx Identifiers used for UDR classes
        /// </summary>
        public static readonly IEnumerable<string> GNamespaceIdentifiers = new List<string>()
        {
            "NI",
            "DAQmx"
        };

        /// <summary>
        /// The qualified name of the Task type.
        /// </summary>
        public static readonly QualifiedName TaskQualifiedName = new QualifiedName(new List<string>(GNamespaceIdentifiers) { UdrFileName, TaskRefnumName });

        /// <summary>
        /// The qualified name of the Channel type.
        /// </summary>
        public static readonly QualifiedName ChannelQualifiedName = new QualifiedName(new List<string>(GNamespaceIdentifiers) { UdrFileName, ChannelTagName });
    }
}
