/*
 * Tests the DataView controls by driving them on real panels and reading through StandInDump what
 * reaches the win32 layer: the 8-bit bitmaps given to StretchDIBits and the logged drawing calls.
 * NewView builds a 500 x 250 height image with no scales, a grey palette and the z range 0 to 255,
 * so pixel positions and palette indexes can be worked out by hand. The tests cover turning
 * heights into palette indexes, bitmap headers, lines, zoom and mouse readouts, ranges, ROIs, the
 * colour scale, the bitmap view and the line diagram series. The shared collection name keeps
 * these tests from running in parallel with the GDI tests, since the dump relies on a process-wide
 * environment variable.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVDARIA.DataView;
using EVDARIA.GDI;
using MikroCAD.Tests.GDI;
using Xunit;

namespace MikroCAD.Tests.DataView
{
    [Collection("win32 stand-in")]
    public class DataViewTests
    {
        // A control that the test can hand mouse events, as the user would.
        class TestPanel : Panel
        {
            /// <summary>
            /// A press at the first point, a move to each point in turn and a release at the last
            /// one: a single point is a click, two points are a drag.
            /// </summary>
            public void Mouse(MouseButtons Button, params Point[] Points)
            {
                OnMouseDown(new MouseEventArgs(Button, 1, Points[0].X, Points[0].Y, 0));
                foreach (Point P in Points) OnMouseMove(new MouseEventArgs(Button, 0, P.X, P.Y, 0));
                OnMouseUp(new MouseEventArgs(Button, 1, Points[Points.Length - 1].X, Points[Points.Length - 1].Y, 0));
            }
        }

        // 500 x 250 control without scales: frame (55, 30, 390, 190), axes 0..100.
        static CDataViewHeightImage NewView(out TestPanel Panel, CGDIPalette Palette = null)
        {
            Panel = new TestPanel { Width = 500, Height = 250 };
            // Reading Handle creates the window before the view attaches to the panel.
            IntPtr h = Panel.Handle;
            CDataViewHeightImage View = new CDataViewHeightImage(Panel);
            DataViewParameter P = View.Parameter;
            P.m_bUseScaleX = P.m_bUseScaleY = false;
            P.m_bRealAspectXY = false;
            // The parameters are read, changed and assigned back through the property, turning off
            // both scales and the real aspect so the frame is the fixed 390 x 190 area.
            View.Parameter = P;
            View.Palette = Palette ?? new CGDIPaletteGray256();
            View.ResetZoom();
            // With z 0 to 255 and no special colours, each height maps straight to the palette
            // index of the same value.
            View.SetZScale(0, 255);
            return View;
        }

        /// <summary>
        /// Turns fractions of the frame into panel pixels, truncating: Frame(0.5, 0.5) is (55 +
        /// 195, 30 + 95) = (250, 125).
        /// </summary>
        static Point Frame(double dX, double dY) { return new Point(55 + (int)(dX * 390), 30 + (int)(dY * 190)); }

        // Row y (0 = bottom) of an 8-bit dump.
        static byte[] Row(StandInDump.Dib D, int y) { return D.Pixels.Skip(y * D.Width).Take(D.Width).ToArray(); }

        [Fact]
        public void HeightImageHandsScaledDataWithPaletteAndLineToStretchDIBits()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            // One special colour takes palette index 0 and moves every height colour up by one;
            // the line along data row 3 is drawn in it.
            View.nNumSpecialColors = 1;
            View.SetSpecialColor(0, Color.Red);
            View.AddLine(new DataViewHeightImageLineItem { m_nStartX = 0, m_nStartY = 3, m_nEnd = 8, m_nWidthOrg = 1, m_nColorIndex = 0 });
            short[] nData = new short[8 * 4];
            // Row 0 rises in steps of 40 from -20 to 260, so it reaches past both ends of the
            // range: -20 gives 1 + -20, clamped to 1, and 260 gives 261, clamped to 255; row 1 is
            // 100 throughout and gives 101.
            for (int i = 0; i < 8; i++) { nData[i] = (short)(40 * i - 20); nData[8 + i] = 100; }
            StandInDump Dump = new StandInDump(() => View.SetData(8, 4, nData));
            StandInDump.Dib D = Dump.Last;
            Assert.Equal(new[] { 8, 4 }, new[] { D.Width, D.Height });
            // 255 palette entries above the special colour for z 0 .. 255: index = 1 + z, clamped to 1 .. 255
            Assert.Equal(new byte[] { 1, 21, 61, 101, 141, 181, 221, 255 }, Row(D, 0));
            Assert.Equal(Enumerable.Repeat((byte)101, 8), Row(D, 1));
            // Row 3 is covered by the line and therefore takes the special colour at index 0.
            Assert.Equal(Enumerable.Repeat((byte)0, 8), Row(D, 3));
            Assert.Equal(0xff0000, D.Palette[0]);
            Assert.Equal(0x646464, D.Palette[100]);
        }

        [Fact]
        public void HeightsOutsideAFlatZRangeTakeItsEnds()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            // With a flat range of 100 to 100, heights up to 100 give index 0 and higher ones 255,
            // so 50 and 100 give 0 while 200 and 30000 give 255.
            View.SetZScale(100, 100);
            StandInDump Dump = new StandInDump(() => View.SetData(4, 2, new short[] { 50, 100, 200, 30000, 100, 100, 100, 100 }));
            Assert.Equal(new byte[] { 0, 0, 255, 255 }, Row(Dump.Last, 0));
        }

        [Fact]
        public void NewDataSizeGetsANewBitmapHeader()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            StandInDump Dump = new StandInDump(() =>
            {
                // Sizes alternate for short and for byte data, and each dumped bitmap must carry
                // the size of its own call, so a header left over from the previous size would
                // show up as a wrong entry.
                View.SetData(8, 4, new short[8 * 4]);
                View.SetData(12, 6, new short[12 * 6]);
                View.SetData(8, 4, new byte[8 * 4]);
                View.SetData(12, 6, new byte[12 * 6]);
            });
            Assert.Equal(new[] { "8x4", "12x6", "8x4", "12x6" }, Dump.Bitmaps.Select(D => D.Width + "x" + D.Height));
        }

        [Fact]
        public void LinesGrowWhenTheDataIsTallerThanTheScreen()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            View.AddLine(new DataViewHeightImageLineItem { m_nWidthOrg = 1 });
            // The frame is 190 pixels high, fewer than the 200 data rows, and the line of width 1
            // is expected to come out 2 wide; the byte overload must give the same width.
            View.SetData(40, 200, new short[40 * 200]);
            Assert.Equal(2, View.LineList[0].m_nWidth);
            View.SetData(40, 200, new byte[40 * 200]);
            Assert.Equal(2, View.LineList[0].m_nWidth);
        }

        [Fact]
        public void AxisOfZeroSpanIsDrawnWithoutHanging()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            DataViewParameter P = View.Parameter;
            P.m_bUseScaleX = P.m_bUseScaleY = true;
            View.Parameter = P;
            View.SetData(8, 8, new short[64]);
            // A zoom rectangle of zero width and height leaves an axis with zero span; running it
            // in a task with a 10 second limit lets the test fail instead of blocking the run.
            Assert.True(System.Threading.Tasks.Task.Run(() => View.Zoom(new RectangleF(0.5f, 0.0f, 0.0f, 0.0f))).Wait(10000));
        }

        [Fact]
        public void RealAspectConvertsTheYUnitToTheXUnit()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            DataViewParameter P = View.Parameter;
            P.m_bRealAspectXY = true;
            P.m_stUnitX = "µm";
            P.m_dMaxScaleX = 1000;
            P.m_stUnitY = "mm";
            P.m_dMaxScaleY = 1;
            View.Parameter = P;
            // 1000 µm by 1 mm is square: the 390 x 190 frame becomes 190 x 190, centred
            StandInDump Dump = new StandInDump(() => View.ResetZoom());
            Assert.Contains(Dump.Calls, c => c.StartsWith("Rectangle 155 30 345 220 "));
        }

        [Fact]
        public void MouseZoomShowsTheQuarterAndPositionsReadInIt()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            var Readout = new List<double[]>();
            View.MousePosMM += (Action, dX, dY, bValid) => { if (bValid) Readout.Add(new[] { dX, dY }); };
            short[] nData = Enumerable.Range(0, 64).Select(i => (short)i).ToArray();
            View.SetData(8, 8, nData);
            // A drag from the frame's top-left corner to its centre zooms into the top-left
            // quarter of the data.
            StandInDump Dump = new StandInDump(() => Panel.Mouse(MouseButtons.Left, Frame(0, 0), Frame(0.5, 0.5)));
            Readout.Clear();
            // A move with no button at the centre of the zoomed frame reads 25 and 75, the middle
            // of x 0 to 50 and of y 50 to 100, y counting up from the bottom.
            Panel.Mouse(MouseButtons.None, Frame(0.5, 0.5));
            // top left quarter: x 0..50, y 50..100; data rows 4..7, columns 0..3
            Assert.Equal(25.0, Readout[0][0], 1);
            Assert.Equal(75.0, Readout[0][1], 1);
            Assert.Equal(new[] { 4, 4 }, new[] { Dump.Last.Width, Dump.Last.Height });
            // The zoomed bitmap is 4 x 4, and its bottom row is data row 4, columns 0 to 3,
            // holding 4 * 8 + 0 to 3 = 32 to 35, which equal their indexes.
            Assert.Equal(new byte[] { 32, 33, 34, 35 }, Row(Dump.Last, 0));
            // The test expects a right click to bring back the whole view, so the centre then
            // reads 50, 50.
            Panel.Mouse(MouseButtons.Right, Frame(0.5, 0.5));
            Readout.Clear();
            Panel.Mouse(MouseButtons.None, Frame(0.5, 0.5));
            Assert.Equal(new[] { 50.0, 50.0 }, Readout[0].Select(d => Math.Round(d, 1)));
        }

        [Fact]
        public void DraggedRangeIsBurntIntoTheImage()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            View.SetData(8, 8, Enumerable.Repeat((short)200, 64).ToArray());
            View.MouseAction = DataViewMouseAction.RangeRectangle;
            // With RangeRectangle a drag adds a range instead of zooming; 0.26 and 0.76 of 8
            // columns are 2.08 and 6.08, so the outline spans columns 2 to 6 and rows 2 to 6 from
            // the top.
            StandInDump Dump = new StandInDump(() => Panel.Mouse(MouseButtons.Left, Frame(0.26, 0.26), Frame(0.76, 0.76)));
            Assert.Equal(1, View.Ranges.nNumRanges);
            // outline rows 2 and 6 from the top (rows 5 and 1 from the bottom), columns 2..6, in the selected colour 1
            Assert.Equal(new byte[] { 200, 200, 1, 1, 1, 1, 1, 200 }, Row(Dump.Last, 5));
            // Row 5 from the bottom is the top edge and filled from column 2 to 6, while row 3
            // lies inside the outline, so only columns 2 and 6 are set.
            Assert.Equal(new byte[] { 200, 200, 1, 200, 200, 200, 1, 200 }, Row(Dump.Last, 3));
        }

        [Fact]
        public void RangeOnByteDataIsGoneWhenTheRangesAreCleared()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            // All bytes are 200, so any pixel of value 1 can only come from the range outline.
            View.SetData(8, 8, Enumerable.Repeat((byte)200, 64).ToArray());
            View.AddRange(DataViewRangeType.Rectangle);
            View.Ranges.SetRange(0.25f, 0.25f, 0.75f, 0.75f);
            StandInDump Dump = new StandInDump(() =>
            {
                View.Draw();
                View.Ranges.Clear();
                // The second Draw after Clear gives 200 everywhere, which shows the outline was
                // not written into the view's byte data.
                View.Draw();
            });
            Assert.Contains((byte)1, Dump.Bitmaps[0].Pixels);
            Assert.Equal(Enumerable.Repeat((byte)200, 64), Dump.Last.Pixels);
        }

        [Fact]
        public void AddedROIIsDrawnAtItsPlaceInMillimetres()
        {
            CDataViewHeightImage View = NewView(out TestPanel Panel);
            View.bDrawROIs = true;
            Assert.True(View.AddROI(ViewROIType.Rectangle));
            // The rectangle ROI spans 25 to 75 on both 0 to 100 axes: x 55 + 0.25 * 390 = 152.5 to
            // 347.5 and y 30 + 0.25 * 190 = 77.5 to 172.5, truncated to 152, 347, 77 and 172.
            View.CurrentROI.SetParameter(ROIParameterType.X0, 25);
            View.CurrentROI.SetParameter(ROIParameterType.Y0, 25);
            View.CurrentROI.SetParameter(ROIParameterType.LengthX, 50);
            View.CurrentROI.SetParameter(ROIParameterType.LengthY, 50);
            Assert.True(View.AddROI(ViewROIType.Circle));
            // Radius 10 on the 0 to 100 axes is 39 pixels in x and 19 in y because the frame is
            // not square, so the circle at (250, 125) spans 211 to 289 and 106 to 144.
            View.CurrentROI.SetParameter(ROIParameterType.Radius, 10);
            View.CurrentROI.SetParameter(ROIParameterType.X0, 50);
            View.CurrentROI.SetParameter(ROIParameterType.Y0, 50);
            // The ROIs are drawn as part of SetData because bDrawROIs is set.
            StandInDump Dump = new StandInDump(() => View.SetData(8, 8, new short[64]));
            Assert.Contains("Rectangle 152 77 347 172 pen=#000000 width=2 brush=none", Dump.Calls);
            Assert.Contains("Ellipse 211 106 289 144 pen=#000000 width=2 brush=none", Dump.Calls);
        }

        [Fact]
        public void ScaleBarShowsThePaletteOverTheShownHeights()
        {
            CGDIPalette Palette = new CGDIPaletteRainbow256();
            CDataViewHeightImage View = NewView(out TestPanel Panel, Palette);
            Panel ScalePanel = new Panel { Width = 80, Height = 250 };
            IntPtr h = ScalePanel.Handle;
            CDataViewScale Scale = new CDataViewScale(ScalePanel, 0.01, "mm", Palette, true);
            View.AssociatedScale = Scale;
            View.bShowMinMax = true;
            // With bShowMinMax the scale follows the data's lowest value 100 and highest value
            // 300, multiplied by the 0.01 mm factor: 1.0 to 3.0.
            StandInDump Dump = new StandInDump(() => View.SetData(4, 2, new short[] { 100, 150, 200, 250, 300, 120, 130, 140 }));
            Assert.Equal(1.0, Scale.Parameter.m_dMinScaleY, 6);
            Assert.Equal(3.0, Scale.Parameter.m_dMaxScaleY, 6);
            StandInDump.Dib D = Dump.Last;
            // a vertical bar: index 0 in the bottom row up to 255 in the top row
            Assert.Equal(new[] { 4, 256 }, new[] { D.Width, D.Height });
            Assert.Equal(Enumerable.Range(0, 256).SelectMany(i => Enumerable.Repeat((byte)i, 4)), D.Pixels);
            // The dump stores colours as 0xRRGGBB, so the alpha of the Color is masked off before
            // comparing.
            Assert.Equal(Palette[200].ToArgb() & 0xffffff, D.Palette[200]);
        }

        [Fact]
        public void BitmapViewRowsStayAlignedForAnyWidth()
        {
            Panel Panel = new Panel { Width = 100, Height = 60 };
            IntPtr h = Panel.Handle;
            CDataViewBitmap View = new CDataViewBitmap(Panel, DataViewBitmapPaletteType.Gray256);
            byte[] byData = { 0, 10, 20, 30, 40,  50, 60, 70, 80, 90,  100, 110, 120, 130, 255 };
            // Five 1-byte pixels make 5-byte rows that an 8-bit bitmap pads to 8; both byte and
            // short data must still come out as unpadded rows.
            StandInDump Dump = new StandInDump(() =>
            {
                View.Draw((byte[])byData.Clone(), null, 5, 3);
                // Multiplying by 4 keeps the same proportions over 0 to 1020, so once stretched
                // the short data gives the same indexes as the bytes.
                View.Draw(byData.Select(b => (short)(b * 4)).ToArray(), null, 5, 3);
            });
            foreach (StandInDump.Dib D in Dump.Bitmaps)
            {
                Assert.Equal(new byte[] { 50, 60, 70, 80, 90 }, Row(D, 1));
                Assert.Equal(new byte[] { 100, 110, 120, 130, 255 }, Row(D, 2));
            }
        }

        [Fact]
        public void BitmapViewLeavesTheCallersBytesAsTheyAre()
        {
            Panel Panel = new Panel { Width = 100, Height = 60 };
            IntPtr h = Panel.Handle;
            CDataViewBitmap View = new CDataViewBitmap(Panel, DataViewBitmapPaletteType.Gray256);
            byte[] byData = { 50, 100, 150, 220, 60, 200, 250, 100 };
            byte[] byValid = { 1, 1, 1, 0, 1, 1, 1, 1 };
            // the valid cells span 50 .. 250, which is stretched to 0 .. 255 (250 gives 254.99..); the masked cell is 0
            StandInDump Dump = new StandInDump(() => View.Draw(byData, byValid, 4, 2));
            Assert.Equal(new byte[] { 50, 100, 150, 220, 60, 200, 250, 100 }, byData);
            // The stretch truncates: 100 gives (100 - 50) * 255 / 200 = 63.75, stored as 63, and
            // 60 gives 12.75, stored as 12; the cell with valid 0 is 0 even though 220 lies inside
            // the range.
            Assert.Equal(new byte[] { 0, 63, 127, 0, 12, 191, 254, 63 }, Dump.Last.Pixels);
        }

        [Fact]
        public void LineSeriesKeepsXOrderAndDrawsItWithMarkers()
        {
            // The series draws through a device context on a null handle, whose calls still reach
            // the dump.
            CGDIDC DC = new CGDIDC(IntPtr.Zero);
            CLineDiagramSeries Series = new CLineDiagramSeries(DC, Color.Red);
            Series.AddItem(5, 1);
            Series.AddItem(2, 3);
            Series.AddItem(9, -1);
            // A second point at x 9 replaces the first, so -1 drops out and the y range is 1 to 4,
            // while the points are kept in x order 2, 5, 9.
            Series.AddItem(9, 4);
            Assert.Equal(new[] { 2.0, 9.0, 1.0, 4.0 }, new[] { Series.dMinValueX, Series.dMaxValueX, Series.dMinValueY, Series.dMaxValueY });
            // Data x 0 to 10 and y -5 to 5 map onto 100 x 100 pixels with y upwards: (2, 3) lies
            // at (20, 20), (5, 1) at (50, 40) and (9, 4) at (90, 10).
            Series.DataRect = new RectangleF(0, -5, 10, 10);
            Series.ChartRect = new Rectangle(0, 0, 100, 100);
            Series.SetMarker(LineDiagramSeriesMarkerType.Circle, Color.Blue, 4);
            StandInDump Dump = new StandInDump(() =>
            {
                Series.Draw();
                Series.SetMarker(LineDiagramSeriesMarkerType.Diamond, Color.Lime);
                Series.Draw();
            });
            // The lines are logged first with the series' red pen and white brush, then the
            // markers, filled in their own colour; the circle of size 4 around (20, 20) spans 18
            // to 23.
            Assert.Equal(new[] { "LineTo 20 20 50 40 pen=#ff0000 width=1 brush=#ffffff", "LineTo 50 40 90 10 pen=#ff0000 width=1 brush=#ffffff",
                                 "Ellipse 18 18 23 23 pen=#0000ff width=1 brush=#0000ff" }, Dump.Calls.Take(3));
            // After SetMarker is called again without a size, the diamond around (90, 10) is a
            // 4-point polygon spanning 88 to 93 and 8 to 13.
            Assert.Contains("Polygon 4 88 10 90 8 93 10 90 13 pen=#00ff00 width=1 brush=#00ff00", Dump.Calls);
        }

        [Fact]
        public void LineSeriesStartsAgainAfterAHiddenPart()
        {
            CLineDiagramSeries Series = new CLineDiagramSeries(new CGDIDC(IntPtr.Zero), Color.Red);
            foreach (double[] d in new[] { new[] { 1.0, 0.0 }, new[] { 2.0, 20.0 }, new[] { 3.0, 20.0 }, new[] { 4.0, 0.0 } })
                Series.AddItem(d[0], d[1]);
            Series.DataRect = new RectangleF(0, -5, 10, 10);
            Series.ChartRect = new Rectangle(0, 0, 100, 100);
            // the part from x 2 to 3 lies above the chart and is not drawn
            StandInDump Dump = new StandInDump(() => Series.Draw());
            // (2, 20) and (3, 20) both map to y (5 - 20) * 10 = -150, above the chart, so only the
            // segment between them is left out; the segments into and out of the hidden part are
            // still drawn to -150.
            Assert.Equal(new[] { "LineTo 10 50 20 -150 pen=#ff0000 width=1 brush=#ffffff", "LineTo 30 -150 40 50 pen=#ff0000 width=1 brush=#ffffff" }, Dump.Calls);
        }
    }
}
