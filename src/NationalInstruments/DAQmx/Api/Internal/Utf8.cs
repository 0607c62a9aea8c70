/*
 * Converts between .NET strings and zero-terminated UTF-8 byte arrays. Encoding adds a trailing
 * zero byte unless one is already there, and decoding stops at the first zero byte. Builder keeps
 * a buffer one byte larger than its capacity, so the terminator always fits.
 */
namespace NationalInstruments.DAQmx.Api.Internal
{
    static class Utf8
    {
        /// <summary>
        /// Empty holds only the terminator, which is what an empty string encodes to.
        /// </summary>
        internal static readonly byte NullChar = 0;
        internal static readonly byte[] Empty = new byte[] { Utf8.NullChar };

        internal static byte[] ConvertString(string s)
        {
            byte[] data = System.Text.Encoding.UTF8.GetBytes(s);
            // For example, "AB" encodes to 2 bytes and is resized to 3 with a final 0, and ""
            // becomes {0}. A string already ending in '\0' gets no second terminator.
            if (data.Length == 0 || data[data.Length - 1] != 0)
            {
                System.Array.Resize<byte>(ref data, data.Length + 1);
                data[data.Length - 1] = 0;
            }
            return data;
        }

        internal static string ConvertString(byte[] bytes)
        {
            // If no zero byte is found, the whole array is decoded.
            int length = System.Array.IndexOf<byte>(bytes, Utf8.NullChar);
            if (length < 0) length = bytes.Length;
            return System.Text.Encoding.UTF8.GetString(bytes, 0, length);
        }

        internal class Builder
        {
            private byte[] data;

            public Builder(int capacity)
            {
                if (capacity < 0) throw new System.ArgumentOutOfRangeException("capacity");
                // The extra byte is room for the terminator, so capacity 0 gives a 1-byte buffer.
                this.data = new byte[capacity + 1];
            }

            public byte[] Bytes { get { return this.data; } }

            public int Capacity
            {
                get { return this.data.Length - 1; }
                set
                {
                    if (value < 0) throw new System.ArgumentOutOfRangeException("Capacity");
                    // Setting Capacity swaps in a new zeroed buffer, so earlier contents are lost.
                    this.data = new byte[value + 1];
                }
            }

            public override string ToString()
            {
                return Utf8.ConvertString(data);
            }
        }
    }
}
