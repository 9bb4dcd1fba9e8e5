using System;
using System.Runtime.InteropServices;

namespace EVDARIA.GDI
{
    /// <summary>
    /// Import file for all GDI functions
    /// </summary>
    class CGDIImport
    {
        /// <summary>
        /// Returns the display device context for the specified window.
        /// </summary>
        /// <param name="hWindow">Window handle.</param>
        /// <returns>Device context handle.</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWindow);

        /// <summary>
        /// Creates a memory device context (DC) compatible with the specified device.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <returns>New DC handle associated with a memory bitmap.</returns>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateCompatibleDC(IntPtr hDC);

        /// <summary>
        /// Releases a device context (DC), freeing it for use by other applications. 
        /// The effect of ReleaseDC depends on the type of DC. 
        /// It frees only common and window DCs. It has no effect on class or private DCs.
        /// </summary>
        /// <param name="hWindow">Window handle of the window</param>
        /// <param name="hDC">Device context handle.</param>
        /// <returns>The return value indicates whether the DC was released.</returns>
        [DllImport("user32.dll")]
        public static extern IntPtr ReleaseDC(IntPtr hWindow, IntPtr hDC);

        /// <summary>
        /// Deletes the specified device context (DC). 
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        [DllImport("gdi32.dll")]
        public static extern int DeleteDC(IntPtr hDC);

        /// <summary>
        /// Selects an object into the specified device context (DC). The new object replaces the previous object of the same type.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="hObject">Drawing object handle</param>
        /// <returns>Handle of the previously selected object.</returns>
        [DllImport("gdi32.dll")]
        public static extern IntPtr SelectObject(IntPtr hDC, IntPtr hObject);

        /// <summary>
        /// Deletes a logical pen, brush, font, bitmap, region, or palette, freeing all system resources associated with the object.
        /// </summary>
        /// <param name="hObject">Handle of the drawing object.</param>
        /// <returns>Gdi32 Error code.</returns>
        [DllImport("gdi32.dll")]
        public static extern int DeleteObject(IntPtr hObject);

        /// <summary>
        /// Sets the current foreground mix mode. GDI uses the foreground mix mode to combine pens and interiors of filled objects with the colors already on the screen.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nRopMode">Foreground mix mode. This parameter can be one or more of the pre-defined GDI modes.</param>
        /// <returns>The previous Rop mode.</returns>
        [DllImport("gdi32.dll")]
        public static extern int SetROP2(IntPtr hDC, int nRopMode);

        /// <summary>
        /// Creates a logical pen that has the specified style, width, and color. 
        /// </summary>
        /// <param name="nPenStyle">Style of the new pen.</param>
        /// <param name="nWidth">Width of the new pen, in logical units.</param>
        /// <param name="nColor">Color of the pen.</param>
        /// <returns>Pen handle.</returns>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreatePen(int nPenStyle, int nWidth, int nColor);

        /// <summary>
        /// Creates a logical brush that has the specified style, color, and pattern. 
        /// </summary>
        /// <param name="pLogBrush">Logical brush descriptor.</param>
        /// <returns>Brush handle.</returns>
        [DllImport("gdi32.dll")]
        unsafe public static extern IntPtr CreateBrushIndirect(GDILogBrush* pLogBrush);

        /// <summary>
        /// Updates the current position to the specified point and optionally returns the previous position. 
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nX">The new x-axis coordinate.</param>
        /// <param name="nY">The new y-axis coordinate.</param>
        /// <param name="pPoint">Pointer to Gdi32.Point where the updated position is stored.</param>
        /// <returns>The return value is nonzero if succeeds.</returns>
        [DllImport("gdi32.dll")]
        unsafe public static extern int MoveToEx(IntPtr hDC, int nX, int nY, GDIPointImport* pPoint);

