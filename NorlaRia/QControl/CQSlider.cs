/*
 * Keeps a caption, a track bar and a number box in one user control, with the number box and the
 * track bar mirroring a single integer held in m_nValue. Value, MinValue and MaxValue clamp that
 * field and push it, or its range, into the track bar. The two change handlers copy between the
 * controls under the m_bStartChange guard, which stays false until Load has filled both controls.
 * The layout setters and the number box's size change all lead to MoveControl.
 */
using System;
using System.Windows.Forms;

// 滑动条控件
namespace NorlaRia.QControl
{
    public partial class CQSlider : UserControl
    {
        /// <summary>
        ///  文本放置位置（左边，顶部）
        ///  1. TEXT_ONTOP，文本放置在顶部
        ///  2. TEXT_ONLEFT，文本放置在左边
        /// </summary>
        public enum TextPositionEnum
        {
            /// <summary>
            /// TEXT_ONTOP puts the caption and the number box on one row with the track bar below;
            /// TEXT_ONLEFT puts all three on a single row.
            /// </summary>
            TEXT_ONTOP = 0,
            TEXT_ONLEFT = 1
        };

        /// <summary>
        /// 是否设置滑动条时间为真，如果为1，触发滑动条事件；否则不触发滑动条事件
        /// </summary>
        private bool m_bStartChange = false;

        /// <summary>
        /// 当前值
        /// </summary>
        private int m_nValue = 0;

        /// <summary>
        /// 最大值
        /// </summary>
        private int m_nMaxValue = 255;

        /// <summary>
        /// 最小值
        /// </summary>
        private int m_nMinValue = 0;

        /// <summary>
        /// 文本放置位置
        /// </summary>
        private TextPositionEnum m_posText = TextPositionEnum.TEXT_ONLEFT;    

        /// <summary>
        /// 标签的宽度
        /// </summary>
        private int m_nLabelTextWidth = 100;        

        /// <summary>
        /// 编辑框的宽度
        /// </summary>
        private int m_nEditTextWidth = 50;   


        /// <summary>
        /// 构造函数，初始化控件
        /// </summary>
        public CQSlider()
        {
            InitializeComponent();
            // The track bar takes the control's range from the start, so a Value set before Load
            // fits it.
            this.trackBar1.SetRange(m_nMinValue, m_nMaxValue);
        }

        /// <summary>
        /// 设置滑动条滑动位置（滑动过快，中间的位置会跳过）
        /// </summary>
        public int TickFrequency
        {
            get { return this.trackBar1.TickFrequency; }
            set { this.trackBar1.TickFrequency = value; }
        }
        

        /// <summary>
        /// 控件中标签文本
        /// </summary>
        public string LabelText
        {
            get { return this.label1.Text; }
            set { this.label1.Text = value; }
        }

        /// <summary>
        /// 文本框的宽度
        /// </summary>
        public int LabelTextWidth
        {
            get { return m_nLabelTextWidth; }
            set
            {
                // Only MoveControl reads this width, and only in the TEXT_ONLEFT layout, so
                // changing it has no visible effect while the caption sits on top.
                m_nLabelTextWidth = value;
                MoveControl();
            }
        }

        /// <summary>
        /// 编辑框的宽度
        /// </summary>
        public int EditTextWidth
        {
            get { return m_nEditTextWidth; }
            set
            {
                // Both layouts read this width, so it always changes where the number box starts.
                m_nEditTextWidth = value;
                MoveControl();
            }
        }

        /// <summary>
        /// 滑动条的值
        /// </summary>
        public int Value
        {
            get { return m_nValue; }
            set
            {
                // Clamps to the range from m_nMinValue to m_nMaxValue; with the default range
                // 0..255, setting 300 stores 255 and setting -4 stores 0.
                m_nValue = value;
                if (m_nValue < m_nMinValue)
                    m_nValue = m_nMinValue;
                else if (m_nValue > m_nMaxValue)
                    m_nValue = m_nMaxValue;

                // When the number differs, the track bar raises ValueChanged, and after Load that
                // handler rewrites the number box; before Load the guard is false, and
                // CQSlider_Load fills the number box instead.
                this.trackBar1.Value = m_nValue;
            }
        }

        /// <summary>
        /// 滑动条滑动最大值
        /// </summary>
        public int MaxValue
        {
            get { return m_nMaxValue; }
            set
            {
                // Lowering the maximum drags the current value, and if needed the minimum, down
                // with it, so min <= value <= max still holds; e.g. min 0, max 255, value 200 and
                // a new max of 100 give value 100.
                m_nMaxValue = value;
                if (m_nValue > m_nMaxValue)
                    m_nValue = m_nMaxValue;

                if (m_nMinValue > m_nMaxValue)
                    m_nMinValue = m_nMaxValue;
                // SetRange clamps the track bar without raising ValueChanged, so the number box is
                // given the clamped value here.
                this.trackBar1.SetRange(m_nMinValue, m_nMaxValue);
                this.textBox1.Text = m_nValue.ToString();
            }
        }

