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
        }

        public virtual byte[] GetEncodingBytes(string datagram)
        {
            return encoding.GetBytes(datagram);
        }

        public virtual string GetEncodingString(byte[] dataBytes, int size)
        {
            return encoding.GetString(dataBytes, 0, size);
        }
    }
}