        /// <summary>
        /// Draws a line from the current position up to, but not including, the specified point. 
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nX">The x-axis coordinate where the line will end in logical units.</param>
        /// <param name="nY">The y-axis coordinateWhere the line will end in logical units.</param>
        /// <returns>The return value is nonzero if the succeeds.</returns>
        [DllImport("gdi32.dll")]
        public static extern int LineTo(IntPtr hDC, int nX, int nY);

        /// <summary>
        /// Draws a line segment from the current position to the beginning of the arc,
        /// and then draws the circular arc.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nX">The x-axis coordinate of the circle's center.</param>
        /// <param name="nY">The y-axis coordinate of the circle's center.</param>
        /// <param name="dwRadius">Radius, in logical units, of the circle.</param>
        /// <param name="fStartAngle">Start angle, in degrees, relative to the x-axis.</param>
        /// <param name="fSweepAngle">Sweep angle, in degrees, relative to the starting angle.</param>
        /// <returns>The return value is nonzero if the arc is drawn.</returns>
        [DllImport("gdi32.dll")]
        public static extern int AngleArc(IntPtr hDC, int nX, int nY, uint dwRadius, float fStartAngle, float fSweepAngle);

        /// <summary>
        /// Draws an elliptical arc.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nLeftRect">The x-coordinate, in logical units, of the upper-left corner of the bounding rectangle.</param>
        /// <param name="nTopRect">The y-coordinate, in logical units, of the upper-left corner of the bounding rectangle.</param>
        /// <param name="nRightRect">The x-coordinate, in logical units, of the lower-right corner of the bounding rectangle.</param>
        /// <param name="nBottomRect">The y-coordinate, in logical units, of the lower-right corner of the bounding rectangle.</param>
        /// <param name="nXStartArc">The x-coordinate, in logical units, of the endpoints for radial lines defining the beginning of the arc. This point does not need to lie exactly on the arc.</param>
        /// <param name="nYStartArc">The y-coordinate, in logical units, of the endpoints for radial lines defining the beginning of the arc. This point does not need to lie exactly onthe arc.</param>
        /// <param name="nXEndArc">The x-coordinate, in logical units, of the endpoints for radial lines defining the end of the arc. This point does not need to lie exactly on the arc.</param>
        /// <param name="nYEndArc">The y-coordinate, in logical units, of the endpoints for radial lines defining the end of the arc. 
        /// The point does not need to lie exactly on the arc.</param>
        /// <returns>The return value is nonzero if the arc is drawn.</returns>
        [DllImport("gdi32.dll")]
        public static extern int Arc(IntPtr hDC, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nXStartArc, int nYStartArc, int nXEndArc, int nYEndArc);

        /// <summary>
        /// Return the current arc direction for the specified device context.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <returns>Arc direction constant.</returns>
        [DllImport("gdi32.dll")]
        public static extern int GetArcDirection(IntPtr hDC);

        /// <summary>
        /// Sets the drawing direction to be used for arc and rectangle functions.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nDirection">New arc direction constant.</param>
        /// <returns>The return value is zero if the function fails. If the graphics 
        /// mode is set for arcs and rectangles, the return value is the previous 
        /// arc direction. If the graphics mode is set for compatibility with 
        /// Windows 98/Me, the return value is zero.</returns>
        [DllImport("gdi32.dll")]
        public static extern int SetArcDirection(IntPtr hDC, int nDirection);

        /// <summary>
        /// Draws a series of line segments by connecting the points in the specified array. 
        /// The lines are drawn from the first point up through each subsequent point.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="pPoints">Pointer to an array of Gdi32.Point structures that
        /// specifies the vertices of the polyline in logical coordinates.</param>
        /// <param name="nNumPts">Number of Gdi.Point structures in the array.</param>
        /// <returns>The return value is nonzero if the lines are drawn.</returns>
        [DllImport("gdi32.dll")]
        unsafe public static extern int Polyline(IntPtr hDC, GDIPointImport* pPoints, int nNumPts);

