/*
 * Gives a button one of three looks: drawn by the platform, themed or not, or flat and coloured
 * from a fixed table for Office 2003 or an Office 2007 scheme. Each setter stores its value and
 * reruns UpdateStyle, which recomputes flat style, colours and text colour from all three fields
 * together, so they may be set in any order.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.EntryLib
{
    public enum CalculatorButtonVisualStyles { Office2007, Office2003, System }

    internal enum ButtonVisualStyles { Office2007, Office2003, System }

    /// <summary>
    /// Button drawn by the platform (System style) or flat in Office 2003 or Office 2007 colours.
    /// </summary>
    internal class CalculatorButton : Button
    {
        #region Class Variables

        /// <summary>
        /// Back and border colour of each Office2007 scheme in its enum order, then of Office2003.
        /// </summary>
        private static readonly int[] PColors = { 0xD5E4F7, 0x8DB2E3, 0xB0CCF0, 0x5C84B8, 0xEEF0F3, 0xA5ACB5, 0xD2D6DD, 0x8C939E, 0x585858, 0x1A1A1A, 0x303030, 0x000000, 0xC4DAFA, 0x002D96 };

        protected ButtonVisualStyles PVisualStyle = ButtonVisualStyles.Office2007;
        protected Common.Office2007Schemes POffice2007Scheme = Common.Office2007Schemes.ModernBlue;
        protected bool PEnableThemes = true;

        #endregion

        #region Control Constructor

        public CalculatorButton()
        {
            UpdateStyle();
        }

        #endregion

        #region Control Properties

        public ButtonVisualStyles VisualStyle
        {
            get { return PVisualStyle; }
            set { PVisualStyle = value; UpdateStyle(); }
        }

        public Common.Office2007Schemes Office2007Scheme
        {
            get { return POffice2007Scheme; }
            set { POffice2007Scheme = value; UpdateStyle(); }
        }

        public bool EnableThemes
        {
            get { return PEnableThemes; }
            set { PEnableThemes = value; UpdateStyle(); }
        }

        #endregion

        #region Internal Private Code

        private void UpdateStyle()
        {
            // Office2003 takes entries 12 and 13; Office2007 scheme n takes 2n for the back and
            // 2n+1 for the border, so ModernSilver (2) gives 4 and 5.
            int MyIndex = PVisualStyle == ButtonVisualStyles.Office2003 ? 12 : 2 * (int)POffice2007Scheme;
            bool MySystem = PVisualStyle == ButtonVisualStyles.System;

            FlatStyle = MySystem ? (PEnableThemes ? FlatStyle.System : FlatStyle.Standard) : FlatStyle.Flat;
            // The table entries hold no alpha byte, so FromArgb(255, …) makes them opaque.
            BackColor = MySystem ? SystemColors.Control : Color.FromArgb(255, Color.FromArgb(PColors[MyIndex]));
            FlatAppearance.BorderColor = Color.FromArgb(255, Color.FromArgb(PColors[MyIndex + 1]));
            // White text goes on dark backs (brightness under 0.5), and the normal control text
            // otherwise.
            ForeColor = BackColor.GetBrightness() < 0.5f ? Color.White : SystemColors.ControlText;
            // Only a themed System button lets the theme paint its back.
            UseVisualStyleBackColor = MySystem && PEnableThemes;
        }

        #endregion
    }
}
