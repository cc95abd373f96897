/*
 * Event data carrying one ClientSession to handlers; the constructor rejects null, so Client is
 * never null.
 */
using System;

namespace NorlaRia.TcpIP
{
    public class CSEventArgs : System.EventArgs
    {
        ClientSession client;

        public CSEventArgs(ClientSession client)
        {
            if (null == client)
            {
                throw new ArgumentNullException();
            }

            this.client = client;
        }
        public ClientSession Client
        {
            get
            {
                return client;
            }
        }
    }

}