        /// <summary>
        /// Draws a chord (a region bounded by the intersection of an ellipse and a line segment, called a secant),
        /// using the current pen. The chord is filled by using the current brush.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nLeftRect">The x-coordinate, in logical units, of the upper-left corner of the bounding rectangle.</param>
        /// <param name="nTopRect">The y-coordinate, in logical units, of the upper-left corner of the bounding rectangle.</param>
        /// <param name="nRightRect">The x-coordinate, in logical units, of the lower-right corner of the bounding rectangle.</param>
        /// <param name="nBottomRect">The y-coordinate, in logical units, of the lower-right corner of the bounding rectangle.</param>
        /// <param name="nXRadial1">The x-coordinate, in logical units, of the endpoint of the radial defining the beginning of the chord. This point does not need to lie exactly on the boundary of the chord.</param>
        /// <param name="nYRadial1">The y-coordinate, in logical units, of the endpoint of the radial defining the beginning of the chord. This point does not need to lie exactly on the boundary of the chord.</param>
        /// <param name="nXRadial2">The x-coordinate, in logical units, of the endpoint of the radial defining the end of the chord. This point does not need to lie exactly on the boundary of the chord.</param>
        /// <param name="nYRadial2">The y-coordinate, in logical units, of the endpoint of the radial defining the end of the chord. This point does not need to lie exactly on the boundary of the chord.</param>
        /// <returns>The return value is nonzero if the chord is drawn.</returns>
        [DllImport("gdi32.dll")]
        public static extern int Chord(IntPtr hDC, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nXRadial1, int nYRadial1, int nXRadial2, int nYRadial2);

