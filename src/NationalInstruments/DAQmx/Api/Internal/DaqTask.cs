/*
 * Declares two delegate signatures that take a task handle and fill either a caller-supplied byte
 * buffer or a referenced integer.
 */
using System;

namespace NationalInstruments.DAQmx.Api.Internal;

internal sealed partial class DaqTask : IDisposable, IDaqTask
{
    private delegate int FaultChansDelegate(nuint taskHandle, byte[] data, uint dataBufferSize);
    /// <summary>
    /// The value comes back through the ref argument, separate from the returned int.
    /// </summary>
    private delegate int FaultChansExistDelegate(nuint taskHandle, ref int data);
}
