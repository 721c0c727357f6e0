/*
 * Wraps a calculator control inside a bordered panel with an optional header and footer, and
 * exposes its appearance, separator and value settings as designer-visible properties. Each
 * property setter stores its value in a protected field and at once pushes it to the inner
 * CalculatorControl, which keeps the field and the child in step. The child's OK and Cancel clicks
 * are raised again as this control's OkButtonClick and CancelButtonClick events. Whenever the
 * panel is resized or its background is painted, PositionCalculator recomputes the area left
 * inside the border, header and footer and moves the child there. Focus given to the panel is
 * passed on to the child.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Drawing.Design;

namespace Draterio.Windows.Forms.v1.EntryLib
{
    [System.Drawing.ToolboxBitmapAttribute(typeof(ELCalculator), "ELCalculator.ico"), global::System.ComponentModel.Designer(typeof(global::Draterio.Windows.Forms.v1.EntryLib.Design.ELCalculatorDesigner)), global::System.ComponentModel.LicenseProvider(typeof(global::Draterio.Windows.Forms.v1.Common.KWF1LicenseProvider)), global::System.ComponentModel.ToolboxItem(true)]
    public class ELCalculator : Draterio.Windows.Forms.v1.Common.KPanelControlBase
    {
        #region Class Variables

        /// <summary>
        /// The single child that does all calculator work; it is created with the panel and lives
        /// for the panel's lifetime.
        /// </summary>
        private CalculatorControl MyCalculatorControl = new CalculatorControl();

        // Data
        protected string PDecimalSeparator = "";
        /// <summary>
        /// An empty string in either separator field means the separator comes from
        /// Application.CurrentCulture when the property is set.
        /// </summary>
        protected string PThousandSeparator = "";

        // Appearance
        protected LeftRightAlignment PDisplayScrollBarPosition = LeftRightAlignment.Left;
        protected CalculatorButtonVisualStyles PButtonVisualStyle = CalculatorButtonVisualStyles.Office2007;
        protected bool PEnableThemes = true;
        /// <summary>
        /// Kept even while the button style is not Office2007, so that switching back to Office2007
        /// restores this scheme.
        /// </summary>
        protected Draterio.Windows.Forms.v1.Common.Office2007Schemes PButtonOffice2007Scheme = Draterio.Windows.Forms.v1.Common.Office2007Schemes.ModernBlue;
        protected bool PShowOkCancel = true;

        #endregion

        #region Events

        [global::System.ComponentModel.Category("Action"), global::System.ComponentModel.Description("Occurs whenever the Ok button is clicked.")]
        public event EventHandler OkButtonClick;

        [global::System.ComponentModel.Category("Action"), global::System.ComponentModel.Description("Occurs whenever the Cancel button is clicked.")]
        public event EventHandler CancelButtonClick;

        #endregion

        #region Control Constructor

        public ELCalculator()
        {
            #region License Validation

            // The license check runs only when the constructor is called from an assembly other
            // than the one that defines ELCalculator, so construction from inside this library
            // skips it.
            if (System.Reflection.Assembly.GetCallingAssembly() != typeof(ELCalculator).Assembly)
            {
                Draterio.Windows.Forms.v1.Common.KWF1LicenseProvider.CheckLicense(typeof(ELCalculator), this);
            }

            #endregion

            // Making the panel selectable lets Select() in OnClick give it focus, and OnGotFocus
            // then hands that focus to the child.
            SetStyle(ControlStyles.Selectable, true);
            
            // The child starts with empty bounds and gets its real rectangle from
            // PositionCalculator on the first resize or paint.
            MyCalculatorControl.Bounds = Rectangle.Empty;
            MyCalculatorControl.ScaleFont = false;
            // These handlers re-raise the child's button clicks with this panel as sender, so
            // subscribers never see the inner control.
            MyCalculatorControl.buttonOK.Click += new EventHandler(buttonOK_Click);
            MyCalculatorControl.buttonCancel.Click += new EventHandler(buttonCancel_Click);
            Controls.Add(MyCalculatorControl);
        }

        #endregion

        #region Control Properties

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new Font Font
        {
            get { return base.Font; }
            set
            {
                base.Font = value;
                MyCalculatorControl.Font = value;
            }
        }

        [DefaultValue(typeof(LeftRightAlignment), "Left"), Category("Appearance"), Description("Indicates the position of the ScrollBar in Display.")]
        public LeftRightAlignment DisplayScrollBarPosition
        {
            get { return PDisplayScrollBarPosition; }
            set
            {
                PDisplayScrollBarPosition = value;

                // Only Right puts the display's scroll bar on the right; Left, and any other
                // value, keeps it on the left.
                if (PDisplayScrollBarPosition == LeftRightAlignment.Right)
                {
                    MyCalculatorControl.display1.ScrollBarOnRight = true;
                }
                else
                {
                    MyCalculatorControl.display1.ScrollBarOnRight = false;
                }
            }
        }

        [DefaultValue(typeof(CalculatorButtonVisualStyles), "Office2007"), Category("Appearance"), Description("Indicates the VisualStyle of the buttons in Calculator.")]
        public CalculatorButtonVisualStyles ButtonVisualStyle
        {
            get { return PButtonVisualStyle; }
            set
            {
                PButtonVisualStyle = value;

                // Office2007 also copies the stored scheme onto both buttons, Office2003 sets only
                // the style, and any other value falls back to System.
                if (PButtonVisualStyle == CalculatorButtonVisualStyles.Office2007)
                {
                    MyCalculatorControl.buttonOK.VisualStyle = ButtonVisualStyles.Office2007;
                    MyCalculatorControl.buttonCancel.VisualStyle = ButtonVisualStyles.Office2007;
                    MyCalculatorControl.buttonOK.Office2007Scheme = PButtonOffice2007Scheme;
                    MyCalculatorControl.buttonCancel.Office2007Scheme = PButtonOffice2007Scheme;
                }
                else if (PButtonVisualStyle == CalculatorButtonVisualStyles.Office2003)
                {
                    MyCalculatorControl.buttonOK.VisualStyle = ButtonVisualStyles.Office2003;
                    MyCalculatorControl.buttonCancel.VisualStyle = ButtonVisualStyles.Office2003;
                }
                else
                {
                    MyCalculatorControl.buttonOK.VisualStyle = ButtonVisualStyles.System;
                    MyCalculatorControl.buttonCancel.VisualStyle = ButtonVisualStyles.System;
                }
            }
        }

        [DefaultValue(typeof(Draterio.Windows.Forms.v1.Common.Office2007Schemes), "ModernBlue"), Category("Appearance"), Description("Indicates the Office2007 Color Scheme to be used by the Buttons if VisualStyle is Office2007.")]
        public Draterio.Windows.Forms.v1.Common.Office2007Schemes ButtonOffice2007Scheme
        {
            get { return PButtonOffice2007Scheme; }
            set
            {
                PButtonOffice2007Scheme = value;

                // While the style is not Office2007 the new scheme is only stored; the
                // ButtonVisualStyle setter applies it later if the style changes to Office2007.
                if (PButtonVisualStyle == CalculatorButtonVisualStyles.Office2007)
                {
                    MyCalculatorControl.buttonOK.Office2007Scheme = PButtonOffice2007Scheme;
                    MyCalculatorControl.buttonCancel.Office2007Scheme = PButtonOffice2007Scheme;
                }
            }
        }

        [DefaultValue(true), Category("Appearance"), Description("Causes the control to be drawn themed on supported environments.")]
        public bool EnableThemes
        {
            get { return PEnableThemes; }
            set
            {
                PEnableThemes = value;
                MyCalculatorControl.buttonOK.EnableThemes = value;
                MyCalculatorControl.buttonCancel.EnableThemes = value;
            }
        }

        [DefaultValue(true), Category("Appearance"), Description("Indicates whether Ok and Cancel buttons will be shown.")]
        public bool ShowOkCancel
        {
            get { return PShowOkCancel; }
            set
            {
                PShowOkCancel = value;
                MyCalculatorControl.ShowOkCancel = PShowOkCancel;
            }
        }

        [Category("Appearance"), Description("Indicates the texts of the Calculator buttons."), Localizable(true)]
        public string[] ButtonTexts
        {
            // Returns the child's own array rather than a copy made here.
            get { return MyCalculatorControl.ButtonCaptions; }
            set
            {
                // The array must hold exactly 29 captions; any other length throws
                // ArgumentException before the child's captions are touched.
                if (value.Length != 29) { throw new System.ArgumentException("Wrong string array size, please fill all the button text values!"); }
                MyCalculatorControl.ButtonCaptions = value;
                // Refreshes at once so that the new captions are drawn without waiting for another
                // invalidation.
                DoRefresh();
            }
        }

        [DefaultValue(""), Category("Behavior"), Description("Indicates the character used as Decimal Separator, empty string means it will be defined by the system.")]
        public string DecimalSeparator
        {
            get { return PDecimalSeparator; }
            set { 
                PDecimalSeparator = value;
                
                // The culture value is copied at the moment of assignment, so a later culture
                // change is not picked up until the property is set again.
                if (PDecimalSeparator == "")
                {
                    MyCalculatorControl.MyNfi.NumberDecimalSeparator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                }
                else
                {
                    // Writes straight into the child's number format, which the calculator uses to
                    // format and parse its values.
                    MyCalculatorControl.MyNfi.NumberDecimalSeparator = PDecimalSeparator;
                }
            }
        }

        [DefaultValue(""), Category("Behavior"), Description("Indicates the character used as Thousand Separator, empty string means it will be defined by the system.")]
        public string ThousandSeparator
        {
            get { return PThousandSeparator; }
            set
            {
                PThousandSeparator = value;

                // Same fallback rule as DecimalSeparator: an empty string means the culture's
                // group separator, read once here.
                if (PThousandSeparator == "")
                {
                    MyCalculatorControl.MyNfi.NumberGroupSeparator = Application.CurrentCulture.NumberFormat.NumberGroupSeparator;
                }
                else
                {
                    MyCalculatorControl.MyNfi.NumberGroupSeparator = PThousandSeparator;
                }
            }
        }

        [DefaultValue(typeof(Double), "0"), Category("Data"), Description("Represents the value that the control holds.")]
        [Bindable(true)]
        public Double Value
        {
            // No local copy is kept; the value is always read from and written to the child.
            get { return MyCalculatorControl.Value; }
            set { MyCalculatorControl.Value = value; }
        }
        
        #endregion

        #region Protected Overridden Methods

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            // Repositioning on every background paint keeps the child aligned after header, footer
            // or border style changes that cause a repaint but no resize.
            PositionCalculator();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            PositionCalculator();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            // Moves keyboard focus straight to the child so that key presses reach the calculator
            // and not the empty panel.
            MyCalculatorControl.Select();
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Selecting the panel raises OnGotFocus, which then passes focus on to the child.
            Select();
        }

        #endregion

        #region Internal Private Code

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no subscribers the click is silently ignored.
            if (OkButtonClick != null)
            {
                OkButtonClick(this, e);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (CancelButtonClick != null)
            {
                CancelButtonClick(this, e);
            }
        }

        /// <summary>
        /// Computes the rectangle left for the child after the border, header and footer are
        /// removed. For example, with a 200x150 panel, a 20-pixel header, a 25-pixel footer, both
        /// visible, and a Solid border, the result is X=1, Y=20, width 198, height 105.
        /// </summary>
        private void PositionCalculator()
        {
            Rectangle MyRectInnerBounds;

            MyRectInnerBounds = MyContainerInnerRectangle;
            // Falls back to the border style's own inner rectangle for the full client area when
            // the container's cached inner rectangle is empty.
            if (MyRectInnerBounds.IsEmpty)
            {
                MyRectInnerBounds = PContainerStyle.BorderStyle.GetInnerRectangle(new Rectangle(0, 0, Width, Height));
            }

            // With both bars visible the border's inner rectangle is discarded. The header and
            // footer cover the top and bottom edges, so only the side borders are trimmed, which
            // is why the height adjustment is false.
            if (PHeaderStyle.Visible && PFooterStyle.Visible)
            {
                // Limit inner dimensions
                MyRectInnerBounds = new Rectangle(0, 0, Width, Height);
                MyRectInnerBounds.Y += PHeaderStyle.Height;
                MyRectInnerBounds.Height -= PHeaderStyle.Height;
                MyRectInnerBounds.Height -= PFooterStyle.Height;

                AdjustBorderType(ref MyRectInnerBounds, false);
            }
            else
            {
                // If any single corner is square, the rectangle is rebuilt from the full client
                // area and trimmed on all four sides by the border width before the header and
                // footer are removed.
                if (PContainerStyle.BorderStyle.BorderShape.BottomLeft == Common.BorderShapes.Square ||
                    PContainerStyle.BorderStyle.BorderShape.BottomRight == Common.BorderShapes.Square ||
                    PContainerStyle.BorderStyle.BorderShape.TopLeft == Common.BorderShapes.Square ||
                    PContainerStyle.BorderStyle.BorderShape.TopRight == Common.BorderShapes.Square)
                {
                    MyRectInnerBounds = new Rectangle(0, 0, Width, Height);
                    AdjustBorderType(ref MyRectInnerBounds, true);
                }

                // Limit inner dimensions
                if (PHeaderStyle.Visible)
                {
                    MyRectInnerBounds.Y += PHeaderStyle.Height;
                    MyRectInnerBounds.Height -= PHeaderStyle.Height;
                }
                
                if (PFooterStyle.Visible)
                {
                    MyRectInnerBounds.Height -= PFooterStyle.Height;
                }
            }

            // Bounds are assigned only when they differ, so repeated calls from paint and resize
            // do not reassign an unchanged rectangle.
            if (!MyCalculatorControl.Bounds.Equals(MyRectInnerBounds))
            {
                MyCalculatorControl.Bounds = MyRectInnerBounds;
            }
        }

        /// <summary>
        /// Shrinks the rectangle by the border thickness implied by the border type: 1 pixel per
        /// side for single-line types and 2 for the double-line types. With AdjustHeight false only
        /// the left and right sides are trimmed.
        /// </summary>
        private void AdjustBorderType(ref Rectangle MyRectangle, bool AdjustHeight)
        {
            switch (PContainerStyle.BorderStyle.BorderType)
            {
                // No border leaves the rectangle unchanged, and so does any type not listed below.
                case Common.BorderTypes.None: break;
                case Common.BorderTypes.Solid:
                case Common.BorderTypes.Dashed:
                case Common.BorderTypes.Dotted:
                case Common.BorderTypes.DashDot:
                case Common.BorderTypes.DashDotDot:
                    // Inflate(-1, 0) moves X right by 1 and reduces the width by 2; for example,
                    // 200 becomes 198.
                    MyRectangle.Inflate(-1, 0);
                    if (AdjustHeight) { MyRectangle.Inflate(0, -1); }
                    break;
                case Common.BorderTypes.Double:
                case Common.BorderTypes.ThinThick:
                case Common.BorderTypes.ThickThin:
                    // Double-line borders take 2 pixels from each side, so a width of 200 becomes
                    // 196.
                    MyRectangle.Inflate(-2, 0);
                    if (AdjustHeight) { MyRectangle.Inflate(0, -2); }
                    break;
            }
        }

        #endregion
    }
}
