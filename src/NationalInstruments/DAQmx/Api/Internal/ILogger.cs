namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Receives the warnings that driver calls return.
    /// </summary>
    internal interface ILogger
    {
        /// <summary>
        /// Takes a warning code and its message.
        /// </summary>
        void Warn(int code, string message);
    }
}
