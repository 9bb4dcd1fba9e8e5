/*
 * Draws printer pages onto in-memory bitmaps and measures where ink lands, to test the graphic
 * elements, string alignment, the page frame, printing of several pages, and unit conversion.
 * NewSheet makes a white bitmap whose resolution matches its pixels per mm, and DrawPage hands it
 * to the static CPrintPage.Graph and DrawingRect before calling Draw. Ink, InkAt and At then read
 * the result back in millimetres. CPrintPage keeps its drawing rectangle, graphics and frame
 * switch in static fields, so each test sets bDrawFrame itself. BitmapPrintController stands in
 * for the print path, so CPrintDoc.Print runs without a printer; only the last test needs a real
 * one.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using EVDARIA.Printer;
using Xunit;

namespace MikroCAD.Tests.Printer
{
    // Pages are drawn onto bitmaps (5 pixels per mm unless a test says otherwise) in millimetres, as
    // CPrintDoc prints them. Positions checked on the bitmaps are given in mm.
    public class PrinterTests
    {
        static Bitmap NewSheet(float fWidth, float fHeight, out Graphics Graph, float fPx = 5, GraphicsUnit Unit = GraphicsUnit.Millimeter)
        {
            // Size in mm times pixels per mm, so 100 mm at 5 px/mm gives 500 pixels.
            Bitmap Bmp = new Bitmap((int)(fWidth * fPx), (int)(fHeight * fPx));
            // 5 px/mm is 127 dpi; with this resolution a millimetre page unit maps to exactly fPx
            // pixels.
            Bmp.SetResolution(fPx * 25.4f, fPx * 25.4f);
            Graph = Graphics.FromImage(Bmp);
            Graph.Clear(Color.White);
            Graph.PageUnit = Unit;
            return Bmp;
        }

        // The drawing rectangle is the sheet below fTop.
        static Bitmap DrawPage(CPrintPage Page, float fWidth, float fHeight, float fPx = 5, GraphicsUnit Unit = GraphicsUnit.Millimeter, float fTop = 0)
        {
            Bitmap Bmp = NewSheet(fWidth, fHeight, out Graphics Graph, fPx, Unit);
            // DrawingRect and Graph are static and must be set before Draw; Graph is cleared
            // before the Graphics is disposed so it is not left pointing at a disposed object.
            CPrintPage.DrawingRect = new RectangleF(0, fTop, fWidth, fHeight - fTop);
            CPrintPage.Graph = Graph;
            Page.Draw();
            CPrintPage.Graph = null;
            Graph.Dispose();
            return Bmp;
        }

        /// <summary>
        /// Pure white sums to 765. The cut-off at 600 counts full colours such as red, blue or lime
        /// (sum 255) as ink, but not near-white edge pixels.
        /// </summary>
        static bool IsInk(Color c) { return c.R + c.G + c.B < 600; }

        // Bounds (mm) of the non-white pixels inside an area given in mm; empty if there are none.
        static RectangleF Ink(Bitmap Bmp, float fX1, float fY1, float fX2, float fY2)
        {
            // Pixels per mm come from the resolution NewSheet set, which is the same on both axes.
            float Px = Bmp.HorizontalResolution / 25.4f;
            int nL = int.MaxValue, nT = int.MaxValue, nR = -1, nB = -1;
            // The loops include fY2 and fX2, so the scanned area is closed at both ends.
            for (int y = (int)(fY1 * Px); y <= (int)(fY2 * Px); y++)
                for (int x = (int)(fX1 * Px); x <= (int)(fX2 * Px); x++)
                    if (IsInk(Bmp.GetPixel(x, y)))
                    {
                        nL = System.Math.Min(nL, x); nR = System.Math.Max(nR, x);
                        nT = System.Math.Min(nT, y); nB = System.Math.Max(nB, y);
                    }
            // The right and bottom edges add one pixel, so a single ink pixel at x 50 with 5 px/mm
            // spans 10 to 10.2 mm.
            return nR < 0 ? RectangleF.Empty : RectangleF.FromLTRB(nL / Px, nT / Px, (nR + 1) / Px, (nB + 1) / Px);
        }

        /// <summary>
        /// Looks 0.6 mm each way, a 1.2 mm square, so a thin line slightly off its nominal position
        /// still counts.
        /// </summary>
        static bool InkAt(Bitmap Bmp, float fX, float fY) { return !Ink(Bmp, fX - 0.6f, fY - 0.6f, fX + 0.6f, fY + 0.6f).IsEmpty; }

        /// <summary>
        /// Uses the horizontal resolution for both axes, which NewSheet sets equal.
        /// </summary>
        static Color At(Bitmap Bmp, float fX, float fY) { return Bmp.GetPixel((int)(fX * Bmp.HorizontalResolution / 25.4f), (int)(fY * Bmp.HorizontalResolution / 25.4f)); }

        static string WriteBitmap(string stName, Color Fill, float fDpi)
        {
            string stFile = Path.Combine(Path.GetTempPath(), stName);
            // A 40 x 20 pixel image of one colour, saved as BMP at the given dpi, used for the
            // image element and the frame logo.
            using (Bitmap Bmp = new Bitmap(40, 20))
            {
                Bmp.SetResolution(fDpi, fDpi);
                using (Graphics g = Graphics.FromImage(Bmp)) g.Clear(Fill);
                Bmp.Save(stFile, System.Drawing.Imaging.ImageFormat.Bmp);
            }
            return stFile;
        }

        [Fact]
        public void EveryElementKindIsDrawnWhereItsParameterPutsIt()
        {
            CPrintPage Page = new CPrintPage(1);
            // The frame is off, so only the elements below put ink on the sheet.
            CPrintPage.bDrawFrame = false;
            CPrinterDrawObject Obj = Page.DrawObjectList[0];
            // Parameters are corner coordinates in mm, then the colour and, for outlined shapes,
            // the pen width.
            Assert.True(Obj.AddElement(PrinterGraphicElementID.Line, new CPrinterGraphicElementLineParameter(10, 10, 40, 10, Color.Red, 4)));
            Obj.AddElement(PrinterGraphicElementID.Rectangle, new CPrinterGraphicElementRectangleParameter(10, 20, 40, 40, Color.Black, 4));
            Obj.AddElement(PrinterGraphicElementID.Ellipse, new CPrinterGraphicElementEllipseParameter(50, 20, 90, 40, Color.Black, 4));
            Obj.AddElement(PrinterGraphicElementID.Polygon, new CPrinterGraphicElementPolygonParameter(new[] { new PointF(10, 50), new PointF(40, 50), new PointF(25, 70) }, Color.Black, 4));
            Obj.AddElement(PrinterGraphicElementID.FillRectangle, new CPrinterGraphicElementFillRectangleParameter(50, 50, 60, 60, Color.Blue));
            Obj.AddElement(PrinterGraphicElementID.FillEllipse, new CPrinterGraphicElementFillEllipseParameter(65, 50, 85, 60, Color.Lime));
            Obj.AddElement(PrinterGraphicElementID.FillPolygon, new CPrinterGraphicElementFillPolygonParameter(new[] { new PointF(10, 75), new PointF(30, 75), new PointF(20, 95) }, Color.Blue));
            // A nested draw object, with an image from a file of 96 dpi (Mono writes every bitmap file at
            // 96 dpi): its 40 x 20 pixels are 10.58 x 5.29 mm.
            CPrinterDrawObject Child = Obj.DrawObjectList[Obj.AddDrawObject()];
            Child.AddElement(PrinterGraphicElementID.Image, new CPrinterGraphicElementImageParameter(50, 70, WriteBitmap("printer_image.bmp", Color.Red, 96)));
            // A parameter of another kind than the ID is refused.
            Assert.False(Obj.AddElement(PrinterGraphicElementID.Line, new CPrinterGraphicElementRectangleParameter(0, 0, 99, 99)));

            // 100 x 100 mm at 5 px/mm.
            Bitmap Bmp = DrawPage(Page, 100, 100);

            // The middle of the red line, which is 4 wide, at y 10.
            Assert.Equal(Color.Red.ToArgb(), At(Bmp, 25, 10).ToArgb());
            // The outlined rectangle has ink on all four sides and none in its middle.
            Assert.True(InkAt(Bmp, 10, 30) && InkAt(Bmp, 40, 30) && InkAt(Bmp, 25, 20) && InkAt(Bmp, 25, 40));
            Assert.False(InkAt(Bmp, 25, 30));
            // The ellipse touches its box at the side midpoints; its centre and the box corner
            // near (51,21), outside the curve, stay white.
            Assert.True(InkAt(Bmp, 50, 30) && InkAt(Bmp, 90, 30) && InkAt(Bmp, 70, 20));
            Assert.False(InkAt(Bmp, 70, 30) || InkAt(Bmp, 51, 21));
            // The triangle has ink on its top side and at its apex (25,70), while the inside point
            // (25,58) is empty.
            Assert.True(InkAt(Bmp, 25, 50) && InkAt(Bmp, 25, 70));
            Assert.False(InkAt(Bmp, 25, 58));
            Assert.Equal(Color.Blue.ToArgb(), At(Bmp, 55, 55).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), At(Bmp, 75, 55).ToArgb());
            // (66,51) lies inside the filled ellipse's box but outside its curve.
            Assert.False(InkAt(Bmp, 66, 51));
            Assert.Equal(Color.Blue.ToArgb(), At(Bmp, 20, 80).ToArgb());
            // The image covers 50..60.58 by 70..75.29 mm, so (62,73) lies right of it and (55,77)
            // below it.
            Assert.Equal(Color.Red.ToArgb(), At(Bmp, 58, 74).ToArgb());
            Assert.False(InkAt(Bmp, 62, 73) || InkAt(Bmp, 55, 77));
        }

        [Fact]
        public void StringsAreAlignedLeftRightAndCentred()
        {
            // Text is placed and measured in the page unit; pixels here (5 per mm), as Mono's
            // libgdiplus draws text in pixels whatever the page unit.
            CPrintPage Page = new CPrintPage(1);
            CPrintPage.bDrawFrame = false;
            CPrinterDrawObject Obj = Page.DrawObjectList[0];
            // In pixels: (50,50) is (10,10) mm, right-aligned text ends at x 450 = 90 mm, and
            // centred text sits between 50 and 450, whose midpoint is 250 px = 50 mm.
            Obj.AddElement(PrinterGraphicElementID.String, new CPrinterGraphicElementStringParameter("Left", 50, 50, PrinterStringAlign.Left));
            Obj.AddElement(PrinterGraphicElementID.String, new CPrinterGraphicElementStringParameter("Right", 450, 100, PrinterStringAlign.Right));
            Obj.AddElement(PrinterGraphicElementID.String, new CPrinterGraphicElementStringParameter("Centre", 50, 450, 150));
            // Center needs two edges: with one X it falls back to Left.
            Obj.AddElement(PrinterGraphicElementID.String, new CPrinterGraphicElementStringParameter("One X", 50, 200, PrinterStringAlign.Center));
            // Right-aligned text that would start left of 0 is not drawn.
            Obj.AddElement(PrinterGraphicElementID.String, new CPrinterGraphicElementStringParameter("Too wide", 10, 250, PrinterStringAlign.Right));

            // 500 x 300 pixels; text rows at y 50, 100, 150, 200 and 250 px fall into the mm bands
            // 10..18, 20..28, 30..38, 40..48 and 50..58 that are read below.
            Bitmap Bmp = DrawPage(Page, 100, 60, 5, GraphicsUnit.Pixel);

            RectangleF Left = Ink(Bmp, 0, 10, 99, 18), Right = Ink(Bmp, 0, 20, 99, 28), Centre = Ink(Bmp, 0, 30, 99, 38), OneX = Ink(Bmp, 0, 40, 99, 48);
            Assert.InRange(Left.Left, 10f, 12f);
            Assert.InRange(Right.Right, 88f, 91f);
            Assert.InRange((Centre.Left + Centre.Right) / 2, 49f, 51f);
            Assert.InRange(OneX.Left, 10f, 12f);
            // "Too wide" would have to start at 10 px minus its width, which is below 0, so its
            // band stays empty.
            Assert.True(Ink(Bmp, 0, 50, 99, 58).IsEmpty);
        }

        [Fact]
        public void FrameDrawsBorderHeaderLinePageNumberTextAndLogo()
        {
            CPrintPage Page = new CPrintPage(7);
            CPrintPage.bDrawFrame = true;
            Page.FrameSettings = new CPrinterPageFrameSettings(true, true, WriteBitmap("printer_logo.bmp", Color.Red, 96));
            // The CR LF splits the heading into two lines, which the height check below relies on.
            Page.stFrameHeadLine = "Report\r\nSecond line";

            // One pixel per mm: Mono's libgdiplus draws text in pixels whatever the page unit.
            Bitmap Bmp = DrawPage(Page, 210, 297, 1);

            // A4: frame from 10% / 5% of the page, 85% x 90% of it; header line 20 mm below its top.
            float fL = 21, fT = 14.85f, fR = 199.5f, fB = 282.15f, fHead = fT + 20;
            // Ink on the left and right borders at half height, on the top and bottom borders, and
            // on the header line.
            Assert.True(InkAt(Bmp, fL, 150) && InkAt(Bmp, fR, 150) && InkAt(Bmp, 100, fT) && InkAt(Bmp, 100, fB) && InkAt(Bmp, 100, fHead));
            // Dividers at 10% and 80% of the frame width, 21 + 178.5 * 0.1 = 38.85 mm and 21 +
            // 178.5 * 0.8 = 163.8 mm, give a number cell, a heading cell and a logo cell.
            float fNoRight = fL + (fR - fL) * 0.1f, fLogoLeft = fL + (fR - fL) * 0.8f;
            Assert.True(InkAt(Bmp, fNoRight, 25) && InkAt(Bmp, fLogoLeft, 25));
            // The page number cell, bounded by the frame, its divider and the header line, holds
            // ink.
            Assert.False(Ink(Bmp, fL + 1, fT + 1, fNoRight - 1, fHead - 1).IsEmpty);
            RectangleF Text = Ink(Bmp, fNoRight + 1, fT + 1, fLogoLeft - 1, fHead - 1);
            // The heading is centred in its cell: the midpoint (38.85 + 163.8) / 2 = 101.3 mm,
            // within 3 mm.
            Assert.InRange((Text.Left + Text.Right) / 2, (fNoRight + fLogoLeft) / 2 - 3, (fNoRight + fLogoLeft) / 2 + 3);
            // Taller than 8 mm, so both lines are drawn.
            Assert.True(Text.Height > 8);
            // The red logo fills the middle of the right cell.
            Assert.Equal(Color.Red.ToArgb(), At(Bmp, (fLogoLeft + fR) / 2, (fT + fHead) / 2).ToArgb());
            // The client area starts at the header line and keeps the frame width; its height is
            // 267.3 - 20 = 247.3 mm.
            Assert.Equal(new RectangleF(fL, fHead, fR - fL, fB - fT - 20), Page.ClientRect);

            // A drawing rectangle 40 mm below the sheet's top, as with a printer's margin: the header
            // line and the dividers end where the client area starts.
            Bmp = DrawPage(Page, 210, 297, 1, GraphicsUnit.Millimeter, 40);
            // ClientRect is read after this draw, because the frame follows the new drawing
            // rectangle.
            RectangleF Client = Page.ClientRect;
            Assert.True(InkAt(Bmp, 100, Client.Top) && InkAt(Bmp, fNoRight, Client.Top - 2));
            // 40 mm below the client top nothing is drawn, and the divider stops before reaching 2
            // mm into the client area.
            Assert.False(InkAt(Bmp, 100, Client.Top + 40) || InkAt(Bmp, fNoRight, Client.Top + 2));

            CPrintPage.bDrawFrame = false;
            // With the frame off nothing is drawn, and the client area is the whole drawing
            // rectangle.
            Assert.True(Ink(DrawPage(Page, 210, 297, 1), 0, 0, 209, 296).IsEmpty);
            Assert.Equal(new RectangleF(0, 0, 210, 297), Page.ClientRect);
        }

        // Plays the printer: raises the document's PrintPage event page by page onto A4 bitmaps,
        // as PrintDocument.Print does, then cancels the print job.
        class BitmapPrintController : PrintController
        {
            /// <summary>
            /// One bitmap per page handed out, in print order.
            /// </summary>
            public List<Bitmap> Pages = new List<Bitmap>();

            public override void OnStartPrint(PrintDocument Document, PrintEventArgs e)
            {
                // OnPrintPage is protected on PrintDocument, so it is reached by reflection; it
                // raises the PrintPage event through which the document draws its pages.
                MethodInfo OnPrintPage = typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance);
                PrintPageEventArgs Args;
                do
                {
                    Pages.Add(NewSheet(210, 297, out Graphics Graph));
                    // Only the Graphics is real; margin and page bounds are empty and no page
                    // settings are passed.
                    Args = new PrintPageEventArgs(Graph, Rectangle.Empty, Rectangle.Empty, null);
                    OnPrintPage.Invoke(Document, new object[] { Args });
                    Graph.Dispose();
                } while (Args.HasMorePages && Pages.Count < 10);
                // Cancelling the start event stops Print before its own page loop, so the sheets
                // above are the only output.
                e.Cancel = true;
            }
        }

        static List<Bitmap> Print(CPrintDoc Doc)
        {
            // CPrintDoc keeps its PrintDocument in the private field m_PrDoc; swapping in this
            // controller sends the pages to bitmaps.
            BitmapPrintController Printer = new BitmapPrintController();
            ((PrintDocument)typeof(CPrintDoc).GetField("m_PrDoc", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Doc)).PrintController = Printer;
            // A4 in mm, the size of the bitmaps.
            CPrintPage.DrawingRect = new RectangleF(0, 0, 210, 297);
            Doc.Print();
            return Printer.Pages;
        }

        [Fact]
        public void DocumentPrintsEachOfItsPagesInTurn()
        {
            // Pages exist whether or not a printer is installed.
            CPrintDoc Doc = new CPrintDoc();
            // The frame is on, so every page should show its left border at x 21 mm.
            Doc.bDrawFrame = true;
            CPrintPage First = Doc.CurrentPrintPage;
            First.DrawObjectList[0].AddElement(PrinterGraphicElementID.FillRectangle, new CPrinterGraphicElementFillRectangleParameter(30, 60, 60, 90, Color.Blue));
            Doc.NewPage();
            // NewPage makes a new current page.
            Assert.NotSame(First, Doc.CurrentPrintPage);
            Doc.CurrentPrintPage.DrawObjectList[0].AddElement(PrinterGraphicElementID.FillEllipse, new CPrinterGraphicElementFillEllipseParameter(120, 60, 150, 90, Color.Blue));

            List<Bitmap> Pages = Print(Doc);

            Assert.Equal(2, Pages.Count);
            // Each page shows only its own shape, centred at (45,75) or (135,75), and each has a
            // frame.
            Assert.True(InkAt(Pages[0], 45, 75) && !InkAt(Pages[0], 135, 75) && InkAt(Pages[0], 21, 150));
            Assert.True(InkAt(Pages[1], 135, 75) && !InkAt(Pages[1], 45, 75) && InkAt(Pages[1], 21, 150));

            // Clear leaves one empty page.
            Doc.Clear();
            Pages = Print(Doc);
            Assert.Single(Pages);
            Assert.False(InkAt(Pages[0], 45, 75));

            // Frames switched off stay off on the pages made afterwards.
            Doc.bDrawFrame = false;
            Doc.NewPage();
            Pages = Print(Doc);
            Assert.Equal(2, Pages.Count);
            // Neither the page left by Clear nor the new one has a frame, so the switch also
            // reaches the page made before it.
            Assert.False(InkAt(Pages[0], 21, 150) || InkAt(Pages[1], 21, 150));
        }

        [Fact]
        public void PixelsAndMillimetresConvertAtTheTargetResolution()
        {
            CPrinterDrawObject Obj = new CPrinterDrawObject();
            using (Bitmap Bmp = new Bitmap(1, 1))
            {
                // 254 dpi horizontally is 10 px/mm and 127 dpi vertically is 5 px/mm; true picks
                // the horizontal axis.
                Bmp.SetResolution(254, 127);
                using (Graphics Graph = Graphics.FromImage(Bmp))
                {
                    // 1000 px / 10 = 100 mm horizontally; 1000 px / 5 = 200 mm vertically.
                    Assert.Equal(100, Obj.PixelToMillimeter(Graph, 1000, true), 6);
                    Assert.Equal(200, Obj.PixelToMillimeter(Graph, 1000, false), 6);
                    // Back again: 100 mm is 1000 px horizontally and 500 px vertically.
                    Assert.Equal(1000, Obj.MillimeterToPixel(Graph, 100, true));
                    Assert.Equal(500, Obj.MillimeterToPixel(Graph, 100, false));
                }
            }
        }

        class PrinterFactAttribute : FactAttribute
        {
            public PrinterFactAttribute()
            {
                // Without an installed printer the test is reported as skipped rather than failed.
                if (PrinterSettings.InstalledPrinters.Count == 0)
                {
                    Skip = "needs an installed printer (README: cups-pdf)";
                }
            }
        }

        [PrinterFact]
        public void PageSizeIsThePrintersPaperInMillimetres()
        {
            CPrintDoc Doc = new CPrintDoc();
            PageSettings Paper = Doc.PrinterSettings.DefaultPageSettings;
            // Paper sizes are in hundredths of an inch (A4: 827 x 1169, 210.06 x 296.93 mm); landscape swaps them.
            SizeF Size = new SizeF(Paper.PaperSize.Width * 25.4f / 100, Paper.PaperSize.Height * 25.4f / 100);
            if (Paper.Landscape)
            {
                Size = new SizeF(Size.Height, Size.Width);
            }
            // Constructing the document has already set the shared drawing rectangle to the paper
            // size, to two decimals.
            Assert.Equal(Size.Width, CPrinterDrawObject.DrawingRect.Width, 2);
            Assert.Equal(Size.Height, CPrinterDrawObject.DrawingRect.Height, 2);

            // The rectangle is cleared through CPrintPage and read through CPrinterDrawObject, so
            // both reach the same rectangle, and reassigning PrinterSettings must be what restores
            // it.
            CPrintPage.DrawingRect = RectangleF.Empty;
            Doc.PrinterSettings = Doc.PrinterSettings;
            Assert.Equal(Size.Width, CPrinterDrawObject.DrawingRect.Width, 2);
            Assert.Equal(Size.Height, CPrinterDrawObject.DrawingRect.Height, 2);
        }
    }
}
