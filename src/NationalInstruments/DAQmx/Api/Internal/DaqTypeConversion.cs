namespace NationalInstruments.DAQmx.Api.Internal
{
    using System;

    /// <summary>
    /// Converts between .NET DateTime and the CVI timestamp pair, where msb holds whole seconds
    /// since 1904-01-01 UTC and lsb holds the fractional second as a fraction of ulong.MaxValue.
    /// </summary>
    internal static class DaqTypeConversion
    {
        #region Methods

        /// <summary>
        /// Convert a CVI timestamp to a .NET timestamp.
        /// </summary>
        public static DateTime CVITimeToDateTime(CVITime cviTime)
        {
            var result = new DateTime();

            // Seconds since the CVI epoch Jan 1, 1904 0:00 UTC
            var seconds = cviTime.msb;

            // Fractional second. Unsigned 64-bit integer is scaled
            // so that all values of 0..ULLONG_MAX represent [0.0, 1.0).
            var fractionalSecond = (double)cviTime.lsb / ulong.MaxValue;

            // The epoch is built with Kind Utc, so the result is always a UTC DateTime whatever
            // the input was.
            result = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            result = result.AddSeconds(seconds);

            // DateTime only resolves 100 ns ticks, so most of the 64-bit fraction is lost here;
            // for example, lsb = ulong.MaxValue / 2 adds 0.5 s.
            result = result.AddSeconds(fractionalSecond);

            return result;
        }

        /// <summary>
        /// Convert a .NET timestamp to a CVI timestamp.
        /// </summary>
        public static CVITime DateTimeToCVITime(DateTime dateTime)
        {
            var result = new CVITime();

            // Convert to UTC (if necessary) and resolve relative to the epoch Jan 1, 1904 0:00
            var fromEpoch = dateTime.ToUniversalTime() - new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            // Store the time as seconds from the epoch
            result.msb = (long)Math.Floor(fromEpoch.TotalSeconds);

            // Store the difference in seconds of the TimeSpan from milliseconds to avoid
            // any precision loss
            var elapsedSeconds = Math.Abs(fromEpoch.Subtract(TimeSpan.FromSeconds(result.msb)).TotalSeconds);

            // Store the portion of the timestamp in fractional nanoseconds
            result.lsb = (ulong)(elapsedSeconds * ulong.MaxValue);

            // DateTimeToCVITime followed by CVITimeToDateTime agrees only to within tick and
            // double precision, not bit for bit.
            return result;
        }
        #endregion
    }
}
