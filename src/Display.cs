using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.EntryLib
{
    /// <summary>
    /// Calculator display: the calculation as a tape, one line a step, newest at the bottom and
    /// right-aligned, the current entry (Text) last.
    /// </summary>
    internal class Display : Control
    {
        #region Class Variables

        private VScrollBar MyScrollBar = new VScrollBar();
        private ArrayList MyLines = new ArrayList();
        protected bool PScrollBarOnRight;

        #endregion

        #region Control Constructor

        public Display()
        {
            ResizeRedraw = true;
            BackColor = SystemColors.Window;
            MyScrollBar.Dock = DockStyle.Left;
            MyScrollBar.LargeChange = 1;
            MyScrollBar.ValueChanged += new EventHandler(MyScrollBar_ValueChanged);
            Controls.Add(MyScrollBar);
            ClearLines();
        }

        #endregion

        #region Control Properties

        public bool ScrollBarOnRight
        {
            get { return PScrollBarOnRight; }
            set
            {
                PScrollBarOnRight = value;
                MyScrollBar.Dock = value ? DockStyle.Right : DockStyle.Left;
            }
        }

        #endregion

        #region Protected Overridden Methods

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        /// <summary>
        /// The line at the scroll bar's value goes at the bottom; one past the last step is the entry.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle MyLine = new Rectangle(PScrollBarOnRight ? 0 : MyScrollBar.Width, Height - Font.Height - 2, Width - MyScrollBar.Width - 2, Font.Height);

            for (int i = MyScrollBar.Value; i >= 0 && MyLine.Bottom > 0; i--)
            {
                TextRenderer.DrawText(e.Graphics, i == MyLines.Count ? Text : (string)MyLines[i], Font, MyLine, ForeColor, TextFormatFlags.Right | TextFormatFlags.NoClipping);
                MyLine.Y -= Font.Height;
            }
        }

        #endregion

        #region Internal Private Code

        /// <summary>
        /// Adds a step to the tape and scrolls to its end.
        /// </summary>
        public void AddLine(string Line)
        {
            MyLines.Add(Line);
            MyScrollBar.Maximum = MyLines.Count;
            MyScrollBar.Value = MyLines.Count;
        }

        public void ClearLines()
        {
            MyLines.Clear();
            MyScrollBar.Value = 0;
            MyScrollBar.Maximum = 0;
        }

        private void MyScrollBar_ValueChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        #endregion
    }
}
