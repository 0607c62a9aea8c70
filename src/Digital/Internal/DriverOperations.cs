/*
 * Runs digital reads and writes on the task from BaseDriverOperations, for both input and output
 * lines. ConfigureRead and ConfigureWrite create a one-line channel only when
 * ShouldReconfigureChannel says so. They skip disabled lines. QueryRead and QueryWrite report
 * whether a channel with that name exists and what its physical source is. Read and Write move one
 * sample per channel, using the task's channel order with a ten-second timeout. Sample-clock
 * timing is refused.
 */
using System;
using System.Linq;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.InstrumentFramework.DAQmx.Internal;
using NationalInstruments.InstrumentFramework.Timing;

namespace NationalInstruments.InstrumentFramework.DAQmx.Digital.Internal
{
    internal sealed class DriverOperations
        : DAQmx.Internal.BaseDriverOperations,
        NationalInstruments.InstrumentFramework.Digital.IDriverOperations,
        IDriverOperations
    {
        #region constructors

        public DriverOperations(IDeviceManager deviceManager, IInstrumentNotificationCollection notificationCollection)
            : base(deviceManager, notificationCollection)
        {
        }

        #endregion constructors

        #region methods

        public void ConfigureRead(
            string line,
            bool enabled,
            string source,
            IUpdateInformation updateInformation)
        {
            // Returning early leaves any channel already in the task unchanged; disabling never
            // removes a channel here.
            if (enabled == false)
            {
                return;
            }

            BaseChannelParameters updatedValues = new BaseChannelParameters(line, enabled, source);
            if (ShouldReconfigureChannel(updateInformation, updatedValues))
            {
                // ChanPerLine makes each line its own channel named by line, so Read can match one
                // byte to each channel.
                this.Task.CreateDIChan(
                    source,
                    line,
                    LineGrouping.ChanPerLine);
            }
        }

        private const double TimeoutInSeconds = 10.0;

        /// <summary>
        /// Returns an empty source when the task has no channel with this name.
        /// </summary>
        public void QueryRead(
            string line,
            out bool enabled,
            out string source)
        {
            enabled = DAQmxUtility.ContainsChannel(this.Task, line);
            if (enabled == false)
            {
                source = string.Empty;
                return;
            }

            this.Task.GetPhysicalChanName(line, out source);
        }

        public void Read(
            out string[] lines,
            out bool[] values)
        {
            // The returned lines are all the task's channels in task order, and values follows the
            // same order.
            lines = DAQmxUtility.Channels(this.Task).ToArray();
            int numLines = lines.Length;

            // With ChanPerLine and one sample per channel, one byte per channel is enough.
            // bytesPerLine is not checked.
            byte[] lineData = new byte[numLines];
            int entriesRead;
            int bytesPerLine;

            this.Task.ReadDigitalLines(
                1,
                TimeoutInSeconds,
                FillMode.GroupByChannel,
                lineData,
                out entriesRead,
                out bytesPerLine);

            values = new bool[numLines];
            for (int i = 0; i < numLines; i++)
            {
                // Any nonzero byte is true, so {0, 1} becomes {false, true}.
                values[i] = Convert.ToBoolean(lineData[i]);
            }
        }

        public void ConfigureWrite(
            string line,
            bool enabled,
            string source,
            IUpdateInformation updateInformation)
        {
            if (enabled == false)
            {
                return;
            }

            BaseChannelParameters updatedValues = new BaseChannelParameters(line, enabled, source);
            if (ShouldReconfigureChannel(updateInformation, updatedValues))
            {
                this.Task.CreateDOChan(
                    source,
                    line,
                    LineGrouping.ChanPerLine);
            }
        }

        public void QueryWrite(
            string line,
            out bool enabled,
            out string source)
        {
            enabled = DAQmxUtility.ContainsChannel(this.Task, line);
            if (enabled == false)
            {
                source = string.Empty;
                return;
            }

            this.Task.GetPhysicalChanName(line, out source);
        }

        public void Write(
            string[] lines,
            bool[] values)
        {
            // true becomes 1 and false becomes 0. Only values reaches the driver, so it must list
            // one entry per task channel in task order.
            byte[] lineData = values.Select(x => Convert.ToByte(x)).ToArray();

            int entriesWritten;
            this.Task.WriteDigitalLines(
                1,
                0,
                TimeoutInSeconds,
                FillMode.GroupByChannel,
                lineData,
                out entriesWritten);
        }

        /// <summary>
        /// Digital lines are read and written one sample at a time, without a sample clock.
        /// </summary>
        public override ITimingCapabilities CreateSampleClockTimingCapabilities()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Refused for the same reason as the capabilities above.
        /// </summary>
        public override ITimingOperations CreateSampleClockTimingOperations(double pollInterval)
        {
            throw new NotSupportedException();
        }

        #endregion methods
    }
}
