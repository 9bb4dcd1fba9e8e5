/*
 * Wraps the device context of one window so callers can draw through the native GDI calls in
 * CGDIImport. The constructor gets the DC from the window handle, saves its text color and sets
 * the stretch mode to ColorOnColor. Drawing methods pass the handle on, turn Rectangle and Point
 * values into native structs and report a nonzero native result as true. The Pen, Brush and Font
 * setters select objects and remember what they first displaced, and Reset puts those back. The
 * finalizer calls Reset, deletes any clip region and releases the DC.
 */
using System;
using Native = System.IntPtr;
using System.Drawing;

namespace EVDARIA.GDI
{
	public partial class CGDIDC
	{
		//Is an checked native GDI Device Context Handle
		protected Native		m_hDC;
		/// <summary>
		/// Kept because ReleaseDC needs the same window handle that GetDC was given.
		/// </summary>
		protected Native		m_hWindow;

		/// <summary>
		/// A zero old-object handle means nothing has been displaced yet; the setters store only
		/// the first object they displace, so Reset returns the DC to the objects it had before
		/// this wrapper touched it.
		/// </summary>
		private Native			m_hOldPen;
		private Native			m_hOldBrush;
		private Native			m_hOldFont;
		/// <summary>
		/// Region created by SetClipRect and owned here; it is deleted when replaced and in the
		/// finalizer.
		/// </summary>
		private Native			m_hClipRect;

		//See reset
		private int				m_nOldTextColor;

		//Constructor not ment to be used outside the library
		public CGDIDC(Native hWindow)
		{
			m_hWindow = hWindow;
			// GetDC can return zero, and most methods below check for that and return a neutral
			// value instead of calling GDI.
			m_hDC = CGDIImport.GetDC(hWindow);

			// Zero is the "not saved / not created" value that Reset, SetClipRect and the
			// finalizer test.
			m_hOldPen = m_hOldBrush = m_hOldFont = m_hClipRect = (Native)0;

			if (m_hDC != (Native)0)
			{
				//Get colors for DC reset
				m_nOldTextColor = CGDIImport.GetTextColor(m_hDC);

				// The previous stretch mode is not stored, so Reset does not undo this.
				SetStretchBltMode(GDIStretchMode.ColorOnColor);
			}
		}

		/// <summary>
		/// Runs on the finalizer thread whenever the object is collected, so the DC stays held
		/// until then; Reset is done first so the DC goes back with its original objects and text
		/// color.
		/// </summary>
		~CGDIDC()
		{
			if (m_hDC != (Native)0)
			{
				//Release DC with standard colors and default objects like in the library initialisation
				Reset();
				
				//if a clip rgn was set -> delete
				if (m_hClipRect != (Native)0)
					CGDIImport.DeleteObject(m_hClipRect);
			}

			// Called whether or not GetDC succeeded.
			CGDIImport.ReleaseDC(m_hWindow, m_hDC);
		}

		/// <summary>
		/// Restores the saved text color and the first-displaced pen, brush and font. The saved
		/// handles are not cleared, so later setter calls keep the originals and a second Reset
		/// restores the same objects. Background mode, ROP2, stretch mode and the clip region are
		/// left as they are.
		/// </summary>
		public void Reset()
		{
			//Internal function to make a DC like in the init of CGDIDC
			if (m_hDC != (Native)0)
			{
				//Reset text color
				CGDIImport.SetTextColor(m_hDC, m_nOldTextColor);

				//Restore objects
				if (m_hOldPen != (Native)0)
					CGDIImport.SelectObject(m_hDC, m_hOldPen);
				// Each object is restored only if a setter actually displaced one.
				if (m_hOldBrush != (Native)0)
					CGDIImport.SelectObject(m_hDC, m_hOldBrush);
				if (m_hOldFont != (Native)0)
					CGDIImport.SelectObject(m_hDC, m_hOldFont);
			}
		}

		unsafe public int GetDeviceCaps(GDIDeviceCaps Item)
		{
			// Returns 0 without a DC, which RemoveClipRect then uses as its width and height.
			if (m_hDC == (Native)0) return 0;

			//Type cast textline enum > int
			return CGDIImport.GetDeviceCaps(m_hDC, (int)Item);
		}