        /// <summary>
        /// Draws an ellipse using the current pen. The ellipse is filled using the current brush.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nLeftRect">The x-coordinate of the upper-left corner of the bounding rectangle, in logical units.</param>
        /// <param name="nTopRect">The y-coordinate of the upper-left corner of the bounding rectangle, in logical units.</param>
        /// <param name="nRightRect">The x-coordinate of the lower-right corner of the bounding rectangle, in logical units.</param>
        /// <param name="nBottomRect">The y-coordinate of the lower-right corner of the bounding rectangle, in logical units.</param>
        /// <returns>The return value is nonzero if the ellipse is drawn.</returns>
        [DllImport("gdi32.dll")]
        public static extern int Ellipse(IntPtr hDC, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        /// <summary>
        /// Draws a rectangle. The rectangle is outlined by using the current pen and filled by using the current brush.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nLeftRect">Specifies the x-coordinate, in logical units, of the upper-left corner of the rectangle.</param>
        /// <param name="nTopRect">Specifies the y-coordinate, in logical units, of the upper-left corner of the rectangle.</param>
        /// <param name="nRightRect">Specifies the x-coordinate, in logical units, of the lower-right corner of the rectangle.</param>
        /// <param name="nBottomRect">Specifies the y-coordinate, in logical units, of the lower-right corner of the rectangle.</param>
        /// <returns>The return value is nonzero if the rectangle is drawn.</returns>
        [DllImport("gdi32.dll")]
        public static extern int Rectangle(IntPtr hDC, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect);

        /// <summary>
        /// Draws a rectangle with rounded corners. The rectangle is outlined by using the current pen and filled by using the current brush.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nLeftRect">Specifies the x-coordinate, in logical units, of the upper-left corner of the rectangle.</param>
        /// <param name="nTopRect">Specifies the y-coordinate, in logical units, of the upper-left corner of the rectangle.</param>
        /// <param name="nRightRect">Specifies the x-coordinate, in logical units, of the lower-right corner of the rectangle.</param>
        /// <param name="nBottomRect">Specifies the y-coordinate, in logical units, of the lower-right corner of the rectangle.</param>
        /// <param name="nWidth">Specifies the width, in logical units, of the ellipse used to draw the rounded corners.</param>
        /// <param name="nHeight">Specifies the height, in logical units, of the ellipse used to draw the rounded corners.</param>
        /// <returns>The return value is nonzero if the rectangle is drawn.</returns>
        [DllImport("gdi32.dll")]
        public static extern int RoundRect(IntPtr hDC, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidth, int nHeight);

        /// <summary>
        /// Fills a rectangle by using the specified brush. 
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="pRect">Pointer to a Gdi32.Rect structure that contains the logical coordinates of the rectangle to be filled.</param>
        /// <param name="hBrush">Handle of the brush to be used to fill the rectangle.</param>
        /// <returns>GDI32 error code.</returns>
        [DllImport("user32.dll")]
        unsafe public static extern int FillRect(IntPtr hDC, GDIRectImport* pRect, IntPtr hBrush);

        /// <summary>
        /// Draws a border around the specified rectangle by using the specified brush. The width and height of the border are always one logical unit.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="pRect">Pointer to a Gdi32.Rect structure that contains the logical coordinates of the upper-left and lower-right corners of the rectangle.</param>
        /// <param name="hBrush">Handle of the brush to use for the border. The brush must have been created by using the Gdi32.CreateBrushIndirect function.</param>
        /// <returns>GDI32 error code.</returns>
        [DllImport("user32.dll")]
        unsafe public static extern int FrameRect(IntPtr hDC, GDIRectImport* pRect, IntPtr hBrush);

        /// <summary>
        /// Inverts the colors in the specified rectangle. 
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="pRect">Pointer to a Gdi32.Rect structure that contains the logical coordinates of the rectangle to be inverted.</param>
        /// <returns>GDI32 error code.</returns>
        [DllImport("user32.dll")]
        unsafe public static extern int InvertRect(IntPtr hDC, GDIRectImport* pRect);

        /// <summary>
        /// Draws a pie-shaped wedge bounded by the intersection of an ellipse and two radials. 
        /// The pie is outlined by using the current pen and filled by using the current brush.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nLeftRect">The x-coordinate, in logical units, of the upper-left corner of the bounding rectangle.</param>
        /// <param name="nTopRect">The y-coordinate, in logical units, of the upper-left corner of the bounding rectangle.</param>
        /// <param name="nRightRect">The x-coordinate, in logical units, of the lower-right corner of the bounding rectangle.</param>
        /// <param name="nBottomRect">The y-coordinate, in logical units, of the lower-right corner of the bounding rectangle.</param>
        /// <param name="nXRadial1">The x-coordinate, in logical units, of the endpoint of the first radial.</param>
        /// <param name="nYRadial1">The y-coordinate, in logical units, of the endpoint of the first radial.</param>
        /// <param name="nXRadial2">The x-coordinate, in logical units, of the endpoint of the second radial.</param>
        /// <param name="nYRadial2">The y-coordinate, in logical units, of the endpoint of the second radial.</param>
        /// <returns>The return value is nonzero if the pie is drawn.</returns>
        [DllImport("gdi32.dll")]
        public static extern int Pie(IntPtr hDC, int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nXRadial1, int nYRadial1, int nXRadial2, int nYRadial2);

        /// <summary>
        /// Draws a polygon consisting of two or more vertices connected by straight lines. 
        /// The polygon is outlined by using the current pen and filled by using the current brush and polygon fill mode.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="pPoints">An array of Gdi32.Point structures that specifies the vertices of the polygon, in logical coordinates.</param>
        /// <param name="nNumPts">Number of Gdi32.Point structures in the array.</param>
        /// <returns>The return value is nonzero if the polygon is drawn.</returns>
        [DllImport("gdi32.dll")]
        unsafe public static extern int Polygon(IntPtr hDC, GDIPointImport* pPoints, int nNumPts);

        /// <summary>
        /// Fills an area of the display surface with the current brush.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nStartX">The starting x-axis coordinate in logical units.</param>
        /// <param name="nStartY">The starting y-axis coordinate in logical units.</param>
        /// <param name="nColor">The color to be filled.</param>
        /// <param name="dwFillType">The type of fill operation to be performed.</param>
        /// <returns>The return value is nonzero if the function succeeds.</returns>
        [DllImport("gdi32.dll")]
        public static extern int ExtFloodFill(IntPtr hDC, int nStartX, int nStartY, int nColor, uint dwFillType);

        /// <summary>
        /// Performs a bit-block transfer of the color data corresponding to a rectangle of pixels from the specified source device context into a destination device context.
        /// </summary>
        /// <param name="hDCDest">Handle to the destination device context.</param>
        /// <param name="nXDest">The x-coordinate, in logical units, of the upper-left corner of the destination rectangle.</param>
        /// <param name="nYDest">The y-coordinate, in logical units, of the upper-left corner of the destination rectangle.</param>
        /// <param name="nWidth">The width, in logical units, of the source and destination rectangles.</param>
        /// <param name="nHeight">The height, in logical units, of the source and the destination rectangles.</param>
        /// <param name="hDCSrc">Handle to the source device context.</param>
        /// <param name="nXSrc">The x-coordinate, in logical units, of the upper-left corner of the source rectangle.</param>
        /// <param name="nYSrc">The y-coordinate, in logical units, of the upper-left corner of the source rectangle.</param>
        /// <param name="dwRop">A raster-operation code.</param>
        /// <returns>The return value is nonzero if the function succeeds.</returns>
        [DllImport("gdi32.dll")]
        public static extern int BitBlt(IntPtr hDCDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hDCSrc, int nXSrc, int nYSrc, uint dwRop);

        /// <summary>
        /// Copies a bitmap from a source rectangle into a destination rectangle, stretching or compressing the bitmap to fit the dimensions of the destination rectangle, if necessary.
        /// </summary>
        /// <param name="hDCDest">Handle to the destination device context.</param>
        /// <param name="nXDest">The x-coordinate, in logical units, of the upper-left corner of the destination rectangle.</param>
        /// <param name="nYDest">The y-coordinate, in logical units, of the upper-left corner of the destination rectangle.</param>
        /// <param name="nWidthDest">The width, in logical units, of the destination rectangle.</param>
        /// <param name="nHeightDest">The height, in logical units, of the destination rectangle.</param>
        /// <param name="hDCSrc">Handle to the source device context.</param>
        /// <param name="nXSrc">The x-coordinate, in logical units, of the upper-left corner of the source rectangle.</param>
        /// <param name="nYSrc">The y-coordinate, in logical units, of the upper-left corner of the source rectangle.</param>
        /// <param name="nWidthSrc">The width, in logical units, of the source rectangle.</param>
        /// <param name="nHeightSrc">The height, in logical units, of the source rectangle.</param>
        /// <param name="dwRop">A raster-operation code.</param>
        /// <returns>The return value is nonzero if the function succeeds.</returns>
        [DllImport("gdi32.dll")]
        public static extern int StretchBlt(IntPtr hDCDest, int nXDest, int nYDest, int nWidthDest, int nHeightDest, IntPtr hDCSrc,
            int nXSrc, int nYSrc, int nWidthSrc, int nHeightSrc, uint dwRop);

        /// <summary>
        /// Sets the pixels in a compatible bitmap (DDB) using the color data found in the specified DIB.
        /// </summary>
        /// <param name="hDCDest">Handle of the destination device context.</param>
        /// <param name="nXDest">The x-coordinate, in logical units, of the upper-left corner of the destination rectangle.</param>
        /// <param name="nYDest">The y-coordinate, in logical units, of the upper-left corner of the destination rectangle.</param>
        /// <param name="nWidthDest">The width, in logical units, of the DIB.</param>
        /// <param name="nHeightDest">The height, in logical units, of the DIB.</param>
        /// <param name="nXSrc">The x-coordinate, in logical units, of the lower-left corner of the DIB.</param>
        /// <param name="nYSrc">The y-coordinate, in logical units, of the lower-left corner of the DIB.</param>
        /// <param name="nStartScan">The starting scan line in the DIB.</param>
        /// <param name="nScanLines">The number of DIB scan lines contained in the array pointed to by the pBits parameter.</param>
        /// <param name="pBits">A pointer to the DIB bit values, which are stored in an array of bytes.</param>
        /// <param name="pInfo">A pointer to a structure that contains information about the DIB.</param>
        /// <param name="dwColorUsed">Specifies whether the bmiColors member of the <see cref="GDIBitmapInfoHeader"/> structure contains explicit red, green, blue (RGB) values or palette indexes.</param>
        /// <returns>The return value is the number of scan lines set.</returns>
        [DllImport("gdi32.dll")]
        unsafe public static extern int SetDIBitsToDevice(IntPtr hDCDest,
            int nXDest, int nYDest, int nWidthDest, int nHeightDest, int nXSrc, int nYSrc, int nStartScan, int nScanLines,
            void* pBits, void* pInfo, uint dwColorUsed);

        /// <summary>
        /// Copies the color data for a rectangle of pixels in a DIB to the specified destination rectangle.
        /// </summary>
        /// <param name="hDCDest">Device context handle.</param>
        /// <param name="nXDest">The x-coordinate, in logical units, of the upper-left corner of the destination rectangle.</param>
        /// <param name="nYDest">The y-coordinate, in logical units, of the upper-left corner of the destination rectangle.</param>
        /// <param name="nWidthDest">The width, in logical units, of the destination rectangle.</param>
        /// <param name="nHeightDest">The height, in logical units, of the destination rectangle.</param>
        /// <param name="nXSrc">The x-coordinate, in pixels, of the source rectangle in the DIB.</param>
        /// <param name="nYSrc">The y-coordinate, in pixels, of the source rectangle in the DIB.</param>
        /// <param name="nWidthSrc">The width, in pixels, of the source rectangle in the DIB.</param>
        /// <param name="nHeightSrc">The height, in pixels, of the source rectangle in the DIB.</param>
        /// <param name="pBits">A pointer to the DIB bit values, which are stored in an array of bytes.</param>
        /// <param name="pInfo">A pointer to a structure that contains information about the DIB.</param>
        /// <param name="dwColorUsed">Specifies whether the bmiColors member of the <see cref="GDIBitmapInfoHeader"/> structure contains explicit red, green, blue (RGB) values or palette indexes.</param>
        /// <param name="dwRop">A raster-operation code (ROP) to be performed on the pixel values.</param>
        /// <returns>The return value is the number of scan lines set or GDI32 error code.</returns>
        [DllImport("gdi32.dll")]
        unsafe public static extern int StretchDIBits(IntPtr hDCDest, int nXDest, int nYDest, int nWidthDest, int nHeightDest,
            int nXSrc, int nYSrc, int nWidthSrc, int nHeightSrc, void* pBits, void * pInfo, uint dwColorUsed, uint dwRop);

        /// <summary>
        /// Sets the bitmap stretching mode in the specified device context.
        /// </summary>
        /// <param name="hDCDest">Device context handle.</param>
        /// <param name="nStretchMode">Specifies the stretching mode.</param>
        /// <returns>The return value is the previous stretching mode.</returns>
        [DllImport("gdi32.dll")]
        public static extern int SetStretchBltMode(IntPtr hDCDest, int nStretchMode);

        /// <summary>
        /// Gets the current stretching mode in the specified device context.
        /// </summary>
        /// <param name="hDCDest">Device context handle.</param>
        /// <returns>Stretch mode.</returns>
        [DllImport("gdi32.dll")]
        public static extern int GetStretchBltMode(IntPtr hDCDest);

        /// <summary>
        /// Retrieves device-specific information about the specified device.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nItem">Index of the capability to be returned.</param>
        /// <returns>Device capability.</returns>
        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hDC, int nItem);

