/*
 * Implements an oscilloscope-style Windows Forms control that keeps up to ten sample traces and
 * redraws them, with a grid, axis labels and a crosshair cursor, after data or view settings
 * change. Scope_Load must run first: it allocates the curve slots and sets the point count, zoom
 * and offset held in static Curve fields, so all curves, and all instances of the control, share
 * one horizontal zoom and offset. Curves are created with CreateCurve, fed through AddData,
 * AddData2 or AddData3, which push the newest sample into index 0 and shift older ones up, and
 * probed with Change_coor or Change_coor_b. Those methods call Invalidate, and the control's Paint
 * handler renders into a new bitmap that it hands to a docked picture box; Hold blocks the AddData
 * and ChangeData methods.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DataDrawing {
    /// <summary>
    /// Plot space is 500 by 500 units with y from -250 to 250, and each curve point is mapped into
    /// it as x*zoom_x + x_offset and y*zoom_y + y_offset.
    /// </summary>
    public class ScopeCAM : UserControl {
        #region constant & class
        /// <summary>
        /// Spacing in plot units between x-axis labels (six labels across the 500-unit width) and
        /// between curve description labels.
        /// </summary>
        public const int INTERVAL = 100;
        /// <summary>
        /// Size of the curve array, so CreateCurve accepts ids 0 to 9; the x-axis label code also
        /// uses it as a threshold.
        /// </summary>
        public const int MAX_CURVE_NUM = 10;
        /// <summary>
        /// Logical plot width that paint maps onto the control width; ChangeData and ChangeData2
        /// shift by it, and being public static a change affects every instance.
        /// </summary>
        public static int SCOPE_WIDTH = 500;
        /// <summary>
        /// Logical plot height; y runs from -scope_height/2 to +scope_height/2 with 0 at the
        /// vertical center.
        /// </summary>
        private static int scope_height = 500;
        /// <summary>
        /// One trace: the static members (point count, label spacing, x zoom, x offset) are shared
        /// by every curve, while y zoom and y offset belong to each curve.
        /// </summary>
        internal class Curve {
            public bool show = false;                   // true if the curve will be display, or it will be ignored
            public PointF[] points;                     // Max 2^12 points
            /// <summary>
            /// Scratch buffer refilled on each paint with screen-space copies of points, so zoom
            /// and offset never alter the stored samples.
            /// </summary>
            public PointF[] final_points;
            public Pen curve_color;                     // the color of this curve
            public static int MAX_POINT_NUM;            // number of points to save
            public string unit;
            public static int INTERVAL;
            public static int x_offset;
            public int y_offset;
            public static float zoom_x;
            public float zoom_y;
            /// <summary>
            /// Number of filled slots, capped at MAX_POINT_NUM by the AddData methods; zero makes
            /// AddData restart its x sequence.
            /// </summary>
            public int curve_count = 0;
            public string description;
            public Curve() {
                show = false;
            }
            /// <summary>
            /// Sets the shared values; must run before init_dynamic, which sizes both arrays from
            /// MAX_POINT_NUM.
            /// </summary>
            public static void init_static(int num1, int num2, int num3, float num4) {
                MAX_POINT_NUM = num1;
                INTERVAL = num2;
                x_offset = num3;
                zoom_x = num4;
            }
            /// <summary>
            /// Reinitializes the curve with new zeroed arrays sized from the static MAX_POINT_NUM,
            /// discarding earlier samples, and resets y zoom to 1 and y offset and count to 0.
            /// </summary>
            public void init_dynamic(bool enable, Color color, int num, int interval, string unit, string desc) {
                this.show = enable;
                this.unit = unit;
                curve_color = new Pen(color, 1);
                points = new PointF[MAX_POINT_NUM];
                final_points = new PointF[MAX_POINT_NUM];
                y_offset = 0;
                zoom_y = 1;
                curve_count = 0;
                description = desc;
            }
        }
        #endregion
        /// <summary>
        /// Null until Scope_Load runs; slots stay null until CreateCurve fills them, and most
        /// methods check for a null slot but index the array directly, so ids outside 0 to 9 throw.
        /// </summary>
        private Curve[] curve = null;
        private Brush coord_txt_brush = null;
        private Font coord_txt_font = null;
        private Pen black_dash_pen = null;
        private Bitmap memoryImage = null;
        private Brush curve_txt_brush;
        /// <summary>
        /// Y zoom of the curve last passed to SetCurveZoomY; only the per-division label reads it.
        /// </summary>
        public float Zoom_Y = 1f;
        /// <summary>
        /// Cursor position in plot units; the *_show fields hold the matching data-space values
        /// printed in the readout.
        /// </summary>
        public float coordinate_x = 0;
        public float coordinate_x_show = 0;
        public float coordinate_y = 0;
        public float coordinate_y_show = 0;
        public int curve_id = 0;
        private float delta = 1;
        /// <summary>
        /// Factor applied to the cursor's x readout and to the x-axis labels; zero, negative or NaN
        /// values fall back to 1.
        /// </summary>
        public float Delta { get { return delta; } set { if (value > 0) delta = value; else delta = 1; } }
        private Brush desc_txt_brush;
        private float delta_y = 1;
        /// <summary>
        /// Same rule, applied to the y readout and the per-division label.
        /// </summary>
        public float Delta_y { get { return delta_y; } set { if (value > 0) delta_y = value; else delta_y = 1; } }
        private Font coord_value_font = null;

        /// <summary>
        /// Colors differ from names: redPen is blue and draws the outer border, darkPen is red and,
        /// once Scope_Load makes it dotted, draws the cursor lines.
        /// </summary>
        private Pen redPen = new Pen(Color.Blue, 1);
        private Pen whitePen = new Pen(Color.White, 1);
        private Pen blackPen = new Pen(Color.Black, 1);
        private Pen lighsteelbluePen = new Pen(Color.LightSteelBlue, 1);
        private Pen darkPen = new Pen(Color.Red, 1);

        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBox1;

        /// <summary>
        /// Only builds the child control; Scope_Load must still be called before curves or data are
        /// used.
        /// </summary>
        public ScopeCAM() {
            InitializeComponent();
        }
        /// <summary>
        /// Resets the first four curves and adds a zero point to each of them
        /// </summary>
        public void SetCounter(int id) {
            // The id argument is ignored: curves 0 to 3 are all reset and must already exist or
            // this throws. Zeroing curve_count makes the following AddData set every x to 0, so
            // each trace restarts from one zero sample; under Hold the counts are still cleared
            // but no sample is added.
            curve[0].curve_count = 0;
            curve[1].curve_count = 0;
            curve[2].curve_count = 0;
            curve[3].curve_count = 0;
            AddData(0, 0);
            AddData(1, 0);
            AddData(2, 0);
            AddData(3, 0);
        }

        public void SetCounter2(int id) {
            // Clears one curve entirely without checking Hold, keeping show, color and zooms.
            curve[id].curve_count = 0;
            for (int i = 0; i < curve[id].points.Length; i++) {
                curve[id].points[i].X = 0;
                curve[id].points[i].Y = 0;
            }
            this.Invalidate();

        }
        /// <summary>
        /// Change the position of cursor
        /// </summary>
        /// <param name="id">the ID of the curve</param>
        /// <param name="coor_x">x-coordinate of cursor</param>
        public void Change_coor(int id, float coor_x) {
            // Converts the cursor x from plot units back to data x and linearly interpolates the
            // curve's y there, then stores both the drawn and the shown values.
            curve_id = id;
            coordinate_x = coor_x;
            coordinate_x_show = (coordinate_x - Curve.x_offset) / Curve.zoom_x;
            coordinate_y_show = 0;
            coordinate_y = 0;
            // The search expects x to fall from index i to i+1, as with data whose newest sample
            // at index 0 has the largest x.
            for (int i = 0; i < Curve.MAX_POINT_NUM - 1; i++) {
                if (coordinate_x <= curve[id].points[i].X * Curve.zoom_x + Curve.x_offset &&
                    coordinate_x >= curve[id].points[i + 1].X * Curve.zoom_x + Curve.x_offset)             // only if cursor's x-coordinate is located between 2 points
                {
                    // Example with zoom 1 and offset 0: points (20,5) at i and (10,1) at i+1
                    // bracket a cursor at 15, slope is 0.4, and y = 0.4*(15-20)+5 = 3. If no
                    // segment brackets the cursor, both y values stay 0.
                    coordinate_y_show = (curve[id].points[i + 1].Y - curve[id].points[i].Y) / (curve[id].points[i + 1].X - curve[id].points[i].X) *
                                        ((coordinate_x - Curve.x_offset) / Curve.zoom_x - curve[id].points[i].X) + curve[id].points[i].Y;
                    coordinate_y = coordinate_y_show * curve[id].zoom_y + curve[id].y_offset;
                    break;
                }
            }
            // Only the drawn y is clamped to the plot. A zero x step yields NaN or infinity;
            // infinity is clamped here, while NaN fails both comparisons and is reset to 0 below.
            if (coordinate_y > scope_height / 2)
                coordinate_y = scope_height / 2;
            else if (coordinate_y < -scope_height / 2)
                coordinate_y = -scope_height / 2;
            if (float.IsNaN(coordinate_y))
                coordinate_y = 0;
            if (float.IsNaN(coordinate_y_show))
                coordinate_y_show = 0;
            // The factors scale only the readout, after the cursor line position has been fixed.
            coordinate_y_show *= Delta_y;
            coordinate_x_show *= Delta;
            Invalidate();
        }
        /// <summary>
        /// Variant that assumes points[i].X equals i, the layout AddData produces, so the sample
        /// index comes straight from the cursor position instead of a search.
        /// </summary>
        public void Change_coor_b(int id, float coor_x) {
            curve_id = id;
            coordinate_x = coor_x;
            if (Curve.zoom_x == 1) {
                // With zoom 1 the index is the cursor offset clamped to 0..MAX_POINT_NUM-1; the
                // readout x may be fractional, but y comes from the truncated index without
                // interpolation.
                coordinate_x_show = Math.Max(0, Math.Min(coordinate_x - Curve.x_offset, Curve.MAX_POINT_NUM - 1));
                coordinate_y = curve[id].points[(int)coordinate_x_show].Y * curve[id].zoom_y + curve[id].y_offset;
                coordinate_y_show = curve[id].points[(int)coordinate_x_show].Y;
            } else {
                // Example with zoom 2, offset 0 and cursor at 7: index floor(3.5)=3, readout x =
                // (7-6)/2+3 = 3.5, and y lies halfway between samples 3 and 4. Clamping to
                // MAX_POINT_NUM-2 keeps index+1 in range.
                int index = (int)Math.Floor((coordinate_x - Curve.x_offset) / Curve.zoom_x);
                index = Math.Max(0, Math.Min(index, Curve.MAX_POINT_NUM - 2));
                coordinate_x_show = ((coordinate_x - Curve.x_offset) - index * Curve.zoom_x) / Curve.zoom_x + index;
                coordinate_y_show = (curve[id].points[index + 1].Y - curve[id].points[index].Y) / (1) * (coordinate_x_show - index)
                                    + curve[id].points[index].Y;
                // Unlike Change_coor, this variant neither clamps the drawn y nor applies Delta or
                // Delta_y.
                coordinate_y = coordinate_y_show * curve[id].zoom_y + curve[id].y_offset;
            }
            Invalidate();
        }
        /// <summary>
        /// Change the color of the designated curve
        /// </summary>
        /// <param name="id">the curve id</param>
        /// <param name="color">the color to be changed to</param>
        public void ChangeColor(int id, Color color) {
            // Takes effect on the next paint, which also recolors the curve's offset marker and
            // description.
            curve[id].curve_color = new Pen(color, 1);
            Invalidate();
        }
        /// <summary>
        /// Create the curve and show it
        /// </summary>
        /// <param name="id">the ID of the curve</param>
        /// <returns>false if the ID is out of range or the curve is already shown</returns>

        public bool CreateCurve(int id, Color color, string unit, string description) {
            // An id outside 0 to 9 or an already shown curve returns false with no change; a
            // hidden curve, such as one passed to RemoveCurve, is reinitialized and loses its
            // samples.
            bool ret = false;
            if (id >= 0 && id < MAX_CURVE_NUM) {
                if (curve[id] == null) {
                    curve[id] = new Curve();
                }
                if (!curve[id].show) {
                    curve[id].init_dynamic(true, color, 4096, INTERVAL, unit, description);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// The id must be in 0 to 9; a curve never created stays hidden, and a removed curve
        /// reappears with its retained samples.
        /// </summary>
        public void ShowCurve(int id) {
            if (curve[id] != null) {
                if (!curve[id].show) {
                    curve[id].show = true;
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Hides without clearing data; hidden curves are skipped when painting and ignore all
        /// three AddData methods.
        /// </summary>
        public void RemoveCurve(int id) {
            if (curve[id] != null) {
                if (curve[id].show) {
                    curve[id].show = false;
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Pushes f in as the newest sample at index 0 and drops the oldest, keeping X equal to the
        /// slot index. Walking down from the top reads each points[i-1].X before it is overwritten.
        /// From fresh zeros, after three calls X is 0,1,2,2,2..., so unfilled slots sit on the
        /// oldest x.
        /// </summary>
        public void AddData(int id, float f) {
            // Under Hold the sample is discarded and no repaint is requested.
            if (Hold) return;
            if (curve[id] != null) {
                if (curve[id].show) {
                    for (int i = Curve.MAX_POINT_NUM - 1; i > 0; i--) {
                        if (curve[id].curve_count == 0) {
                            curve[id].points[i].X = 0;
                        } else {
                            curve[id].points[i].X = curve[id].points[i - 1].X + 1;
                        }
                        curve[id].points[i].Y = curve[id].points[i - 1].Y;
                    }
                    curve[id].points[0].X = 0;
                    curve[id].points[0].Y = (float)f;
                    if (curve[id].curve_count < Curve.MAX_POINT_NUM) {
                        curve[id].curve_count++;
                    }
                }
            }
            this.Invalidate();
        }
        /// <summary>
        /// Stores an explicit x with the sample. Only slots below curve_count are shifted, so a
        /// slot at or beyond curve_count keeps its earlier contents until a later shift reaches it.
        /// </summary>
        public void AddData2(int id, float fx, float f) {
            if (Hold) return;
            if (curve[id] != null) {
                if (curve[id].show) {
                    for (int i = curve[id].curve_count - 1; i > 0; i--) {
                        curve[id].points[i].X = curve[id].points[i - 1].X;
                        curve[id].points[i].Y = curve[id].points[i - 1].Y;
                    }
                    curve[id].points[0].X = fx;
                    curve[id].points[0].Y = f;
                    if (curve[id].curve_count < Curve.MAX_POINT_NUM) {
                        curve[id].curve_count++;
                    }
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// Like AddData2 but shifts the whole array, so every slot moves each call and the oldest
        /// sample falls off the end.
        /// </summary>
        public void AddData3(int id, float fx, float f) {
            if (Hold) return;
            if (curve[id] != null) {
                if (curve[id].show) {
                    for (int i = Curve.MAX_POINT_NUM - 1; i > 0; i--) {
                        curve[id].points[i].Y = curve[id].points[i - 1].Y;
                        curve[id].points[i].X = curve[id].points[i - 1].X;
                    }
                    curve[id].points[0].X = fx;
                    curve[id].points[0].Y = (float)f;
                    if (curve[id].curve_count < Curve.MAX_POINT_NUM) {
                        curve[id].curve_count++;
                    }
                }
            }
            this.Invalidate();
        }
        /// <summary>
        /// Moves every stored x left by SCOPE_WIDTH, which on screen is SCOPE_WIDTH times zoom_x;
        /// it runs for hidden curves too, since show is not checked.
        /// </summary>
        public void ChangeData(int id, float fx, float f) {
            if (Hold) return;
            if (curve[id] != null) {
                for (int i = 0; i < Curve.MAX_POINT_NUM; i++) {
                    curve[id].points[i].X = curve[id].points[i].X - SCOPE_WIDTH;
                }
            }
            this.Invalidate();
        }
        /// <summary>
        /// Fills slots from curve_count upward with copies of earlier slots, each shifted left by
        /// SCOPE_WIDTH. The forward copy over the same array rereads copied values: with count 100,
        /// slot 100 gets slot 0 minus 500 and slot 200 gets slot 0 minus 1000, tiling the newest
        /// samples leftward. Count 0 shifts every x like ChangeData; a full count does nothing.
        /// </summary>
        public void ChangeData2(int id) {
            if (Hold) return;
            if (curve[id] != null) {
                for (int i = 0; i < Curve.MAX_POINT_NUM - curve[id].curve_count; i++) {
                    curve[id].points[i + curve[id].curve_count].X = curve[id].points[i].X - SCOPE_WIDTH;
                    curve[id].points[i + curve[id].curve_count].Y = curve[id].points[i].Y;
                }
            }
            this.Invalidate();
        }
        /// <summary>
        /// Write-only; true makes AddData, AddData2, AddData3, ChangeData and ChangeData2 return at
        /// once, while cursor, zoom and offset changes still repaint.
        /// </summary>
        public bool Hold { private get; set; }
        /// <summary>
        /// Sets the x offset shared by every curve; id only has to name an existing curve.
        /// </summary>
        public void SetCurveOffsetX(int id, int offset_x) {
            if (curve[id] != null) {
                Curve.x_offset = offset_x;
                this.Invalidate();
            }
        }

        public void SetCurveOffsetY(int id, int offset_y) {
            if (curve[id] != null) {
                curve[id].y_offset = offset_y;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Values below 1 are ignored and the current zoom stays; Change_coor_b takes its
        /// no-interpolation path only at exactly 1.
        /// </summary>
        public void SetCurveZoomX(int id, float zoom_x) {
            if (curve[id] != null) {
                if (zoom_x >= 1) {
                    Curve.zoom_x = zoom_x;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Also sets the per-division label: its value becomes 50 divided by this zoom times
        /// Delta_y and its text takes this curve's color. There is no range check, so a zoom of 0
        /// makes that value infinite.
        /// </summary>
        public void SetCurveZoomY(int id, float zoom_y) {
            if (curve[id] != null) {
                curve[id].zoom_y = zoom_y;
                curve_txt_brush = new SolidBrush(curve[id].curve_color.Color);
                Zoom_Y = zoom_y;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Must run before any other member: it allocates the curve slots and sets 4096 points per
        /// curve, label spacing 100, x offset 0 and x zoom 1. Because these are static, calling it
        /// on one instance resets the shared zoom and offset for all.
        /// </summary>
        public void Scope_Load(object sender, EventArgs e) {
            curve = new Curve[MAX_CURVE_NUM];
            Curve.init_static(4096, 100, 0, 1);

            coord_txt_brush = new SolidBrush(Color.Yellow);
            coord_txt_font = new Font(Strings.CURVE_FONT_FAMILY, 9f, FontStyle.Regular);
            coord_value_font = new Font(Strings.CURVE_FONT_FAMILY, 12f, FontStyle.Regular);
            black_dash_pen = new Pen(Color.Black, 1);
            black_dash_pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            Hold = false;
            lighsteelbluePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            curve_txt_brush = new SolidBrush(Color.Black);
            darkPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
        }

        /// <summary>
        /// Repaint so the paint transform rescales the plot to the new size.
        /// </summary>
        private void Scope_Resize(object sender, EventArgs e) {
            this.Invalidate();
        }

        private void Scope_MouseClick(object sender, EventArgs e) {
            MessageBox.Show(Strings.CURVE_MSGBOX_SHOW, Strings.CURVE_MSGBOX_TITLE);
        }
        /// <summary>
        /// Renders the whole scope off screen into a control-sized bitmap, then swaps it into the
        /// picture box. It handles the control's own Paint event, so any Invalidate on the control
        /// rebuilds the picture.
        /// </summary>
        private void pictureBox1_Paint(object a, PaintEventArgs b) {
            coord_txt_brush = new SolidBrush(Color.Black);
            Bitmap bmap3 = new Bitmap(this.Width, this.Height);
            Graphics graphics = Graphics.FromImage(bmap3);

            graphics.SmoothingMode = SmoothingMode.HighSpeed;
            graphics.PixelOffsetMode = PixelOffsetMode.HighSpeed;

            graphics.Clear(Color.White);

            graphics.DrawRectangle(redPen, new Rectangle(0, 0, this.Width - 1, this.Height - 1));
            // Maps plot units to pixels with y flipped; the translate applies first. Plot (0,0)
            // lands 25 units in from the left at mid height, and plot y 250 gives (250-275) times
            // -Height/550, which is 25 units below the top.
            graphics.ScaleTransform((float)this.Width / (SCOPE_WIDTH + 50), -(float)this.Height / (scope_height + 50));        // WIDTH, HEIGHT: the size of the _scope
            graphics.TranslateTransform(25, -(scope_height / 2 + 25));
            graphics.DrawRectangle(blackPen, new Rectangle(0, -250, 500, 500));
            // Right gutter: a small arrow per shown curve marks its y offset, where that curve's
            // zero lies.
            graphics.SetClip(new Rectangle(SCOPE_WIDTH + 5, -scope_height / 2, 15, scope_height));
            for (int i = 0; i < MAX_CURVE_NUM; i++) {
                if (curve[i] != null) {
                    if (curve[i].show == true) {
                        graphics.DrawLine(curve[i].curve_color, SCOPE_WIDTH + 5, curve[i].y_offset, SCOPE_WIDTH + 15, curve[i].y_offset + 5);
                        graphics.DrawLine(curve[i].curve_color, SCOPE_WIDTH + 5, curve[i].y_offset, SCOPE_WIDTH + 25, curve[i].y_offset);
                        graphics.DrawLine(curve[i].curve_color, SCOPE_WIDTH + 5, curve[i].y_offset, SCOPE_WIDTH + 15, curve[i].y_offset - 5);
                    }
                }
            }
            // draw the coordinate of the _scope
            graphics.SetClip(new Rectangle(0, -scope_height / 2, SCOPE_WIDTH, scope_height));
            // 10 units between ticks; every fifth (50 units) gets a long tick and a dotted grid
            // line.
            int delta_x = SCOPE_WIDTH / 50;

            // x-axis, draw from top to down
            for (int i = 1; i < 50; i++) {
                if (i % 5 == 0) {
                    graphics.DrawLine(lighsteelbluePen, i * delta_x, -scope_height / 2 + 2, i * delta_x, scope_height / 2 - 2);
                    graphics.DrawLine(blackPen, i * delta_x, -scope_height / 2, i * delta_x, -scope_height / 2 + 9);
                } else {
                    graphics.DrawLine(blackPen, i * delta_x, -scope_height / 2, i * delta_x, -scope_height / 2 + 5);
                }
            }

            // y-axis, draw from left to right
            delta_x = scope_height / 50;

            // Horizontal ticks at 10-unit steps from -240 to 240; multiples of 50 get a dotted
            // line across and longer edge ticks.
            for (int i = -24; i < 25; i++) {
                if (i % 5 == 0) {
                    graphics.DrawLine(lighsteelbluePen, SCOPE_WIDTH, i * delta_x, 0, i * delta_x);
                    graphics.DrawLine(blackPen, SCOPE_WIDTH, i * delta_x, SCOPE_WIDTH - 5, i * delta_x);
                    graphics.DrawLine(blackPen, 0, i * delta_x, 5, i * delta_x);
                } else {
                    graphics.DrawLine(blackPen, SCOPE_WIDTH, i * delta_x, SCOPE_WIDTH - 3, i * delta_x);
                    graphics.DrawLine(blackPen, 0, i * delta_x, 3, i * delta_x);
                }
            }

            //draw point
            for (int id = 0; id < MAX_CURVE_NUM; id++) {
                if (curve[id] != null) {
                    if (curve[id].show == true) {
                        // Every MAX_POINT_NUM slot is mapped and drawn, including slots not yet
                        // filled with samples.
                        for (int i = 0; i < Curve.MAX_POINT_NUM; i++) {
                            curve[id].final_points[i].X = curve[id].points[i].X * Curve.zoom_x + Curve.x_offset;
                            curve[id].final_points[i].Y = curve[id].points[i].Y * curve[id].zoom_y + curve[id].y_offset;
                        }
                        graphics.DrawLines(curve[id].curve_color, curve[id].final_points);
                    }
                }
            }
            // draw the position lines of cursor
            graphics.SetClip(new Rectangle(-25, -scope_height / 2 - 25, SCOPE_WIDTH + 50, scope_height + 50));
            // The clip is widened to the margins so the cursor lines overhang the frame by 15
            // units.
            graphics.DrawLine(darkPen, coordinate_x, -scope_height / 2 - 15, coordinate_x, scope_height / 2 + 15);
            graphics.DrawLine(darkPen, 0, coordinate_y, SCOPE_WIDTH + 50, coordinate_y);

            // coordinate System Y Flip
            graphics.ScaleTransform(1, -1);

            // draw the coordinate text
            float x, y;
            // The readout sits right of the cursor in the left half and 80 units left of it
            // otherwise, and 20 units from the horizontal line toward the vertical center.
            if (coordinate_x < SCOPE_WIDTH / 2) {
                x = coordinate_x + 10;
            } else {
                x = coordinate_x - 80;
            }
            if (coordinate_y < 0) {
                y = -coordinate_y - 20;
            } else {
                y = -coordinate_y + 20;
            }
            graphics.DrawString(Strings.CURVE_X + coordinate_x_show.ToString(Strings.FORMAT_TYPE)+
                                Strings.CURVE_Y + coordinate_y_show.ToString(Strings.FORMAT_TYPE) + "\n",
                                        coord_value_font, coord_txt_brush, x, y);

            // draw the coordinate of x axis
            graphics.SetClip(new Rectangle(-10, scope_height / 2 + 5, SCOPE_WIDTH + 30, 15));
            string val_string = "";
            int val = 0;
            for (int i = 0; i < 6; i++) {
                // Label for grid column i: with x_offset 0, zoom_x 1 and Delta 1 the values are 0,
                // 100, ..., 500; zoom 2 halves the steps, and only the offset modulo 500 shifts
                // them.
                val = (int)((-(Curve.x_offset % (INTERVAL*5)) + i * INTERVAL / Curve.zoom_x) * Delta);
                // The prefix depends only on magnitude: below 100 it is CURVE_MINUS, below 5000
                // CURVE_PLUS, and 5000 or more gets none.
                if (val < MAX_CURVE_NUM) {
                    val_string = Strings.CURVE_MINUS + val.ToString();
                } else if (val < INTERVAL) {
                    val_string = Strings.CURVE_MINUS+val.ToString();
                } else if (val < 1000) {
                    val_string =Strings.CURVE_PLUS + val.ToString();
                } else if (val < 5000) {
                    val_string = Strings.CURVE_PLUS+val.ToString();
                } else {
                    val_string = "" + val.ToString();
                }
                graphics.DrawString(
                    val_string,
                    coord_txt_font, coord_txt_brush, -15 + i * INTERVAL, scope_height / 2 + 5);
            }

            // draw the coordinate of Y axis
            graphics.SetClip(new Rectangle(-24, -scope_height / 2 - 10, 23, scope_height + 30));
            // Prints -5 at the bottom major line up to 5 at the top, one per 50-unit line; these
            // are division numbers, and the value per division is drawn next.
            for (int i = 5; i > (-6); i--) {
                graphics.DrawString((-i).ToString(), coord_txt_font, coord_txt_brush, -18, -scope_height / 2 - 10 + (i + 5) * 50);
            }


            graphics.SetClip(new Rectangle(10, -scope_height / 2 + 10, 50, 15));
            // Value per vertical division: 50 plot units divided by Zoom_Y, times Delta_y; with
            // Zoom_Y 2 and Delta_y 1 it reads 25.
            graphics.DrawString(Strings.CURVE_DELTA_Y + ((50/Zoom_Y)*Delta_y).ToString(), coord_txt_font, curve_txt_brush, 10, -scope_height / 2 + 10);
            // draw the description of curve
            graphics.SetClip(new Rectangle(10, -scope_height / 2 - 25, SCOPE_WIDTH, 24));
            // Each shown curve's description sits at x = 10 + id*100 in its own color; with a clip
            // 500 wide, ids 0 to 4 start inside it.
            for (int i = 0; i < 10; i++) {
                if (curve[i] != null) {
                    if (curve[i].show == true) {
                        desc_txt_brush = new SolidBrush(curve[i].curve_color.Color);
                        graphics.DrawString(curve[i].description + Strings.CURVE_COLON, coord_txt_font, desc_txt_brush, 10 + i * INTERVAL, -scope_height / 2 - 20);
                    }
                }
            }
            // The old image is disposed only after the new one is assigned, so the picture box
            // never holds a disposed bitmap.
            graphics.Dispose();
            Image old_image = pictureBox1.Image;
            pictureBox1.Image = bmap3;
            if (old_image != null)
                old_image.Dispose();
        }

        /// <summary>
        /// Captures the control as rendered, including the picture box contents, and always saves
        /// BMP data whatever file name or filter is chosen; save errors appear in a message box.
        /// </summary>
        public void saveToolStripMenuItem_Click(object sender, EventArgs e) {
            bool can = true;

            SaveFileDialog SFD = new SaveFileDialog();
            SFD.Title = Strings.CURVE_SAVE_PIC_TITLE;
            SFD.Filter = Strings.CURVE_SAVE_PIC_FILTER;
            if (SFD.ShowDialog() == DialogResult.OK) {
                string Fname = SFD.FileName.ToString();
                if (Fname != "" && Fname != null) {
                    System.Drawing.Imaging.ImageFormat format = null;
                    format = System.Drawing.Imaging.ImageFormat.Bmp;
                    if (can) {
                        try {
                            memoryImage = new System.Drawing.Bitmap(this.ClientSize.Width, this.ClientSize.Height);
                            this.DrawToBitmap(memoryImage, this.ClientRectangle);
                            memoryImage.Save(Fname, format);
                        } catch (Exception ex) {
                            MessageBox.Show(ex.Message, Strings.CURVE_SAVE_PIC_TITLE);
                        } finally {
                            memoryImage.Dispose();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes curve 0's samples as integers with the fraction truncated, newest first, eight
        /// comma-terminated values per line for 4096 values, so curve 0 must exist. FilterIndex 2
        /// preselects the second filter entry.
        /// </summary>
        public void saveData(object sender, EventArgs e) {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = Strings.CURVE_SAVE_DATA_FILTER;
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.ShowHelp = true;
            saveFileDialog1.Title = Strings.CURVE_SAVE_DATA_TITLE;
            saveFileDialog1.FileName = "";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                string path = saveFileDialog1.FileName.ToString();
                string write_string = "";
                int count = 0;
                for (int i = 0; i < 4096 / 8; i++) {
                    for (int j = 0; j < 8; j++) {
                        if ((count >= 0) && (count < 4096)) {
                            write_string = write_string + ((int)curve[0].points[count].Y).ToString() + ",";
                            count = count + 1;
                        } else {
                            write_string = write_string + " ,";
                            count = count + 1;
                        }
                    }
                    write_string = write_string + "\r\n";
                }
                System.IO.File.WriteAllText(path, write_string);
            }
        }
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docks the picture box over the whole control; rendering comes from the control's Paint
        /// and Resize handlers wired here.
        /// </summary>
        private void InitializeComponent() {
            this.pictureBox1 = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(800, 400);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // ScopeCAM
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Name = "ScopeCAM";
            this.Size = new Size(800, 400);
            this.Paint += new PaintEventHandler(this.pictureBox1_Paint);
            this.Resize += new EventHandler(this.Scope_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
