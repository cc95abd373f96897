/*
 * Shows a bounded, optionally auto-scrolling list of text lines, each drawn in one of four
 * colours. Add can be called from any thread: it passes itself to the UI thread, drops the oldest
 * line once the limit is reached, then appends; the owner-drawn list box paints each line with the
 * colour index stored on it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorlaRia;

namespace NorlaRia.QControl
{
    public partial class CQColorInfoList : UserControl
    {
        /// <summary>
        /// Pairs the text with its colour index; ToString returns the text so the list box still
        /// has a plain string for the item.
        /// </summary>
        private class ColorInfoStr
        {
            public int m_nColorIndex;
            public string m_strInfo;
            public ColorInfoStr(string str, int clrIndex)
            {
                m_nColorIndex = clrIndex;
                m_strInfo = str;
            }

            public override string ToString()
            {
                return m_strInfo;
            }
        }

        public const int COLOR_MAX_NUM = 4;
        public const int COLOR_BLACK = 0;
        public const int COLOR_RED = 1;
        public const int COLOR_BLUE = 2;
        public const int COLOR_GREEN = 3;


        private int m_nMaxListItem = 500;
        private bool m_bEnableAutoRollShow = true;
        private bool m_bShowTime = false;

        public CQColorInfoList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Changing the limit also empties the list, so lines already shown are lost.
        /// </summary>
        public int MaxListItem
        {
            get { return m_nMaxListItem; }
            set
            {
                m_nMaxListItem = value;
                listBox1.Items.Clear();
            }
        }

        public bool EnableAutoRollShow
        {
            get { return m_bEnableAutoRollShow; }
            set { m_bEnableAutoRollShow = value; }
        }

        public void ResetContent()
        {
            listBox1.Items.Clear();

        }

        delegate void AddStrToListView(String text,int clrIndex);
        public void Add(String str, int clrIndex)
        {
            if (listBox1.InvokeRequired)
            {
                AddStrToListView d = new AddStrToListView(this.Add);
                // Invoke is synchronous, so the calling thread waits until the UI thread has added
                // the line.
                this.Invoke(d, new object[] { str, clrIndex });
            }
            else
            {
                // Because the setter clears the list, removing one line per call keeps the count
                // at or below the limit.
                if (listBox1.Items.Count >= m_nMaxListItem)
                {
                    listBox1.Items.RemoveAt(0);
                }

                // 添加时间信息
                if (m_bShowTime)
                {
                    DateTime t = DateTime.Now;
                    // Fields are not zero-padded, so five past nine and three seconds appears as
                    // "9:5:3".
                    string strInfo = String.Format("{0}:{1}:{2} {3}", t.Hour, t.Minute, t.Second, str);
                    listBox1.Items.Add(new ColorInfoStr(strInfo, clrIndex));
                }
                else
                {
                    listBox1.Items.Add(new ColorInfoStr(str, clrIndex));
                }

                if (m_bEnableAutoRollShow)
                {
                    // Aims the top row so the newest line sits near the bottom; with the
                    // designer's height 182 and item height 12, 15 rows fit, so 40 items give
                    // TopIndex 40 + 5 - 15 = 30.
                    listBox1.TopIndex = listBox1.Items.Count + 5 - listBox1.Height / listBox1.GetItemHeight(0);
                }
            }
        }

        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (listBox1.Items.Count > 0)
            {
                // The cast assumes every item was added through Add as a ColorInfoStr.
                ColorInfoStr err = (ColorInfoStr)listBox1.Items[e.Index];
                e.DrawBackground();
                Brush myBrush = Brushes.Black;

                // Any index outside the four constants keeps the default black brush.
                switch (err.m_nColorIndex)
                {
                    case COLOR_BLACK:
                        myBrush = Brushes.Black;
                        break;
                    case COLOR_RED:
                        myBrush = Brushes.Red;
                        break;
                    case COLOR_BLUE:
                        myBrush = Brushes.Blue;
                        break;
                    case COLOR_GREEN:
                        myBrush = Brushes.Green;
                        break;
                }

                e.Graphics.DrawString(err.m_strInfo, e.Font, myBrush, e.Bounds, StringFormat.GenericDefault);
                e.DrawFocusRectangle();
            }
        }
    }
}
