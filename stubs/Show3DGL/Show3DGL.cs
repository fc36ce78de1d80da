// Stand-in for OpenGL.Show3DGL, the 3D path view of the CNC monitor (src/CNCMoniForm.cs).
// Only the members LorsaTix calls: it draws the points it is given, each line of points as a path, in a plain
// isometric projection scaled to fit the control, with GDI+ instead of OpenGL.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OpenGL
{
    public class Show3DGL : Control
    {
        private static readonly Color[] LineColors = { Color.Blue, Color.Red, Color.Green, Color.Magenta };
        private readonly bool showAxes;
        private readonly List<KeyValuePair<int, float[]>> points = new List<KeyValuePair<int, float[]>>();
        private int displayLength;

        // showAxes: draw the X, Y and Z axes from the origin.
        public Show3DGL(bool showAxes)
        {
            this.showAxes = showAxes;
            DoubleBuffered = true;
            BackColor = Color.White;
        }

        // Adds a point (x, y, z) to the path of the given line number.
        public void AddPoint(int line, float x, float y, float z)
        {
            points.Add(new KeyValuePair<int, float[]>(line, new[] { x, y, z }));
        }

        // Draws only the last count points from now on; 0 draws them all.
        public void DisplayLength(int count)
        {
            displayLength = count;
            Invalidate();
        }

        private static PointF Project(float[] p)
        {
            const float cos30 = 0.8660254f;
            return new PointF((p[0] - p[1]) * cos30, (p[0] + p[1]) * 0.5f - p[2]);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int first = displayLength > 0 ? Math.Max(0, points.Count - displayLength) : 0;
            List<PointF> shown = new List<PointF>();
            for (int i = first; i < points.Count; i++) shown.Add(Project(points[i].Value));
            float size = 1;
            foreach (PointF p in shown) size = Math.Max(size, Math.Max(Math.Abs(p.X), Math.Abs(p.Y)));
            float scale = (Math.Min(ClientSize.Width, ClientSize.Height) / 2 - 10) / size;
            PointF centre = new PointF(ClientSize.Width / 2f, ClientSize.Height / 2f);
            Func<PointF, PointF> toScreen = p => new PointF(centre.X + p.X * scale, centre.Y + p.Y * scale);
            if (showAxes)
            {
                string[] names = { "X", "Y", "Z" };
                for (int axis = 0; axis < 3; axis++)
                {
                    float[] end = new float[3];
                    end[axis] = size;
                    PointF a = toScreen(PointF.Empty), b = toScreen(Project(end));
                    e.Graphics.DrawLine(Pens.Gray, a, b);
                    e.Graphics.DrawString(names[axis], Font, Brushes.Gray, b);
                }
            }
            Dictionary<int, PointF> last = new Dictionary<int, PointF>();
            for (int i = first; i < points.Count; i++)
            {
                int line = points[i].Key;
                PointF p = toScreen(shown[i - first]);
                using (Pen pen = new Pen(LineColors[Math.Abs(line) % LineColors.Length]))
                {
                    if (last.TryGetValue(line, out PointF previous)) e.Graphics.DrawLine(pen, previous, p);
                    else e.Graphics.DrawRectangle(pen, p.X - 1, p.Y - 1, 2, 2);
                }
                last[line] = p;
            }
        }
    }
}