		unsafe public GDIRop2 SetRop2(GDIRop2 RopMode)
		{
			// Undefined is passed back unchanged with no native call; otherwise the previous mode
			// from SetROP2 is returned.
			if (RopMode == GDIRop2.Undefined) return RopMode;
			if (m_hDC == (Native)0) return GDIRop2.Undefined;

			//Type cast
			return (GDIRop2)CGDIImport.SetROP2(m_hDC, (int)RopMode);
		}

		/// <summary>
		/// Returns 0 both when GetTextSize fails and when the text really has zero width.
		/// </summary>
		public int GetTextWidth(String stText)
		{
			int nWidth = 0, nHeight = 0;
			bool bTextSize = GetTextSize(stText, out nWidth, out nHeight);

			if (!bTextSize) return 0;

			return nWidth;
		}

		public int GetTextHeight(String stText)
		{
			int nWidth = 0, nHeight = 0;
			bool bTextSize = GetTextSize(stText, out nWidth, out nHeight);

			if (!bTextSize) return 0;

			return nHeight;
		}

		/// <summary>
		/// Draws with a transparent background only for this call. SetBkMode returns the previous
		/// mode, or 0 on failure, so the mode is restored only when saving it worked.
		/// </summary>
		unsafe public bool TextOut(String stText, int nXStart, int nYStart)
		{
			if (m_hDC == (Native)0) return false;

			//Set background mode to transparent (like in CDC)
			int nBackGroundMode = CGDIImport.SetBkMode(m_hDC, (int)GDIBackgroundMode.Transparent);

			// The count passed is the number of UTF-16 chars in the string.
			bool bResult = !(CGDIImport.TextOut(	m_hDC, nXStart, nYStart,
													stText, stText.Length) == 0);
			
			//1st Element is backgroud mode -> Reset
			if(nBackGroundMode != 0) CGDIImport.SetBkMode(m_hDC, nBackGroundMode);

			return bResult;
		}

		unsafe public void MoveTo(int nX, int nY)
		{
			if (m_hDC == (Native)0) return;

			// MoveToEx writes the previous current position into this local, which is then
			// discarded; being a stack local, its address needs no pinning.
			GDIPointImport Nothing = new GDIPointImport();

			CGDIImport.MoveToEx(m_hDC, nX, nY, &Nothing);
		}

		unsafe public void LineTo(int nX, int nY)
		{
			if (m_hDC == (Native)0) return;

			// Draws from the current position set by MoveTo or a previous LineTo, using the
			// selected pen.
			CGDIImport.LineTo(m_hDC, nX, nY);
		}

		public void AngleArc(int nX, int nY, UInt32 dwRadius, Double dStartAngle, Double dSweepAngle)
		{
			// No handle check here; the double angles are narrowed to float for the native call.
			CGDIImport.AngleArc(m_hDC, nX, nY, dwRadius, (float)dStartAngle, (float)dSweepAngle);
		}

		public void Arc(Rectangle Border, Point StartPoint, Point EndPoint)
		{
			// Rectangle.Right and Bottom are Left+Width and Top+Height, so a 10x10 rectangle at
			// 0,0 is passed as 0,0,10,10.
			CGDIImport.Arc(m_hDC, Border.Left, Border.Top, Border.Right, Border.Bottom, 
			               StartPoint.X, StartPoint.Y, EndPoint.X, EndPoint.Y);
		}

		public GDIArcDirection GetArcDirection()
		{
			// Cast straight from the native int, with no handle check.
			return (GDIArcDirection)CGDIImport.GetArcDirection(m_hDC);
		}

		/// <summary>
		/// Returns the direction that was in effect before this call.
		/// </summary>
		public GDIArcDirection SetArcDirection(GDIArcDirection Direction)
		{
			//Typecast enum to int
			return (GDIArcDirection)CGDIImport.SetArcDirection(m_hDC, (int)Direction);
		}

