/*
 * Implements ILogger by discarding every warning it receives.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    internal sealed class NullLogger : ILogger
    {
        public void Warn(int code, string message)
        {
            //NoOp
        }
    }
}
