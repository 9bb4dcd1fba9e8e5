namespace EVDARIA.DataView 
{
  using EVDARIA.GDI;
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// Zeichnet eine Scalierung.
  /// </summary>
  public class CDataViewScale : CDataViewHeightImage 
  {
    private double m_dZScale;
    private double m_dZScaleOffset;
	private bool m_bVertical;

	/// <summary>
	/// Constructor, initialize this object.
	/// </summary>
	/// <param name="ParentCtrl">Pointer to GUI control (formularview or panel).</param>
	/// <param name="dZScale">Scale height to physical record of channel.</param>
	/// <param name="stUnit">Physical record of channel.</param>
	/// <param name="Palette">Palette color table.</param>
	/// <param name="bVertical">If true, scale is drawn vertical.</param>
    public CDataViewScale(Control ParentCtrl, double dZScale,string stUnit, CGDIPalette Palette,bool bVertical)
      :base(ParentCtrl) 
    { 
      // Set before Init so that the base class treats this view as a scale bar.
      m_bScaleView=true;
      Init(Palette,dZScale,stUnit,bVertical);
    }

	/// <summary>
	/// Constructor, initialize this object.
	/// </summary>
	/// <param name="ParentCtrl">Pointer to GUI control (formularview or panel).</param>
	/// <param name="ChartRectRel">Vector of relative chart rectangle.</param>
	/// <param name="dZScale">Scale height to physical record of channel.</param>
	/// <param name="stUnit">Physical record of channel.</param>
	/// <param name="Palette">Palette color table.</param>
	/// <param name="bVertical">If true, scale is drawn vertical.</param>
    public CDataViewScale(Control ParentCtrl,ref RectangleF ChartRectRel,double dZScale,string stUnit, CGDIPalette Palette,bool bVertical)
      :base(ParentCtrl,ref ChartRectRel) 
    { 
      m_bScaleView=true;
      Init(Palette,dZScale,stUnit,bVertical);
    }

	/// <summary>
	/// Initialize/reinitialize this object.
	/// </summary>
	/// <param name="Palette">Palette color table.</param>
	/// <param name="dZScale">Scale height to physical record of channel.</param>
	/// <param name="stUnit">Physical record of channel.</param>
	/// <param name="bVertical">If true, scale is drawn vertical.</param>
    public void Init(CGDIPalette Palette,double dZScale,string stUnit,bool bVertical)
    {
      // Init may be called again later to re-target the scale; it resets the offset to zero and
      // rebuilds the ramp bitmap.
      m_dZScale=dZScale;
      m_bVertical=bVertical;

      // Only the axis along the bar shows a scale; the other one is hidden.
      m_Parameter.m_bUseScaleX=!bVertical;
      m_Parameter.m_bUseScaleY=bVertical;
      
      m_Parameter.m_stScaleCaptX=stUnit;
      m_Parameter.m_stScaleCaptY=stUnit;

      m_Parameter.m_nMaxScaleLinesX=5;
      m_dZScaleOffset=0;
      
      // Three rows of 256 bytes, each row running 0..255, so the stretched bitmap shows every
      // palette index once per row as a colour ramp. A vertical bar gets 256 rows of four
      // bytes instead (a DIB row takes a multiple of 4 bytes), row 0 at the bottom holding 0.
      m_byData=new byte[(bVertical?4:3)*256];
      if(m_byData!=null) 
      {
        // Palette einstellen
        m_Palette=Palette;
        // Daten berechnen
        for(int nPal=0;nPal<(bVertical?4:3);nPal++)
          for(int nDat=0;nDat<256;nDat++)
            m_byData[bVertical?nDat*4+nPal:nPal*256+nDat]=(byte)nDat;
        // 256 wide by 3 high (4 wide by 256 high when vertical), matching the layout of m_byData.
        m_BitmapInfo=bVertical?new CGDIBitmapInfo256(4,256):new CGDIBitmapInfo256(256,3);
        if(m_BitmapInfo!=null) 
        {
          m_BitmapInfo.Palette=m_Palette; 
        }
      }

      // The bar is stretched to fill its frame, so the aspect ratio is not kept.
      m_Parameter.m_bRealAspectXY=false;
      m_bNoHeightChange=true;
    }


    /// <summary>
    /// Skalenhoehe zur physikalischen Einheit
    /// </summary>

    public double dZScale
    {
      set{ m_dZScale=value; }
      get{ return m_dZScale; }
    }

    /// <summary>
    /// Nullabgleich
    /// </summary>

    public double dZScaleOffset
    {
      // Setting the offset redraws at once, while setting dZScale does not; a caller changing
      // dZScale must trigger a redraw itself.
      set{ m_dZScaleOffset=value; Draw(); }
      get{ return m_dZScaleOffset; }
    }

    /// <summary>
    /// Zeichnet die maßstabsgetreue Wiedergabe eines LMICHannel Datenwertes
    /// </summary>

    protected override void OnDraw()
    {
      // Reapplied on every draw so that the axis choice still follows m_bVertical if the base
      // parameters were changed in between.
      m_Parameter.m_bUseScaleX=!m_bVertical;
      m_Parameter.m_bUseScaleY=m_bVertical;

      if(m_bVertical)
      {
        // Scale ends are the raw Z limits mapped linearly: value = dZScale * Z + offset. Example:
        // dZScale 0.5, Z from 0 to 200, offset 10 gives 10..110.
        m_Parameter.m_dMinScaleY=(m_dZScale*m_nMinZValue)+m_dZScaleOffset;
        m_Parameter.m_dMaxScaleY=(m_dZScale*m_nMaxZValue)+m_dZScaleOffset;

        // Keeps a span of at least 0.01 so the axis never gets a zero or inverted range, for
        // example when dZScale is 0 or negative.
        if((m_Parameter.m_dMaxScaleY-m_Parameter.m_dMinScaleY)<0.01)
          m_Parameter.m_dMaxScaleY=m_Parameter.m_dMinScaleY+0.01;

        m_dMinScaleYZ=m_Parameter.m_dMinScaleY;
        m_dMaxScaleYZ=m_Parameter.m_dMaxScaleY;
      }
      else
      {
        m_Parameter.m_dMinScaleX=(m_dZScale*m_nMinZValue)+m_dZScaleOffset;
        m_Parameter.m_dMaxScaleX=(m_dZScale*m_nMaxZValue)+m_dZScaleOffset;

        if((m_Parameter.m_dMaxScaleX-m_Parameter.m_dMinScaleX)<0.01)
          m_Parameter.m_dMaxScaleX=m_Parameter.m_dMinScaleX+0.01;

        m_dMinScaleXZ=m_Parameter.m_dMinScaleX;
        m_dMaxScaleXZ=m_Parameter.m_dMaxScaleX;
      }

      if(m_byData!=null && m_DC != null)
      {
        // The bitmap is inset by half the frame width on each side so that it does not paint over
        // the frame line.
        m_DC.StretchDIBits(m_FrameRect.X+(m_Parameter.m_Draw.m_nFrameWidth/2),
                           m_FrameRect.Y+(m_Parameter.m_Draw.m_nFrameWidth/2),
                           m_FrameRect.Width-m_Parameter.m_Draw.m_nFrameWidth,
                           m_FrameRect.Height-m_Parameter.m_Draw.m_nFrameWidth,
                           m_byData,m_BitmapInfo,GDIRop.SrcCopy);
      }
    }
  }
}
