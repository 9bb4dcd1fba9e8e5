using System;
using System.Drawing;
using System.Windows.Forms;

namespace MikroCAD
{
    /// <summary>
    /// 3-D view of a scan result: the height map drawn in an oblique projection, seen from the
    /// front edge of the image and above, each cell coloured with the height palette. Invalid points
    /// leave gaps. The heights are stretched so that their range shows at a quarter of the width.
    /// </summary>
    public class HeigtmapViewer : Control
    {
        /// <summary>
        /// At most this many cells are drawn across the width of the map.
        /// </summary>
        const int MaxCells = 160;

        Heightmap Map;
        Bitmap Rendered;

        public HeigtmapViewer()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.Black;
        }

        /// <summary>
        /// Shows the given map (null clears the view).
        /// </summary>
        public void DisplayData(Heightmap map)
        {
            Map = map;
            DropRendered();
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            DropRendered();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Rendered == null && ClientSize.Width > 0 && ClientSize.Height > 0)
                Rendered = Render(Map, ClientSize.Width, ClientSize.Height);
            if (Rendered != null)
                e.Graphics.DrawImageUnscaled(Rendered, 0, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DropRendered();
            base.Dispose(disposing);
        }

        void DropRendered()
        {
            if (Rendered != null)
            {
                Rendered.Dispose();
                Rendered = null;
            }
        }

        /// <summary>
        /// Draws the map into a new bitmap of the given size, far rows (top of the image) first.
        /// </summary>
        static Bitmap Render(Heightmap map, int width, int height)
        {
            Bitmap bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                if (map == null || map.Data == null || map.Width < 2 || map.Height < 2)
                    return bmp;

                int w = (int)map.Width;
                int h = (int)map.Height;
                int step = Math.Max(1, w / MaxCells);

                // Height range of the valid points, in raw units.
                int zMin = int.MaxValue, zMax = int.MinValue;
                for (int i = 0; i < w * h; i++)
                {
                    if (map.Valid[i] == 0) continue;
                    zMin = Math.Min(zMin, map.Data[i]);
                    zMax = Math.Max(zMax, map.Data[i]);
                }
                if (zMin > zMax)
                    return bmp;

                float fx = map.Fx > 0 ? map.Fx : 1;
                float fy = map.Fy > 0 ? map.Fy : 1;
                float zScale = zMax > zMin ? 0.25f * w * fx / (zMax - zMin) : 0;

                // Projected corner points: X to the right, depth up and to the right, height up.
                int nx = (w - 1) / step + 1, ny = (h - 1) / step + 1;
                var px = new float[nx, ny];
                var py = new float[nx, ny];
                float minX = float.MaxValue, maxX = float.MinValue, minY = float.MaxValue, maxY = float.MinValue;
                for (int j = 0; j < ny; j++)
                {
                    for (int i = 0; i < nx; i++)
                    {
                        int index = j * step * w + i * step;
                        float depth = (h - 1 - j * step) * fy;
                        float z = (map.Data[index] - zMin) * zScale;
                        px[i, j] = i * step * fx + 0.5f * depth * 0.866f;
                        py[i, j] = z + 0.5f * depth * 0.5f;
                        if (map.Valid[index] == 0) continue;
                        minX = Math.Min(minX, px[i, j]); maxX = Math.Max(maxX, px[i, j]);
                        minY = Math.Min(minY, py[i, j]); maxY = Math.Max(maxY, py[i, j]);
                    }
                }

                // Fit into the bitmap with a margin, screen Y pointing down.
                const int margin = 20;
                float scale = Math.Min((width - 2 * margin) / Math.Max(maxX - minX, 1e-6f),
                                       (height - 2 * margin) / Math.Max(maxY - minY, 1e-6f));
                PointF Project(int i, int j)
                {
                    return new PointF(margin + (px[i, j] - minX) * scale, height - margin - (py[i, j] - minY) * scale);
                }

                byte[] palette = EVDARIAColorPalette.StandardPalette;
                var quad = new PointF[4];
                using (var brush = new SolidBrush(Color.Black))
                {
                    for (int j = 0; j < ny - 1; j++)
                    {
                        for (int i = 0; i < nx - 1; i++)
                        {
                            int i0 = j * step * w + i * step, i1 = i0 + step, i2 = i0 + step * w, i3 = i2 + step;
                            if (map.Valid[i0] == 0 || map.Valid[i1] == 0 || map.Valid[i2] == 0 || map.Valid[i3] == 0)
                                continue;
                            int mean = (map.Data[i0] + map.Data[i1] + map.Data[i2] + map.Data[i3]) / 4;
                            int c = zMax > zMin ? (mean - zMin) * 255 / (zMax - zMin) : 0;
                            brush.Color = Color.FromArgb(palette[3 * c + 2], palette[3 * c + 1], palette[3 * c]);
                            quad[0] = Project(i, j);
                            quad[1] = Project(i + 1, j);
                            quad[2] = Project(i + 1, j + 1);
                            quad[3] = Project(i, j + 1);
                            g.FillPolygon(brush, quad);
                        }
                    }
                }
            }
            return bmp;
        }
    }
}
