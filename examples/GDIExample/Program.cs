// One window whose paint handler takes the window's device context through CGDIDC and draws with
// its own pens, brushes, a font and a palette: a line and a polyline, arcs and closed shapes, a
// flood fill, a frame and an inverted rectangle, text, an ellipse cut by a clip rectangle, and a
// memory bitmap put on the window with BitBlt, StretchBlt and SetDIBitsToDevice. The window closes
// itself after two seconds.
using System;
using System.Drawing;
using System.Windows.Forms;
using EVDARIA.GDI;

class Program
{
    const int W = 64, H = 32;           // the memory bitmap, 8 bit with a palette

    [STAThread]
    static void Main()
    {
        byte[] byData = new byte[W * H];
        for (int y = 0; y < H; y++)
            for (int x = 0; x < W; x++)
                byData[y * W + x] = (byte)(x * 4 ^ y * 8);
        CGDIPalette Palette = new CGDIPaletteFuchsia256();
        CGDIBitmap Bitmap = new CGDIBitmap(W, H, GDIPixelFormt.RGB8) { GDIPalette = Palette };
        GDIFontParameter FontPar = new GDIFontParameter();
        FontPar.Init();
        FontPar.m_stFontName = "Times New Roman";
        FontPar.m_Weight = GDIFontWeight.ExtraBold;
        FontPar.m_Style = GDIFontStyle.Italic;
        FontPar.m_FontColor = Color.DarkBlue;

        Form Form = new Form { Text = "GDI example", ClientSize = new Size(640, 260) };
        Form.Paint += (s, e) =>
        {
            CGDIDC DC = new CGDIDC(Form.Handle);
            DC.FillRect(Form.ClientRectangle, new CGDIBrush(GDIBrushStyle.Solid, Color.White));

            // a thick line and a dashed polyline
            DC.Pen = new CGDIPen(GDIPenStyle.Solid, 3, Color.Blue);
            DC.MoveTo(10, 10);
            DC.LineTo(300, 10);
            DC.Pen = new CGDIPen(GDIPenStyle.Dash, 1, Color.Red);
            DC.Polyline(new[] { new Point(10, 30), new Point(60, 60), new Point(110, 30), new Point(160, 60) });

            // arcs drawn clockwise, closed shapes, a flood fill of the rounded rectangle, a frame
            DC.Pen = new CGDIPen(GDIPenStyle.Solid, 2, Color.Black);
            DC.Brush = new CGDIBrush(GDIBrushStyle.Solid, Color.Yellow);
            DC.SetArcDirection(GDIArcDirection.Clockwise);
            DC.Arc(new Rectangle(10, 80, 80, 80), new Point(90, 120), new Point(10, 120));
            DC.AngleArc(150, 120, 40, 0, 135);
            DC.Chord(new Rectangle(210, 80, 80, 80), new Point(290, 100), new Point(210, 100));
            DC.Pie(new Rectangle(310, 80, 80, 80), new Point(390, 120), new Point(350, 80));
            DC.RoundRect(new Rectangle(410, 80, 100, 80), new Size(20, 20));
            DC.Brush = new CGDIBrush(GDIBrushStyle.Solid, 0, 160, 0);
            DC.FloodFill(new Point(460, 120), new CGDIColor(Color.Black), GDIFloodFillType.Border);
            DC.FrameRect(new Rectangle(530, 80, 100, 80), new CGDIBrush(GDIBrushStyle.Solid, Color.Magenta));
            DC.InvertRect(new Rectangle(540, 90, 80, 60));

            // text in the font, 14 point on this device, and an ellipse cut by a clip rectangle
            FontPar.SetDeviceDependedHeight(14, DC.GetDeviceCaps(GDIDeviceCaps.LogPixelsY));
            DC.Font = new CGDIFont(FontPar);
            DC.TextOut("GDI example", 330, 30);
            DC.SetClipRect(new Rectangle(10, 180, 150, 40));
            DC.Ellipse(new Rectangle(10, 170, 150, 80));
            DC.RemoveClipRect();

            // the memory bitmap 1:1, stretched, and its data as a DIB
            Bitmap.SetData(byData);
            DC.BitBlt(Bitmap, 200, 180, W, H, 0, 0, GDIRop.SrcCopy);
            Bitmap.SetData(byData);     // BitBlt releases the bitmap's DC, and with it the content
            DC.StretchMode = GDIStretchMode.Halftone;
            DC.StretchBlt(Bitmap, 280, 180, 2 * W, 2 * H, GDIRop.SrcCopy);
            DC.SetDIBitsToDevice(430, 180, W, H, byData, new CGDIBitmapInfo256(W, H, Palette));
            DC.Reset();
        };
        Timer Timer = new Timer { Interval = 2000, Enabled = true };
        Timer.Tick += (s, e) => Form.Close();
        Application.Run(Form);
    }
}
