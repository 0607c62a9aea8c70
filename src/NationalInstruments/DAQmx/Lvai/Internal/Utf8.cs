/*
 * Converts between .NET strings and zero-terminated UTF-8 byte arrays. Builder holds a zeroed
 * buffer of fixed capacity whose bytes can be filled and then read back through the same
 * conversion.
 */
using System;
using System.Text;

namespace NationalInstruments.DAQmx.Lvai.Internal
{
    internal static class Utf8
    {
        internal static readonly byte NullChar = 0;

        internal static readonly byte[] Empty = { NullChar };

        internal class Builder
        {
            private byte[] data;

            public Builder(int capacity)
            {
                if (capacity < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(capacity));
                }

                // One byte beyond the capacity is reserved for the terminator; capacity 10 gives
                // an 11-byte zeroed array, which reads back as an empty string.
                data = new byte[capacity + 1];
            }

            public byte[] Bytes
            {
                get { return data; }
            }

            public int Capacity
            {
                get
                {
                    return data.Length - 1;
                }

                set
                {
                    if (value < 0)
                    {
                        throw new ArgumentOutOfRangeException(nameof(Capacity));
                    }

                    // Setting Capacity replaces the buffer, so any bytes already written are lost.
                    data = new byte[value + 1];
                }
            }

            public override string ToString()
            {
                return ConvertString(data);
            }
        }

        internal static byte[] ConvertString(string s)
        {
            var bytes = Encoding.UTF8.GetBytes(s);

            // Appends a zero only when absent: "" becomes [0] and "ab" becomes 61 62 00, while a
            // string already ending in U+0000 keeps its single trailing zero.
            if (bytes.Length == 0 || bytes[bytes.Length - 1] != 0)
            {
                Array.Resize(ref bytes, bytes.Length + 1);
                bytes[bytes.Length - 1] = 0;
            }

            return bytes;
        }

        internal static string ConvertString(byte[] bytes)
        {
            // Decodes up to the first zero byte, or the whole array when none is present.
            var length = Array.IndexOf(bytes, NullChar);
            if (length < 0)
            {
                length = bytes.Length;
            }

            return Encoding.UTF8.GetString(bytes, 0, length);
        }
    }
}