		/// <summary>
		/// Copies the points into the native point layout and pins the array with fixed so its
		/// address stays valid during the call; an empty array passes a count of 0.
		/// </summary>
		unsafe public bool Polyline(Point[] Points)
		{
			bool bResult = false;
			GDIPointImport[] sPointArray = new GDIPointImport[Points.Length];

			if (sPointArray == null) return false;
			for (int i=0;i<Points.Length;i++)
			{
				sPointArray[i].m_nX = Points[i].X;
				sPointArray[i].m_nY = Points[i].Y;
			}

			fixed(GDIPointImport* AdrOfPointArray = sPointArray)
			{
				bResult = !(CGDIImport.Polyline(m_hDC, AdrOfPointArray, Points.Length) == 0);
			}

			return bResult;
		}

		public bool Chord(Rectangle Border, Point StartPoint, Point EndPoint)
		{
			// Like Arc, but closed and filled with the selected brush.
			return !(CGDIImport.Chord(m_hDC, Border.Left, Border.Top, Border.Right, Border.Bottom, 
			                          StartPoint.X, StartPoint.Y, EndPoint.X, EndPoint.Y)==0);
		}

        public bool Ellipse(Rectangle Border)
        {
            // Outline uses the selected pen, interior the selected brush.
            return !(CGDIImport.Ellipse(m_hDC, Border.Left, Border.Top, Border.Right, Border.Bottom)==0);
        }

		public bool Rectangle(Rectangle Rect)
        {
			// Same Right/Bottom mapping as Arc.
			return !(CGDIImport.Rectangle(m_hDC, Rect.Left, Rect.Top, Rect.Right, Rect.Bottom)==0);
        }

       public bool RoundRect(Rectangle Rect, Size EllipseSize)
        {
            // EllipseSize gives the width and height of the ellipse that rounds the corners.
            return !(CGDIImport.RoundRect(m_hDC, Rect.Left, Rect.Top, Rect.Right, 
				Rect.Bottom, EllipseSize.Width, EllipseSize.Height)==0);
        }

		/// <summary>
		/// Fills with the given brush without selecting it, so the brush set through the Brush
		/// property stays in place.
		/// </summary>
		unsafe public bool FillRect(Rectangle Rect, CGDIBrush Brush)
		{
			GDIRectImport sRect;
			sRect.m_nLeft = Rect.Left;
			sRect.m_nTop = Rect.Top;
			sRect.m_nRight = Rect.Right;
			sRect.m_nBottom = Rect.Bottom;

			return !(CGDIImport.FillRect(m_hDC, &sRect, Brush.hObject) == 0);
		}

		/// <summary>
		/// Draws the border with the given brush, again without selecting it.
		/// </summary>
		unsafe public bool FrameRect(Rectangle Rect, CGDIBrush Brush)
		{
			GDIRectImport sRect;
			sRect.m_nLeft = Rect.Left;
			sRect.m_nTop = Rect.Top;
			sRect.m_nRight = Rect.Right;
			sRect.m_nBottom = Rect.Bottom;

			return !(CGDIImport.FrameRect(m_hDC, &sRect, Brush.hObject) == 0);
		}

		/// <summary>
		/// Inverts the colors of the pixels inside the rectangle.
		/// </summary>
		unsafe public bool InvertRect(Rectangle Rect)
		{
			GDIRectImport sRect;
			sRect.m_nLeft = Rect.Left;
			sRect.m_nTop = Rect.Top;
			sRect.m_nRight = Rect.Right;
			sRect.m_nBottom = Rect.Bottom;

			return !(CGDIImport.InvertRect(m_hDC, &sRect) == 0);
		}

        public bool Pie(Rectangle Border, Point StartPoint, Point EndPoint)
        {
            // Like Chord, but the closed region runs from the arc ends to the ellipse centre.
            return !(CGDIImport.Pie(m_hDC, Border.Left, Border.Top, Border.Right, 
                Border.Bottom, StartPoint.X, StartPoint.Y, EndPoint.X, EndPoint.Y)==0);
        }