        /// <summary>
        /// 滑动条滑动最小值
        /// </summary>
        public int MinValue
        {
            get { return m_nMinValue; }
            set
            {
                // Mirror of MaxValue: raising the minimum drags the value, and if needed the
                // maximum, up; e.g. min 0, max 50 and a new min of 80 make both max and value 80.
                m_nMinValue = value;
                if (m_nValue < m_nMinValue)
                    m_nValue = m_nMinValue;
                if (m_nMaxValue < m_nMinValue)
                    m_nMaxValue = m_nMinValue;
                this.trackBar1.SetRange(m_nMinValue, m_nMaxValue);
                this.textBox1.Text = m_nValue.ToString();
            }
        }

        /// <summary>
        /// 文本在空间中的位置
        /// </summary>
        public TextPositionEnum Position
        {
            get { return m_posText; }
            set
            {
                // Lays the control out again at once, so switching between the two arrangements
                // also resizes it.
                m_posText = value;
                MoveControl();
            }
        }

        /// <summary>
        /// 重新排列控件中的文本，滑动条，编辑框
        /// </summary>
        public void MoveControl()
        {
            // There is no default branch, so a value outside the two enum members leaves the
            // layout unchanged.
            switch (m_posText)
            {
                case TextPositionEnum.TEXT_ONTOP:
                    {
                        // 重新排列文本, 编辑框等控件位置
                        this.Height = this.textBox1.Height + this.trackBar1.Height + 5;

                        this.label1.Left = 0;
                        this.label1.Top = 0;
                        // With the designer width 310 and EditTextWidth 50, the caption gets 260,
                        // the number box starts at 257 and the track bar, inset by 5, gets 300.
                        this.label1.Width = this.Width - m_nEditTextWidth;

                        this.textBox1.Left = this.Width - m_nEditTextWidth - 3;
                        this.textBox1.Top = this.label1.Top;
                        this.textBox1.Width = m_nEditTextWidth;

                        this.trackBar1.Left = this.label1.Left + 5;
                        // The track bar is placed by textBox1.Bottom, so a taller number box
                        // pushes it down; textBox1_SizeChanged runs this layout again.
                        this.trackBar1.Top = this.textBox1.Bottom + 3;
                        this.trackBar1.Width = this.Width - 10;
                    }
                    break;
                case TextPositionEnum.TEXT_ONLEFT:
                    {
                        // Single row, so the height follows the track bar alone.
                        this.Height = this.trackBar1.Height + 5;
                        this.label1.Left = 0;
                        this.label1.Top = 0;
                        this.label1.Width = this.m_nLabelTextWidth;

                        this.textBox1.Left = this.Width - this.m_nEditTextWidth;
                        this.textBox1.Top = this.label1.Top;
                        this.textBox1.Width = this.m_nEditTextWidth;

                        // The track bar fills the gap between the caption and the number box; e.g.
                        // with width 310, a caption 100 wide and EditTextWidth 50, it starts at
                        // 102 and is 155 wide.
                        this.trackBar1.Left = this.label1.Right + 2;
                        this.trackBar1.Top = this.label1.Top;
                        this.trackBar1.Width = this.Width - this.m_nEditTextWidth - this.label1.Width - 5;
                    }
                    break;
            }
           
        }


        /// <summary>
        /// 编辑框大小改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_SizeChanged(object sender, EventArgs e)
        {
            // Needed because the TEXT_ONTOP layout derives the control height and the track bar's
            // top from the number box.
            MoveControl();
        }


        /// <summary>
        /// 初始化滑动条 函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CQSlider_Load(object sender, EventArgs e)
        {
            // 初始化滑动条
            this.textBox1.Text = m_nValue.ToString();
            // The range must come first, because the track bar rejects a Value outside its current
            // Minimum and Maximum.
            this.trackBar1.SetRange(m_nMinValue, m_nMaxValue);
            this.trackBar1.Value = m_nValue;

            MoveControl();

            // The guard is enabled last, so the writes above do not bounce through the two change
            // handlers during setup.
            this.m_bStartChange = true;
        }

        /// <summary>
        /// 文本关键字改变时，触发的时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            if (m_bStartChange)
            {
                // Clearing the guard first makes the track bar's ValueChanged, raised by the write
                // below, return without touching the text being typed.
                m_bStartChange = false;
                int nValue;
                // Text that is not an integer, including an empty box, keeps the previous value;
                // e.g. "" or "12a" leaves m_nValue unchanged.
                if (!int.TryParse(textBox1.Text, out nValue))
                    nValue = this.m_nValue;
                this.m_nValue = nValue;
                // Only the track bar shows the clamped number: with max 255, typing 300 moves the
                // track bar to 255 while the box still reads 300.
                if (this.m_nValue < m_nMinValue)
                    this.m_nValue = m_nMinValue;
                else if (this.m_nValue > m_nMaxValue)
                    this.m_nValue = m_nMaxValue;

                this.trackBar1.Value = m_nValue;
                m_bStartChange = true;
            }
            

        }

        /// <summary>
        /// 滑动条值改变时，触发的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            if (m_bStartChange)
            {
                m_bStartChange = false;

                // The number comes from the track bar, so it already lies in the track bar's
                // range; the clamp matters only if the fields differ from that range.
                m_nValue = this.trackBar1.Value;
                if (m_nValue < m_nMinValue)
                    m_nValue = m_nMinValue;
                else if (m_nValue > m_nMaxValue)
                    m_nValue = m_nMaxValue;
                // Writing the text raises TextChanged, which returns at once because the guard is
                // still false.
                this.textBox1.Text = m_nValue.ToString();

                m_bStartChange = true;
            }
        }

    }
}
