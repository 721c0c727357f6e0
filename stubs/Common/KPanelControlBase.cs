// Stand-in for the maker's Common library, written from its callers in src/.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.Common
{
    /// <summary>
    /// Panel with a header band, a footer band and a border.
    /// </summary>
    public class KPanelControlBase : Control
    {
        protected KContainerStyle PContainerStyle;
        protected KBandStyle PHeaderStyle;
        protected KBandStyle PFooterStyle;

        // Client area less the border, set when the panel paints.
        protected Rectangle MyContainerInnerRectangle;

        public KPanelControlBase()
        {
            ResizeRedraw = true;
            PContainerStyle = new KContainerStyle(this);
            PHeaderStyle = new KBandStyle(this);
            PFooterStyle = new KBandStyle(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KContainerStyle ContainerStyle
        {
            get { return PContainerStyle; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KBandStyle HeaderStyle
        {
            get { return PHeaderStyle; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KBandStyle FooterStyle
        {
            get { return PFooterStyle; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            MyContainerInnerRectangle = PContainerStyle.BorderStyle.GetInnerRectangle(ClientRectangle);
            FillBand(e.Graphics, PHeaderStyle, 0);
            FillBand(e.Graphics, PFooterStyle, Height - PFooterStyle.Height);

            BorderTypes MyType = PContainerStyle.BorderStyle.BorderType;
            if (MyType != BorderTypes.None)
            {
                using (Pen MyPen = new Pen(PContainerStyle.BorderStyle.BorderColor))
                {
                    // The double types are drawn as two lines, the others in their dash style.
                    if (MyType < BorderTypes.Double)
                    {
                        MyPen.DashStyle = (DashStyle)(MyType - BorderTypes.Solid);
                    }
                    else
                    {
                        DrawBorder(e.Graphics, MyPen, new Rectangle(1, 1, Width - 3, Height - 3));
                    }
                    DrawBorder(e.Graphics, MyPen, new Rectangle(0, 0, Width - 1, Height - 1));
                }
            }
        }

        protected void DoRefresh()
        {
            Refresh();
        }

        private void FillBand(Graphics MyGraphics, KBandStyle MyBand, int Top)
        {
            if (MyBand.Visible)
            {
                using (Brush MyBrush = new SolidBrush(MyBand.BackColor))
                {
                    MyGraphics.FillRectangle(MyBrush, 0, Top, Width, MyBand.Height);
                }
            }
        }

        // A line round the rectangle, with an arc at each corner that BorderShape makes Round.
        private void DrawBorder(Graphics MyGraphics, Pen MyPen, Rectangle MyRectangle)
        {
            const int MyDiameter = 10;
            KBorderShape MyShape = PContainerStyle.BorderStyle.BorderShape;
            BorderShapes[] MyShapes = { MyShape.TopLeft, MyShape.TopRight, MyShape.BottomRight, MyShape.BottomLeft };

            using (GraphicsPath MyPath = new GraphicsPath())
            {
                // Corners clockwise from the top left.
                for (int i = 0; i < 4; i++)
                {
                    int MyX = i == 1 || i == 2 ? MyRectangle.Right : MyRectangle.Left;
                    int MyY = i >= 2 ? MyRectangle.Bottom : MyRectangle.Top;
                    if (MyShapes[i] == BorderShapes.Round)
                    {
                        MyPath.AddArc(MyX == MyRectangle.Left ? MyX : MyX - MyDiameter, MyY == MyRectangle.Top ? MyY : MyY - MyDiameter, MyDiameter, MyDiameter, 180 + 90 * i, 90);
                    }
                    else
                    {
                        MyPath.AddLine(MyX, MyY, MyX, MyY);
                    }
                }
                MyPath.CloseFigure();
                MyGraphics.DrawPath(MyPen, MyPath);
            }
        }
    }
}