        unsafe public bool Polygon(Point[] Points)
        {
            bool bResult = false;
            // Same conversion and pinning as Polyline; the native call closes the shape.
            GDIPointImport[] sPointArray = new GDIPointImport[Points.Length];

            if (sPointArray == null) return false;
            for (int i=0;i<Points.Length;i++)
            {
                sPointArray[i].m_nX = Points[i].X;
                sPointArray[i].m_nY = Points[i].Y;
            }

            fixed(GDIPointImport* AdrOfPointArray = sPointArray)
            {
                bResult = !(CGDIImport.Polygon(m_hDC, AdrOfPointArray, Points.Length) == 0);
            }

            return bResult;
        }

		public bool FloodFill(Point StartPoint, CGDIColor Color, GDIFloodFillType Type)
		{
			// Color is passed directly as the native color argument; Type selects the fill mode.
			return !(CGDIImport.ExtFloodFill(m_hDC, StartPoint.X, StartPoint.Y, 
			                                 Color, (UInt32)Type) == 0);
		}

		/// <summary>
		/// Copies the whole bitmap to 0,0 of this DC. The bitmap is selected into its memory DC,
		/// blitted, and the previous object is selected back before Bitmap.ReleaseDC, so the bitmap
		/// is no longer selected when that DC is released.
		/// </summary>
		unsafe public bool BitBlt(CGDIBitmap Bitmap, GDIRop Rop)
		{
			if (Bitmap == null || Bitmap.BmpDC == (Native)0 || m_hDC == (Native)0) return false;

			Native hBmpOld = CGDIImport.SelectObject(Bitmap.BmpDC, Bitmap.hObject);

			bool bResult = !(CGDIImport.BitBlt(m_hDC, 0, 0, Bitmap.nWidth, Bitmap.nHeight, 
			                                   Bitmap.BmpDC, 0, 0, (UInt32)Rop) == 0);
			
			CGDIImport.SelectObject(Bitmap.BmpDC, hBmpOld);
			Bitmap.ReleaseDC();

			return bResult;
		}

		/// <summary>
		/// Same sequence, with explicit destination rectangle and source offset and no scaling.
		/// </summary>
		unsafe public bool BitBlt(CGDIBitmap Bitmap, int nXDest, int nYDest, int nWidth, int nHeight,
									int nXSrc, int nYSrc, GDIRop Rop)
		{
			if (Bitmap == null || Bitmap.BmpDC == (Native)0 || m_hDC == (Native)0) return false;

			Native hBmpOld = CGDIImport.SelectObject(Bitmap.BmpDC, Bitmap.hObject);

			bool bResult = !(CGDIImport.BitBlt(	 m_hDC, nXDest, nYDest, nWidth, nHeight, 
													Bitmap.BmpDC, nXSrc, nYSrc, (UInt32)Rop) == 0);
			
			CGDIImport.SelectObject(Bitmap.BmpDC, hBmpOld);
			Bitmap.ReleaseDC();

			return bResult;
		}

		/// <summary>
		/// Scales the whole bitmap into a destination of the given size at 0,0, using the DC's
		/// stretch mode. Unlike BitBlt, the bitmap is selected through Bitmap.SelectBitmap, whose
		/// result is restored afterwards.
		/// </summary>
		unsafe public bool StretchBlt(CGDIBitmap Bitmap, int nWidthDest, int nHeightDest, GDIRop Rop)
		{
			if (Bitmap == null || Bitmap.BmpDC == (Native)0 || m_hDC == (Native)0) return false;

			Native hBmpOld = Bitmap.SelectBitmap();

			bool bResult = !(CGDIImport.StretchBlt(m_hDC, 0, 0, nWidthDest, nHeightDest, Bitmap.BmpDC, 
														0, 0, Bitmap.nWidth, Bitmap.nHeight, (UInt32)Rop) == 0);
			
			CGDIImport.SelectObject(Bitmap.BmpDC, hBmpOld);
			Bitmap.ReleaseDC();

			return bResult;
		}

