/*
 * Progress bar that draws itself so its fill colour can be chosen. Setting BarColor, BorderColor
 * or FillStyle invalidates the control so it repaints with the new value. OnPaintBackground fills
 * the completed part with one of three dark brushes chosen by FillStyle. OnPaint then draws the
 * themed bar and the completed part in BarColor. Both work out the completed width the same way,
 * from Value over Maximum inside a 2-pixel inset. The background brushes live as long as the
 * control and are released in Dispose.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace System.Windows.Form
{
    public class ColorProgressBar : ProgressBar
    {
        [Category("View"),
         Description("The color appereance of the control")]
        public Color BarColor
        {
            set { barColor = value; this.Invalidate(); }
            get { return barColor; }
        }
        private Color barColor = Color.Lime;

        [Category("View"), Description("The color of the border")]
        public Color BorderColor
        {
            set { borderColor = value; this.Invalidate(); }
            get { return borderColor; }
        }
        private Color borderColor = Color.Black;

        [Category("View"), Description("The style of the fill. The fill is an effect that goes through the control.")]
        public FillStyles FillStyle
        {
            set
            {
                fillStyle = value;
                this.Invalidate();
            }
            get { return fillStyle; }
        }
        private FillStyles fillStyle = FillStyles.Solid;

        /// <summary>
        /// Создать полосу, которая рисует себя сама
        /// </summary>
        public ColorProgressBar()
        {
            // UserPaint makes the control call OnPaint and OnPaintBackground itself, so the
            // overrides below do the drawing instead of the native progress bar.
            this.SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Master paint method 
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;
            Graphics g = e.Graphics;

            // Draws the themed empty bar across the whole client area before the fill is laid over
            // it.
            ProgressBarRenderer.DrawHorizontalBar(g, rect);

            // The 2-pixel inset keeps the fill inside the frame drawn above.
            rect.Inflate(-2, -2);
            if (this.Value > 0)
            {
                // Width is Value divided by Maximum, with Minimum ignored. With the form's 72 by
                // 23 bar the inner width is 68, so a Value of 752 out of 1000 gives round(0.752 *
                // 68) = 51 pixels.
                Rectangle clip = new Rectangle(rect.X, rect.Y, (int)Math.Round(((float)this.Value / this.Maximum) * rect.Width), rect.Height);
                // The fill is BarColor, hatched for Marquee and Panels, solid for any other style.
                using (Brush pattern = fillStyle == FillStyles.Marquee || fillStyle == FillStyles.Panels ? new HatchBrush(HatchStyle.DarkUpwardDiagonal, barColor) : (Brush)new SolidBrush(barColor))
                    g.FillRectangle(pattern, clip);
                
            }
        }


        /// <summary>
        /// One dark brush per FillStyle for the background fill, created once and disposed with the
        /// control.
        /// </summary>
        private SolidBrush solidPattern = new SolidBrush(Color.FromArgb(23, 23, 23));
        private HatchBrush marqueePattern = new HatchBrush(HatchStyle.DarkUpwardDiagonal, Color.FromArgb(50, 50, 50));
        private HatchBrush panelsPattern = new HatchBrush(HatchStyle.DarkUpwardDiagonal, Color.FromArgb(23, 23, 23));

        /// <summary>
        /// Освобождает кисти вместе с полосой
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The brushes are disposed only on explicit disposal, not on the finalizer path.
            if (disposing)
            {
                solidPattern.Dispose();
                marqueePattern.Dispose();
                panelsPattern.Dispose();
            }
            base.Dispose(disposing);
        }
        

        /// <summary>
        /// Master method for painting the background.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle rect = this.ClientRectangle;
            
            Graphics g = e.Graphics;

            rect.Inflate(-2, -2);
            // With a Value of zero nothing is filled.
            if (this.Value > 0)
            {
                Rectangle clip = new Rectangle(rect.X, rect.Y, (int)Math.Round(((float)this.Value / this.Maximum) * rect.Width), rect.Height);
                // Any unlisted fill style falls back to the solid brush.
                switch (this.fillStyle)
                {
                    case FillStyles.Solid:
                        g.FillRectangle(solidPattern, clip); break;
                    case FillStyles.Marquee:
                        g.FillRectangle(marqueePattern, clip); break;
                    case FillStyles.Panels:
                        g.FillRectangle(panelsPattern, clip); break;
                    default:
                        g.FillRectangle(solidPattern, clip); break;

                }
                rect.Width = clip.Width;
            }
            else
            {
                rect.Width = 0;
            }
        }
        /// <summary>
        /// Represents the drawing style of the ProgressBar.
        /// </summary>
        public enum FillStyles
        {
            /// <summary>
            /// Represents a fill in a solid fashion.
            /// </summary>
            Solid,
            /// <summary>
            /// Represents a fill that has a marque pattern fill.
            /// </summary>
            Marquee,
            /// <summary>
            /// Represents a fill that has a "panelling" effect.
            /// </summary>
            Panels
        }
    }
}
