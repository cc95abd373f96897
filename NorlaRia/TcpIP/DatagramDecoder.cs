/*
 * Cuts accumulated text into messages that each end with a marker. Decode returns every piece it
 * finds, marker included. It then rewrites the ref string to the unterminated remainder, so the
 * next call can continue from there.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace NorlaRia.TcpIP
{
    public class DatagramDecoder
    {
        protected DatagramDecoder()
        {

        }

        public DatagramDecoder(string endTag)
        {
            if (endTag == null)
            {
                throw new System.ArgumentNullException("结束标记不能为null");
            }

            // An empty marker would match at every index, so it is refused along with null.
            if (endTag == "")
            {
                throw new System.ArgumentException("结束标记符号不能为空字符串");
            }
            this.endTag = endTag;
        }
        private string endTag; // 结束符
        private string EndTag { get { return endTag; } }

        public virtual string[] Decode(ref string rawDatagram)
        {
            ArrayList resList = new ArrayList();
            int pos = -1;

            while (true)
            {
                pos = rawDatagram.IndexOf(this.endTag, pos + 1);
                if (pos == -1)
                {
                    break;
                }

                // For example, "AB#CD#E" with marker "#" yields "AB#" and then "CD#", and leaves
                // "E" in rawDatagram.
                string aDatagram = rawDatagram.Substring(0, pos + endTag.Length);
                resList.Add(aDatagram);

                if (pos + endTag.Length >= rawDatagram.Length)
                {
                    // A marker at the very end uses up all the text, leaving an empty remainder.
                    rawDatagram = "";
                    break;
                }
                else
                {
                    rawDatagram = rawDatagram.Substring(pos + endTag.Length, rawDatagram.Length - aDatagram.Length);
                    pos = -1;
                }
            }

            string[] strs = new string[resList.Count];
            resList.CopyTo(strs);
            return strs;
        }
    }

}