		/// <summary>
		/// Whole bitmap scaled into a destination rectangle at a chosen position.
		/// </summary>
		unsafe public bool StretchBlt(	CGDIBitmap Bitmap, int nXDest, int nYDest, 
											int nWidthDest, int nHeightDest, GDIRop Rop)
		{
			if (Bitmap == null || Bitmap.BmpDC == (Native)0 || m_hDC == (Native)0) return false;

			Native hBmpOld = Bitmap.SelectBitmap();

			bool bResult = !(CGDIImport.StretchBlt(m_hDC, nXDest, nYDest, 
									nWidthDest, nHeightDest, Bitmap.BmpDC, 0, 0, 
									Bitmap.nWidth, Bitmap.nHeight, (UInt32)Rop) == 0);
			CGDIImport.SelectObject(Bitmap.BmpDC, hBmpOld);
			Bitmap.ReleaseDC();

			return bResult;
		}

		/// <summary>
		/// Fully explicit source and destination rectangles; shrinking or growing follows the
		/// stretch mode.
		/// </summary>
		unsafe public bool StretchBlt(	CGDIBitmap Bitmap, int nXDest, int nYDest, 
											int nWidthDest, int nHeightDest,
											int nXSrc, int nYSrc, 
											int nWidthSrc, int nHeightSrc, GDIRop Rop)
		{
			if (Bitmap == null || Bitmap.BmpDC == (Native)0 || m_hDC == (Native)0) return false;

			Native hBmpOld = Bitmap.SelectBitmap();

			bool bResult = !(CGDIImport.StretchBlt(m_hDC, nXDest, nYDest, nWidthDest, 
			     nHeightDest, Bitmap.BmpDC, nXSrc, nYSrc, nWidthSrc, 
			     nHeightSrc, (UInt32)Rop) == 0);
			CGDIImport.SelectObject(Bitmap.BmpDC, hBmpOld);
			Bitmap.ReleaseDC();

			return bResult;
		}

		/// <summary>
		/// Draws the whole image at 0,0. For a 640x480 header this calls the full overload with a
		/// 640x480 destination, source 0,0, start scan 0 and 480 scan lines.
		/// </summary>
		public bool SetDIBitsToDevice(byte[] byData, CGDIBitmapInfo Info)
		{
			return SetDIBitsToDevice(	0, 0, Info.Header.m_nWidth, Info.Header.m_nHeight, 0, 0, 0, 
										Info.Header.m_nHeight, byData, Info);
		}

		/// <summary>
		/// Caller chooses the destination; all scan lines from the header are drawn starting at
		/// source 0,0.
		/// </summary>
		public bool SetDIBitsToDevice(	int nXDest, int nYDest, int nWidthDest, int nHeightDest, 
										byte[] byData, CGDIBitmapInfo Info)
		{
			return SetDIBitsToDevice(	nXDest, nYDest, nWidthDest, nHeightDest, 0, 0, 0, 
										Info.Header.m_nHeight, byData, Info);
		}


		/// <summary>
		/// Source rectangle is the whole image from the header, scaled to the given size at 0,0
		/// with the given raster operation.
		/// </summary>
		public bool StretchDIBits(	int nWidthDest, int nHeightDest, byte[] byData, 
									CGDIBitmapInfo Info, GDIRop Rop)
		{
			return StretchDIBits(	0, 0, nWidthDest, nHeightDest, 0, 0, 
									Info.Header.m_nWidth, Info.Header.m_nHeight, byData, Info, Rop);
		}

		/// <summary>
		/// Same as above at a chosen destination position.
		/// </summary>
		public bool StretchDIBits(	int nXDest, int nYDest, int nWidthDest, int nHeightDest, 
									byte[] byData, CGDIBitmapInfo Info, GDIRop Rop)
		{
			return StretchDIBits(	nXDest, nYDest, nWidthDest, nHeightDest, 0, 0,
									Info.Header.m_nWidth, Info.Header.m_nHeight, byData, Info, Rop);
		}

