// One window with a height image of a computed height map (palette, axes in mm, min/max, a range,
// an ROI and an overlay line), its colour bar, a bitmap view of the same data, a profile as a line
// diagram series with markers and draw elements, and shapes and text drawn directly through CGDIDC.
// Drag with the left mouse button over the height image to zoom, right click to reset; the values
// that the view reports for the mouse position are printed.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using EVDARIA.DataView;
using EVDARIA.GDI;

class Program
{
    const int W = 150, H = 100;        // height map in pixels of 0.1 mm, heights in µm
    static short[] Heights = new short[W * H];

    static short Height(int x, int y) { return Heights[y * W + x]; }

    [STAThread]
    static void Main()
    {
        for (int y = 0; y < H; y++)
            for (int x = 0; x < W; x++)
                Heights[y * W + x] = (short)(800 * Math.Sin(x / 15.0) * Math.Cos(y / 12.0) + 0.1 * (x - 75) * (x - 75));

        Form Form = new Form { Text = "DataView example", ClientSize = new Size(980, 560) };
        Panel ImagePanel = new Panel { Bounds = new Rectangle(0, 0, 560, 400) };
        Panel ScalePanel = new Panel { Bounds = new Rectangle(560, 0, 100, 400) };
        Panel BitmapPanel = new Panel { Bounds = new Rectangle(660, 0, 320, 220) };
        Panel DiagramPanel = new Panel { Bounds = new Rectangle(0, 400, 980, 160) };
        Form.Controls.AddRange(new Control[] { ImagePanel, ScalePanel, BitmapPanel, DiagramPanel });
        Form.Show();

        // height image with axes in mm and the colour bar of its shown min/max
        CGDIPalette Palette = new CGDIPaletteRainbow256();
        CDataViewHeightImage Image = new CDataViewHeightImage(ImagePanel);
        DataViewParameter Par = Image.Parameter;
        Par.m_dMaxScaleX = W * 0.1;
        Par.m_dMaxScaleY = H * 0.1;
        Par.m_stScaleCaptX = "X";
        Par.m_stScaleCaptY = "Y";
        Par.m_stUnitX = Par.m_stUnitY = "mm";
        Image.Parameter = Par;
        Image.Palette = Palette;
        Image.nNumSpecialColors = 3;            // range, selected range, overlay line
        Image.SetSpecialColor(0, Color.White);
        Image.SetSpecialColor(1, Color.Magenta);
        Image.SetSpecialColor(2, Color.Black);
        Image.AssociatedScale = new CDataViewScale(ScalePanel, 0.001, "Z [mm]", Image.Palette, true);
        Image.bShowMinMax = true;
        Image.ResetZoom();
        Image.SetData(W, H, Heights);
        Image.AddLine(new DataViewHeightImageLineItem { m_nStartX = 0, m_nStartY = 50, m_nEnd = W, m_nWidthOrg = 1, m_nColorIndex = 2 });
        Image.AddRange(DataViewRangeType.Rectangle);
        Image.Ranges.SetRange(0.1f, 0.1f, 0.4f, 0.5f);
        Image.bDrawROIs = true;
        Image.AddROI(ViewROIType.Circle);
        Image.CurrentROI.SetParameter(ROIParameterType.X0, 10.0);
        Image.CurrentROI.SetParameter(ROIParameterType.Y0, 5.0);
        Image.CurrentROI.SetParameter(ROIParameterType.Radius, 2.0);
        Image.MousePosMM += (Action, dX, dY, bValid) =>
        {
            int x = (int)(dX * 10), y = (int)(dY * 10);
            if (bValid && x >= 0 && x < W && y >= 0 && y < H)
                Console.WriteLine("x = {0:F2} mm, y = {1:F2} mm, z = {2:F3} mm", dX, dY, Height(x, y) * 0.001);
        };
        Image.OnZoom += bReset => Console.WriteLine(bReset ? "zoom reset" : "zoomed");

        // the same data as a plain bitmap
        CDataViewBitmap Bitmap = new CDataViewBitmap(BitmapPanel, DataViewBitmapPaletteType.Rainbow256);

        // profile of row 50 with markers, draw elements, shapes and text
        CGDIDC DC = new CGDIDC(DiagramPanel.Handle);
        CLineDiagramSeries Series = new CLineDiagramSeries(DC, Color.Blue, 2);
        for (int x = 0; x < W; x += 5)
            Series.AddItem(x * 0.1, Height(x, 50) * 0.001);
        Series.SetMarker(LineDiagramSeriesMarkerType.Diamond, Color.Red);
        RectangleF DataRect = new RectangleF(0, (float)Series.dMinValueY, W * 0.1f, (float)(Series.dMaxValueY - Series.dMinValueY));
        Rectangle ChartRect = new Rectangle(60, 20, 880, 120);
        Series.DataRect = DataRect;
        Series.ChartRect = ChartRect;
        CDrawElementLine ZeroLine = new CDrawElementLine(DC, 0, 0, W * 0.1, 0) { DataRect = DataRect, ChartRect = ChartRect };
        CDrawElementCircle Circle = new CDrawElementCircle(DC, 10.0, Height(100, 50) * 0.001, 0.5) { DataRect = DataRect, ChartRect = ChartRect };

        ImagePanel.Paint += (s, e) => Image.Draw();
        BitmapPanel.Paint += (s, e) => Bitmap.Draw(Heights, null, W, H);
        DiagramPanel.Paint += (s, e) =>
        {
            DC.FillRect(DiagramPanel.ClientRectangle, new CGDIBrush(GDIBrushStyle.Solid, Color.White));
            DC.Pen = new CGDIPen(GDIPenStyle.Solid, 1, Color.Gray);
            DC.Brush = new CGDIBrush(GDIBrushStyle.Null, Color.White);
            DC.Rectangle(ChartRect);
            DC.Brush = new CGDIBrush(GDIBrushStyle.Solid, Color.Yellow);
            DC.Ellipse(new Rectangle(10, 20, 30, 30));
            DC.Polygon(new[] { new Point(10, 100), new Point(40, 100), new Point(25, 70) });
            DC.Reset();
            DC.TextOut("Profile at y = 5 mm", 60, 2);
            ZeroLine.Draw();
            Circle.Draw();
            Series.Draw();
        };
        Application.Run(Form);
    }
}
