// Prints a document of two pages, each with the page frame and header, holding one element of
// each kind, to the default printer.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using EVDARIA.Printer;

class Program
{
    static int Main()
    {
        CPrintDoc Doc = new CPrintDoc();
        PrinterSettings Settings = Doc.PrinterSettings;
        // Without a valid default printer the program returns 1 before it writes any file or
        // builds any page.
        if (Settings == null || !Settings.IsValid)
        {
            Console.Error.WriteLine("No printer is installed: see README (a PDF printer with cups-pdf).");
            return 1;
        }

        // The image element and the header logo are read from a file: write it first.
        string stImage = Path.Combine(Path.GetTempPath(), "PrinterExample.bmp");
        // The 24 x 16 bitmap is saved as a BMP in the temp folder. The frame's header logo and the
        // image element on page 2 both read it from this path, so the file has to be written
        // before Print runs.
        using (Bitmap Img = new Bitmap(24, 16))
        {
            using (Graphics Graph = Graphics.FromImage(Img))
            {
                Graph.Clear(Color.LightSkyBlue);
                Graph.FillEllipse(Brushes.Orange, 4, 2, 16, 12);
            }
            Img.Save(stImage, ImageFormat.Bmp);
        }
        // This one frame settings object is given to both pages.
        CPrinterPageFrameSettings Frame = new CPrinterPageFrameSettings(true, true, stImage);

        // Page 1: strings in each alignment, a line, a rectangle, an ellipse and a polygon.
        CPrintPage Page = Doc.CurrentPrintPage;
        Page.FrameSettings = Frame;
        Page.stFrameHeadLine = "Printer example\r\nstrings and outlines";
        // R is read once, from page 1 after its frame is set. Page 2's elements are also placed
        // relative to this same rectangle.
        RectangleF R = Page.ClientRect;
        // Each element is added to the page's first draw object.
        CPrinterDrawObject Obj = Page.DrawObjectList[0];
        Font TextFont = new Font("Arial", 14);
        Obj.AddElement(PrinterGraphicElementID.String, new CPrinterGraphicElementStringParameter("Left", R.Left + 10, R.Top + 10, PrinterStringAlign.Left, TextFont));
        Obj.AddElement(PrinterGraphicElementID.String, new CPrinterGraphicElementStringParameter("Right", R.Right - 10, R.Top + 20, PrinterStringAlign.Right, TextFont, Color.Blue));
        // This overload takes a left and a right x, here the full client width, instead of one
        // anchor x and an alignment.
        Obj.AddElement(PrinterGraphicElementID.String, new CPrinterGraphicElementStringParameter("Center", R.Left, R.Right, R.Top + 30, TextFont, Color.Red));
        Obj.AddElement(PrinterGraphicElementID.Line, new CPrinterGraphicElementLineParameter(R.Left + 10, R.Top + 50, R.Right - 10, R.Top + 50, Color.Black, 4));
        // The shape is given by two corners. Here that is (10, 60) to (70, 100) from the client
        // origin, so it is 60 wide and 40 high; the ellipse beside it uses the same form.
        Obj.AddElement(PrinterGraphicElementID.Rectangle, new CPrinterGraphicElementRectangleParameter(R.Left + 10, R.Top + 60, R.Left + 70, R.Top + 100, Color.Blue, 4));
        Obj.AddElement(PrinterGraphicElementID.Ellipse, new CPrinterGraphicElementEllipseParameter(R.Left + 90, R.Top + 60, R.Left + 150, R.Top + 100, Color.Red, 4));
        // The triangle's base runs from x 10 to x 70 at R.Top + 160, and its apex is at (40, 120).
        Obj.AddElement(PrinterGraphicElementID.Polygon, new CPrinterGraphicElementPolygonParameter(new[] { new PointF(R.Left + 10, R.Top + 160), new PointF(R.Left + 40, R.Top + 120), new PointF(R.Left + 70, R.Top + 160) }, Color.Green, 4));

        // Page 2: the filled shapes and the image.
        Doc.NewPage();
        // NewPage changes the current page, so Page and Obj must be fetched again. Otherwise the
        // following elements would land on page 1.
        Page = Doc.CurrentPrintPage;
        Page.FrameSettings = Frame;
        Page.stFrameHeadLine = "Printer example\r\nfilled shapes and an image";
        Obj = Page.DrawObjectList[0];
        Obj.AddElement(PrinterGraphicElementID.FillRectangle, new CPrinterGraphicElementFillRectangleParameter(R.Left + 10, R.Top + 10, R.Left + 70, R.Top + 50, Color.Blue));
        Obj.AddElement(PrinterGraphicElementID.FillEllipse, new CPrinterGraphicElementFillEllipseParameter(R.Left + 90, R.Top + 10, R.Left + 150, R.Top + 50, Color.Red));
        Obj.AddElement(PrinterGraphicElementID.FillPolygon, new CPrinterGraphicElementFillPolygonParameter(new[] { new PointF(R.Left + 10, R.Top + 110), new PointF(R.Left + 40, R.Top + 70), new PointF(R.Left + 70, R.Top + 110) }, Color.Green));
        Obj.AddElement(PrinterGraphicElementID.Image, new CPrinterGraphicElementImageParameter(R.Left + 90, R.Top + 70, stImage));

        // Print reports failure by returning false, and the program then exits with 1.
        if (!Doc.Print())
        {
            Console.Error.WriteLine("Printing to " + Settings.PrinterName + " failed.");
            return 1;
        }
        Console.WriteLine("Printed 2 pages to " + Settings.PrinterName + ".");
        return 0;
    }
}