		/// <summary>
		/// None is treated as "no mode": it is returned without a native call. Otherwise the
		/// previous mode is returned.
		/// </summary>
		unsafe public GDIStretchMode SetStretchBltMode(GDIStretchMode StretchMode)
		{
			if (m_hDC == (Native)0 || StretchMode == GDIStretchMode.None) 
				return GDIStretchMode.None;

			return (GDIStretchMode)CGDIImport.SetStretchBltMode(m_hDC, (Int32)StretchMode);
		}

		/// <summary>
		/// Replaces any earlier clip region with a rectangle. The region is created and stored even
		/// without a DC, but it is selected only when both handles exist.
		/// </summary>
		unsafe public void SetClipRect(int nX1, int nY1, int nX2, int nY2)
		{
			//delete the old region
			if (m_hClipRect != (Native)0)
				CGDIImport.DeleteObject(m_hClipRect);

			m_hClipRect = CGDIImport.CreateRectRgn(	nX1, nY1, nX2, nY2);

			if (m_hClipRect != (Native)0 && m_hDC != (Native)0)
				CGDIImport.SelectClipRgn(m_hDC, m_hClipRect);
		}

		public void SetClipRect(Rectangle Rect)
		{
			// Uses the Rectangle's exclusive Right and Bottom as the region's second corner.
			SetClipRect(Rect.Left, Rect.Top, Rect.Right, Rect.Bottom);
		}

		/// <summary>
		/// Does not clear clipping but clips to the device resolution; on a 1920x1080 display the
		/// region becomes 0,0,1920,1080. Without a DC both values are 0 and a 0,0,0,0 region is
		/// stored.
		/// </summary>
		public void RemoveClipRect()
		{
			int nWidth = GetDeviceCaps(GDIDeviceCaps.HorzRes);
			int nHeight = GetDeviceCaps(GDIDeviceCaps.VertRes);
			SetClipRect(0, 0, nWidth, nHeight);
		}

		//Caution: Objects should be selected every time you need them on the DC,
		//because in MFC you can create a normal CDC to make operations and create a CGdiDC object
		//to select the objects in it
		unsafe public CGDIPen Pen
		{
			// Write-only. Null and a missing DC are ignored silently.
			set
			{
				if (value != null && m_hDC != (Native)0)
				{
					Native hTmpOldPen = CGDIImport.SelectObject(m_hDC, value.hObject);
					// Only the first displaced pen is kept so Reset can go back to the DC's
					// original pen.
					if (m_hOldPen == (Native)0)
						m_hOldPen = hTmpOldPen;
				}
			}
		}

		unsafe public CGDIBrush Brush
		{
			set
			{
				// Same rule as Pen: null ignored, first displaced brush kept.
				if (value != null && m_hDC != (Native)0)
				{
					Native hTmpOldBrush = CGDIImport.SelectObject(m_hDC, value.hObject);
					if (m_hOldBrush == (Native)0)
						m_hOldBrush = hTmpOldBrush;
				}
			}
		}

		unsafe public CGDIFont Font
		{
			set
			{
				if (value != null && m_hDC != (Native)0)
				{
					// Same rule as Pen and Brush for the displaced font.
					Native hTmpOldFont = CGDIImport.SelectObject(m_hDC, value.hObject);
					if (m_hOldFont == (Native)0)
						m_hOldFont = hTmpOldFont;

					// Also sets the DC text color from the font's FontColor; Reset puts back the
					// color saved in the constructor.
					CGDIColor crTextColor = new CGDIColor(value.FontColor);
					
					if (crTextColor != null)
						CGDIImport.SetTextColor(m_hDC, crTextColor);
				}
			}
		}


		/// <summary>
		/// Getter reads the DC's current mode, or None without a DC.
		/// </summary>
		unsafe public GDIStretchMode StretchMode
		{
			get
			{
				if (m_hDC == (Native)0) return GDIStretchMode.None;

				return (GDIStretchMode)CGDIImport.GetStretchBltMode(m_hDC);
			}
			set
			{
				// Setting None, or setting without a DC, changes nothing.
				if (m_hDC != (Native)0 && value != GDIStretchMode.None) 
					CGDIImport.SetStretchBltMode(m_hDC, (Int32)value);
			}
		}
	}
}
