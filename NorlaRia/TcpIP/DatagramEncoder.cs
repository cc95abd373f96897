/*
 * Turns the text of a datagram into bytes and back with the encoding chosen when it is made;
 * CSClient sends and receives through it.
 */
using System;
using System.Text;

namespace NorlaRia.TcpIP
{
    public class DatagramEncoder
    {
        public enum EncodingMethod
        {
            Default = 0,
            Unicode,
            UTF8,
            ASCII
        }

        private Encoding encoding;
        /// <summary>
        /// Keeps the bytes of a character cut off at the end of one read for the next one.
        /// </summary>
        private Decoder decoder;

        public DatagramEncoder(EncodingMethod method)
        {
            switch (method)
            {
                case EncodingMethod.Unicode:
                    encoding = Encoding.Unicode;
                    break;
                case EncodingMethod.UTF8:
                    encoding = Encoding.UTF8;
                    break;
                case EncodingMethod.ASCII:
                    encoding = Encoding.ASCII;
                    break;
                default:
                    encoding = Encoding.Default;
                    break;
            }
            decoder = encoding.GetDecoder();
        }

        public virtual byte[] GetEncodingBytes(string datagram)
        {
            return encoding.GetBytes(datagram);
        }

        public virtual string GetEncodingString(byte[] dataBytes, int size)
        {
            char[] chars = new char[decoder.GetCharCount(dataBytes, 0, size)];
            return new string(chars, 0, decoder.GetChars(dataBytes, 0, size, chars, 0));
        }
    }
}