        /// <summary>
        /// Import from gdi32 CreateFont
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateFont(int nHeight, int nWidth, int nEscapement, int nOrientation, int nWeight, uint dwItalic,
            uint dwUnderline, uint dwStrikeOut, uint dwCharSet, uint dwOutputPrecision, uint dwClipPrecision, uint dwQuality,
            uint dwPitchAndFamily, string stFace);

        /// <summary>
        /// Sets the text color for the specified device context to the specified color. 
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="Color">New text color as RGB.</param>
        /// <returns>Old text color as RGB.</returns>
        [DllImport("gdi32.dll")]
        public static extern int SetTextColor(IntPtr hDC, int Color);

        /// <summary>
        /// Gets the current text color.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <returns>The current text color.</returns>
        [DllImport("gdi32.dll")]
        public static extern int GetTextColor(IntPtr hDC);

        /// <summary>
        /// The function retrieves the number of characters in a specified string that will fit within a specified space and 
        /// fills an array with the text extent for each of these characters. The text extent is the distance between the
        /// character cell's origins along the baseline. It corresponds to the sum of the character's advance width and any space inserted by
        /// the TextOut function's intercharacter spacing parameter.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="stText">Text string.</param>
        /// <param name="nStringLen">Length of the string.</param>
        /// <param name="nMaxExtent">Maximum allowable width, in logical units, of the formatted string.</param>
        /// <param name="pnFit">Pointer to an integer that receives the number of characters in the string that will fit within the space.</param>
        /// <param name="pnDx">Pointer to an array of integers that receives partial text extents.</param>
        /// <param name="pSize">The dimensions of the specified string when it is formatted and written in the current font.
        /// If this parameter is not NULL, the function copies the dimensions into the Gdi32.Size structure.</param>
        /// <returns>If the function succeeds, the return value is nonzero.</returns>
        [DllImport("gdi32.dll")]
        unsafe public static extern int GetTextExtentExPoint(IntPtr hDC, string stText, int nStringLen, int nMaxExtent,
            int *pnFit, int* pnDx, GDISizeImport* pSize);

