namespace NationalInstruments.DAQmx.Api.Internal
{
    /// <summary>
    /// Receives the warnings that driver calls return.
    /// </summary>
    internal interface ILogger
    {
        void Warn(int code, string message);
    }
}
