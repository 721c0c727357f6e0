/*
 * Runs a desk calculator with immediate execution: each key click or typed key becomes one action
 * character for DoKey, which changes the entry, accumulator, pending operator or memory and then
 * redraws the display. The entry is kept as invariant text in PEntry and localized only by
 * FormatNumber for display, so Value parses it alike under any culture. MyNewEntry marks a shown
 * result that the next digit replaces. OnLayout puts the buttons on a five-column grid under a
 * two-row display.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.EntryLib
{
    /// <summary>
    /// Desk calculator: a display above a grid of 27 keys and the OK and Cancel buttons.
    /// </summary>
    internal class CalculatorControl : UserControl
    {
        #region Class Variables

        internal Display display1 = new Display();
        internal CalculatorButton buttonOK;
        internal CalculatorButton buttonCancel;
        /// <summary>
        /// Cloned because the culture's own instance may be read-only; the copy can take other
        /// separators without changing the culture.
        /// </summary>
        internal NumberFormatInfo MyNfi = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();

        // Each key's action in ButtonCaptions' order: the character it types, or a letter.
        private const string PKeys = "ZRSMC\bENQ%789/I456*-123+=0.";

        /// <summary>
        /// Indices 0 to 26 pair with PKeys' characters; 27 and 28, OK and Cancel, have none, so
        /// Key_Click ignores them.
        /// </summary>
        private CalculatorButton[] MyButtons = new CalculatorButton[29];

        // The entry as typed, in invariant text.
        protected string PEntry = "0";
        protected bool PShowOkCancel = true;
        protected bool PScaleFont = true;

        /// <summary>
        /// True after a result, a memory store or a Value set: the next digit starts a fresh entry,
        /// and Backspace does nothing.
        /// </summary>
        private bool MyNewEntry = true;
        private double MyAccumulator;
        private char MyOperator = '=';
        private double MyMemory;

        #endregion

        #region Control Constructor

        public CalculatorControl()
        {
            for (int i = 0; i < MyButtons.Length; i++)
            {
                MyButtons[i] = new CalculatorButton();
                MyButtons[i].Click += new EventHandler(Key_Click);
            }
            Controls.AddRange(MyButtons);
            Controls.Add(display1);
            buttonOK = MyButtons[27];
            buttonCancel = MyButtons[28];
            ButtonCaptions = new string[] { "MC", "MR", "MS", "M+", "C", "Back", "CE", "+/-", "sqrt", "%", "7", "8", "9", "/", "1/x", "4", "5", "6", "x", "-", "1", "2", "3", "+", "=", "0", ".", "OK", "Cancel" };
            ShowEntry();
        }

        #endregion

        #region Control Properties

        public double Value
        {
            get { return double.Parse(PEntry, CultureInfo.InvariantCulture); }
            set
            {
                PEntry = value.ToString("R", CultureInfo.InvariantCulture);
                MyNewEntry = true;
                ShowEntry();
            }
        }

        /// <summary>
        /// Captions in this order: MC, MR, MS, M+, C, Backspace, CE, +/-, square root, %, 7, 8, 9,
        /// /, 1/x, 4, 5, 6, x, -, 1, 2, 3, +, =, 0, decimal separator, OK, Cancel.
        /// </summary>
        public string[] ButtonCaptions
        {
            get { return Array.ConvertAll(MyButtons, new Converter<CalculatorButton, string>(GetCaption)); }
            set
            {
                // There is no length check, so a shorter array throws IndexOutOfRangeException
                // after the earlier captions have already changed.
                for (int i = 0; i < MyButtons.Length; i++)
                {
                    MyButtons[i].Text = value[i];
                }
            }
        }

        public bool ShowOkCancel
        {
            get { return PShowOkCancel; }
            set
            {
                PShowOkCancel = value;
                buttonOK.Visible = value;
                buttonCancel.Visible = value;
                PerformLayout();
            }
        }

        public bool ScaleFont
        {
            get { return PScaleFont; }
            set { PScaleFont = value; PerformLayout(); }
        }

        #endregion

        #region Protected Overridden Methods

        /// <summary>
        /// The display takes two rows, the keys five columns; + and = are two rows high, 0 two
        /// columns wide.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            float MyWidth = Width / 5f;
            // There are two display rows and six key rows, plus one row for OK and Cancel: 200 by
            // 360 gives 40 by 40 cells.
            float MyHeight = Height / (PShowOkCancel ? 9f : 8f);

            display1.SetBounds(0, 0, Width, (int)(2 * MyHeight));
            for (int i = 0; i < MyButtons.Length; i++)
            {
                RectangleF MyCell = new RectangleF(i % 5 * MyWidth, (i / 5 + 2) * MyHeight, MyWidth, MyHeight);
                // + (23) and = (24) start in row 6 and cover row 7 too, leaving row 7 to 0 and the
                // decimal point.
                if (i == 23 || i == 24) { MyCell.Height *= 2; }
                if (i == 25) { MyCell.Width *= 2; }
                // The decimal point would sit under the widened 0 in column 1, so it moves to
                // column 2.
                if (i == 26) { MyCell.X = 2 * MyWidth; }
                if (i > 26) { MyCell = new RectangleF((i - 27) * 2.5f * MyWidth, 8 * MyHeight, 2.5f * MyWidth, MyHeight); }
                MyButtons[i].Bounds = Rectangle.FromLTRB((int)MyCell.Left, (int)MyCell.Top, (int)MyCell.Right, (int)MyCell.Bottom);
            }

            // The font size is a third of a row, truncated, so a 40-pixel row gives 13; Font is
            // replaced only when that size changes, and MyHeight > 6 keeps the size at 2 or more.
            if (PScaleFont && MyHeight > 6 && Font.Size != (int)(MyHeight / 3))
            {
                Font = new Font(Font.FontFamily, (int)(MyHeight / 3));
            }
        }

        protected override bool ProcessDialogChar(char CharCode)
        {
            // The culture's decimal separator types '.', which is PEntry's only separator; a '.'
            // that is not that separator goes to the base handler.
            if (CharCode == MyNfi.NumberDecimalSeparator[0])
            {
                CharCode = '.';
            }
            else if ("0123456789+-*/%=".IndexOf(CharCode) < 0)
            {
                return base.ProcessDialogChar(CharCode);
            }
            DoKey(CharCode);
            return true;
        }

        protected override bool ProcessDialogKey(Keys KeyData)
        {
            // Enter acts as =, Backspace as Back, Delete as CE and Escape as C; KeyData includes
            // modifiers, so Shift+Enter matches none of them.
            int MyIndex = Array.IndexOf(new Keys[] { Keys.Enter, Keys.Back, Keys.Delete, Keys.Escape }, KeyData);

            if (MyIndex < 0)
            {
                return base.ProcessDialogKey(KeyData);
            }
            DoKey("=\bEC"[MyIndex]);
            return true;
        }

        #endregion

        #region Internal Private Code

        private static string GetCaption(CalculatorButton Button)
        {
            return Button.Text;
        }

        private void Key_Click(object sender, EventArgs e)
        {
            int MyIndex = Array.IndexOf(MyButtons, sender);

            if (MyIndex < PKeys.Length)
            {
                DoKey(PKeys[MyIndex]);
            }
        }

        /// <summary>
        /// Acts as a desk calculator: an operator first applies the pending one.
        /// </summary>
        private void DoKey(char Key)
        {
            double MyEntry = Value;

            switch (Key)
            {
                case 'Z': MyMemory = 0; break;
                case 'R': SetResult(MyMemory); break;
                case 'S': MyMemory = MyEntry; MyNewEntry = true; break;
                case 'M': MyMemory += MyEntry; MyNewEntry = true; break;
                // C also resets the operator and the tape, while CE keeps the pending operator: 5
                // + 7 CE 2 = gives 7.
                case 'C': MyOperator = '='; display1.ClearLines(); SetResult(0); break;
                case 'E': SetResult(0); break;
                case 'Q': SetResult(Math.Sqrt(MyEntry)); break;
                case 'I': SetResult(1 / MyEntry); break;
                case '%': SetResult(MyEntry / 100); break;
                case 'N':
                    // Flips the sign in the text without ending the entry; "0" stays unsigned.
                    if (PEntry != "0") { PEntry = PEntry.StartsWith("-") ? PEntry.Substring(1) : "-" + PEntry; }
                    break;
                case '\b':
                    // Only a typed entry shrinks; "-5" loses the 5 and then the '-', and the next
                    // line restores "0".
                    if (!MyNewEntry) { PEntry = PEntry.Remove(PEntry.Length - 1).TrimEnd('-'); }
                    if (PEntry == "") { PEntry = "0"; }
                    break;
                case '+':
                case '-':
                case '*':
                case '/':
                case '=':
                    // Applies the pending operator, not this key, left to right with no
                    // precedence: 12 + 3 x 2 = gives 30, and 5 + + gives 10.
                    if (MyOperator == '+') { MyAccumulator += MyEntry; }
                    else if (MyOperator == '-') { MyAccumulator -= MyEntry; }
                    else if (MyOperator == '*') { MyAccumulator *= MyEntry; }
                    else if (MyOperator == '/') { MyAccumulator /= MyEntry; }
                    else { MyAccumulator = MyEntry; }
                    // The tape pairs the entry with the key's caption, so a typed '*' shows as
                    // "x".
                    display1.AddLine(FormatNumber(PEntry) + " " + MyButtons[PKeys.IndexOf(Key)].Text);
                    MyOperator = Key;
                    SetResult(MyAccumulator);
                    break;
                default:
                    // A fresh entry starts from "0", which is dropped before a digit but kept
                    // before '.': '.' then 5 gives "0.5". A second '.' is ignored.
                    if (MyNewEntry) { PEntry = "0"; MyNewEntry = false; }
                    if (Key != '.' && PEntry == "0") { PEntry = ""; }
                    if (Key != '.' || PEntry.IndexOf('.') < 0) { PEntry += Key; }
                    break;
            }
            ShowEntry();
        }

        private void SetResult(double Number)
        {
            // G15 hides floating-point noise: 0.1 + 0.2 shows 0.3, not 0.30000000000000004.
            PEntry = Number.ToString("G15", CultureInfo.InvariantCulture);
            MyNewEntry = true;
        }

        private void ShowEntry()
        {
            display1.Text = FormatNumber(PEntry);
        }

        /// <summary>
        /// Puts MyNfi's separators in the invariant number: 1234.5 gives "1,234.5" with "." and ",".
        /// </summary>
        private string FormatNumber(string Number)
        {
            string[] MyParts = Number.Split('.');
            // Puts a group separator after each digit that is followed by whole three-digit groups
            // up to the end: "-1234567" becomes "-1,234,567".
            string MyText = Regex.Replace(MyParts[0], @"\d(?=(\d{3})+$)", "$0" + MyNfi.NumberGroupSeparator);

            return MyParts.Length > 1 ? MyText + MyNfi.NumberDecimalSeparator + MyParts[1] : MyText;
        }

        #endregion
    }
}