        /// <summary>
        /// Writes a character string at a specified location, using the currently selected font.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nXStart">The x-coordinate, in logical coordinates, of the reference point that the system uses to align the string.</param>
        /// <param name="nYStart">The y-coordinate, in logical coordinates, of the reference point that the system uses to align the string.</param>
        /// <param name="stText">The string to be drawn.</param>
        /// <param name="nStringLen">The number of characters in the string.</param>
        /// <returns>The return value is nonzero if the function succeeds.</returns>
        [DllImport("gdi32.dll")]
        public static extern int TextOut(IntPtr hDC, int nXStart, int nYStart, string stText, int nStringLen);

        /// <summary>
        /// Sets the background mix mode of the specified device context. 
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="nBkMode">Background mode.</param>
        /// <returns>The return value specifies the previous background mix mode.</returns>
        [DllImport("gdi32.dll")]
        public static extern int SetBkMode(IntPtr hDC, int nBkMode);

        /// <summary>
        /// Creates a rectangular region.
        /// </summary>
        /// <param name="nX1">The x-coordinate, in device units, of the upper-left corner of the rectangle.</param>
        /// <param name="nY1">The y-coordinate, in device units, of the upper-left corner of the rectangle.</param>
        /// <param name="nX2">The x-coordinate, in device units, of the lower-right corner of the rectangle.</param>
        /// <param name="nY2">The y-coordinate, in device units, of the lower-right corner of the rectangle.</param>
        /// <returns>Region handle.</returns>
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRectRgn(int nX1, int nY1, int nX2, int nY2);

        /// <summary>
        /// Selects a region as the current clipping region for the specified device context. 
        /// Only parts of a bitmap within the clipping region are displayed.
        /// </summary>
        /// <param name="hDC">Device context handle.</param>
        /// <param name="hRgn">The region to be selected. This parameter can be NULL. In this case, no clipping region is selected.</param>
        /// <returns>The return value specifies the type of the new clipping region, if the function succeeds.</returns>
        [DllImport("gdi32.dll")]
        public static extern int SelectClipRgn(IntPtr hDC, IntPtr hRgn);
    }
}
