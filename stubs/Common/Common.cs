// Stand-in for the maker's Common library, written from its callers in src/.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    public enum BorderTypes { None, Solid, Dashed, Dotted, DashDot, DashDotDot, Double, ThinThick, ThickThin }

    public enum BorderShapes { Square, Round }

    public enum Office2007Schemes { ModernBlue, ClassicBlue, ModernSilver, ClassicSilver, ModernBlack, ClassicBlack }

    /// <summary>
    /// Header or footer band of a KPanelControlBase. Any style change repaints the panel.
    /// </summary>
    public class KBandStyle
    {
        private Control MyOwner;
        protected bool PVisible;
        protected int PHeight = 25;
        protected Color PBackColor = SystemColors.ActiveCaption;

        public KBandStyle(Control Owner)
        {
            MyOwner = Owner;
        }

        public bool Visible
        {
            get { return PVisible; }
            set { PVisible = value; MyOwner.Invalidate(); }
        }

        public int Height
        {
            get { return PHeight; }
            set { PHeight = value; MyOwner.Invalidate(); }
        }

        public Color BackColor
        {
            get { return PBackColor; }
            set { PBackColor = value; MyOwner.Invalidate(); }
        }
    }

    public class KBorderShape
    {
        private Control MyOwner;
        protected BorderShapes PTopLeft;
        protected BorderShapes PTopRight;
        protected BorderShapes PBottomLeft;
        protected BorderShapes PBottomRight;

        public KBorderShape(Control Owner)
        {
            MyOwner = Owner;
        }

        public BorderShapes TopLeft
        {
            get { return PTopLeft; }
            set { PTopLeft = value; MyOwner.Invalidate(); }
        }

        public BorderShapes TopRight
        {
            get { return PTopRight; }
            set { PTopRight = value; MyOwner.Invalidate(); }
        }

        public BorderShapes BottomLeft
        {
            get { return PBottomLeft; }
            set { PBottomLeft = value; MyOwner.Invalidate(); }
        }

        public BorderShapes BottomRight
        {
            get { return PBottomRight; }
            set { PBottomRight = value; MyOwner.Invalidate(); }
        }
    }

    public class KBorderStyle
    {
        private Control MyOwner;
        protected BorderTypes PBorderType = BorderTypes.Solid;
        protected Color PBorderColor = SystemColors.ControlDark;
        protected KBorderShape PBorderShape;

        public KBorderStyle(Control Owner)
        {
            MyOwner = Owner;
            PBorderShape = new KBorderShape(Owner);
        }

        public BorderTypes BorderType
        {
            get { return PBorderType; }
            set { PBorderType = value; MyOwner.Invalidate(); }
        }

        public Color BorderColor
        {
            get { return PBorderColor; }
            set { PBorderColor = value; MyOwner.Invalidate(); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KBorderShape BorderShape
        {
            get { return PBorderShape; }
        }

        /// <summary>
        /// The rectangle less the border's drawn thickness: 0 for None, 2 for the double types.
        /// </summary>
        public Rectangle GetInnerRectangle(Rectangle Bounds)
        {
            int MyThickness = PBorderType == BorderTypes.None ? 0 : (PBorderType >= BorderTypes.Double ? 2 : 1);

            Bounds.Inflate(-MyThickness, -MyThickness);
            return Bounds;
        }
    }

    public class KContainerStyle
    {
        protected KBorderStyle PBorderStyle;

        public KContainerStyle(Control Owner)
        {
            PBorderStyle = new KBorderStyle(Owner);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KBorderStyle BorderStyle
        {
            get { return PBorderStyle; }
        }
    }

    /// <summary>
    /// Licence provider of the controls. No licence can be had here, so it refuses every request.
    /// </summary>
    public class KWF1LicenseProvider : LicenseProvider
    {
        public override License GetLicense(LicenseContext Context, Type MyType, object Instance, bool AllowExceptions)
        {
            return null;
        }

        public static void CheckLicense(Type MyType, object Instance)
        {
            LicenseManager.Validate(MyType, Instance).Dispose();
        }
    }
}
