namespace EVDARIA.DataView
{
  using EVDARIA.GDI;
  using System.Drawing;
  using System.Drawing.Drawing2D;

  /// <summary>
  /// Basisklasse für Dataview-Zeichenelemente.
  /// </summary>
  public abstract class CDrawElementBasis 
  {
    /// <summary>
    /// Zeichenkontext
    /// </summary>
    protected CGDIDC m_DC;

    /// <summary>
    /// Pixelrechteck des Diagramms 
    /// </summary>
    protected Rectangle m_ChartRect;

    /// <summary>
    /// Datenrechteck des Diagramms
    /// </summary>
    protected RectangleF m_DataRect;

    /// <summary>
    /// X-Koordinaten-Nullpunkt Diagramm
    /// </summary>
    protected int m_nX0;

    /// <summary>
    /// Y-Koordinaten-Nullpunkt Diagramm
    /// </summary>
    protected int m_nY0;

    /// <summary>
    /// Aufloesung Diagramm, X-Skale
    /// </summary>
    protected double m_dResX;

    /// <summary>
    /// Aufloesung Diagramm, Y-Skale
    /// </summary>
    protected double m_dResY;

    /// <summary>
    /// Konstruktor.
    /// </summary>
    /// <param name="DC">Zeichenkontext.</param>
    public CDrawElementBasis(CGDIDC DC)
    {
      m_DC=DC;
      m_ChartRect=new Rectangle();
      m_DataRect=new RectangleF();
      m_nX0=m_nY0=0;
      m_dResX=m_dResY=1.0;
    }

    /// <summary>
    /// Pixelrechteck des Diagramms 
    /// </summary>
    public Rectangle ChartRect
    {
      set 
      { 
        m_ChartRect.X=value.X;
        m_ChartRect.Y=value.Y;
        m_ChartRect.Width=value.Width;
        m_ChartRect.Height=value.Height;

        // Resolution is only recomputed once both rectangles have a usable size; until then the
        // previous values stay (initially origin 0 and 1 pixel per unit), which avoids dividing by
        // zero.
        if((m_ChartRect.Width>0 && m_ChartRect.Height>0) && ((m_DataRect.Width>1e-10) && (m_DataRect.Height>1e-10)))
        {
          m_nX0=m_ChartRect.X;
          m_nY0=m_ChartRect.Y;
          // Pixels per data unit. Example: chart width 400 px over data width 20 gives 20 px per
          // unit.
          m_dResX=(double)m_ChartRect.Width/(double)m_DataRect.Width;
          m_dResY=(double)m_ChartRect.Height/(double)m_DataRect.Height;
        }
      }
    }

    /// <summary>
    /// Datenrechteck des Diagramms
    /// </summary>

    public RectangleF DataRect
    {
      set 
      { 
        m_DataRect.X=value.X;
        m_DataRect.Y=value.Y;
        m_DataRect.Width=value.Width;
        m_DataRect.Height=value.Height;

        // Same rule as in ChartRect, so the two setters may be called in either order.
        if((m_ChartRect.Width>0 && m_ChartRect.Height>0) && ((m_DataRect.Width>1e-10) && (m_DataRect.Height>1e-10)))
        {
          m_nX0=m_ChartRect.X;
          m_nY0=m_ChartRect.Y;
          m_dResX=(double)m_ChartRect.Width/(double)m_DataRect.Width;
          m_dResY=(double)m_ChartRect.Height/(double)m_DataRect.Height;
        }
      }
    }

    /// <summary>
    /// Konvertiert .Net Zeichenstil in GDI-Zeichenstil
    /// </summary>
    /// <param name="Style">.Net-Zeichenstil</param>
    /// <returns>GDI-Zeichenstil</returns>
    protected GDIPenStyle ConvertPenStyle(DashStyle Style)
    {
      // Dash styles with no GDI counterpart, such as Custom, fall back to solid.
      switch(Style)
      {
        case DashStyle.Solid:      return GDIPenStyle.Solid;
        case DashStyle.Dot:        return GDIPenStyle.Dot;
        case DashStyle.Dash:       return GDIPenStyle.Dash;
        case DashStyle.DashDot:    return GDIPenStyle.DashDot;
        case DashStyle.DashDotDot: return GDIPenStyle.DashDotDot;
      }
      return GDIPenStyle.Solid;
    }

    /// <summary>
    /// Umrechnung X-Datenwert zu X-Pixelwert
    /// </summary>
    protected int GetPixelCoordX(double dX)
    {
      try
      {
        // Data X is measured from the data rectangle's left edge, then scaled and shifted to the
        // chart's pixel origin. Example: Left 5, 20 px per unit, X0 100, dX 7 gives 140.
        dX-=m_DataRect.Left;
        return(int)(dX*m_dResX)+m_nX0;
      }
      catch
      {
        return 0;
      }
    }

    /// <summary>
    /// Umrechnung Y-Datenwert zu Y-Pixelwert
    /// </summary>
    protected int GetPixelCoordY(double dY)
    {
      try
      {
        // Pixel Y grows downward, so the value is flipped against the chart height. Example: Top
        // 0, 10 px per unit, height 200, Y0 50, dY 3 gives 200 - 30 + 50 = 220.
        dY-=m_DataRect.Top;
        return m_ChartRect.Height-(int)(dY*m_dResY)+m_nY0;
      }
      catch
      {
        return 0;
      }
    }

    /// <summary>
    /// Zeichnen.
    /// </summary>
    public abstract void Draw();

    /// <summary>
    /// Zeichenparameter
    /// </summary>
    abstract public object Parameter {get;set;}

    /// <summary>
    /// Parameter zur Position.
    /// </summary>
    abstract public object Position {get;set;}
  }

  /// <summary>
  /// Parameter für das Zeichnen von Ellipsen
  /// </summary>

  public class CDrawElementEllipseParameter 
  {
	/// <summary>
	/// Border used flag
	/// </summary>
    public bool m_bBorder;
	/// <summary>
	/// Border line width, used only if border used flag is true
	/// </summary>
    public int m_nLineWidth;
	/// <summary>
	/// Border line color, used only if border used flag is true
	/// </summary>
    public Color m_LineColor;
	/// <summary>
	/// Border line style, used only if border used flag is true
	/// </summary>
    public DashStyle m_LineStyle;
	/// <summary>
	/// Element filled flag
	/// </summary>
    public bool m_bFill;
	/// <summary>
	/// Element filled color, used only if filled used flag is true
	/// </summary>
    public Color m_BrushColor;
	/// <summary>
	/// Element filled style, used only if filled used flag is true
	/// </summary>
    public GDIBrushStyle m_BrushStyle;

	/// <summary>
	/// Constructor.
	/// </summary>
    public CDrawElementEllipseParameter()
    {
      // By default an ellipse has a thin solid black border and no fill.
      m_bBorder=true;
      m_nLineWidth=1;
      m_LineColor=Color.Black;
      m_LineStyle=DashStyle.Solid;
      m_bFill=false;
      m_BrushColor=Color.Black;
      m_BrushStyle=GDIBrushStyle.Solid;
    }

	/// <summary>
	/// Assign to one other object of the same type.
	/// </summary>
	/// <param name="Par">Other object</param>
    public void Assign(CDrawElementEllipseParameter Par)
    {
      // A null argument leaves every current setting unchanged.
      if(Par!=null)
      {
        m_bBorder=Par.m_bBorder;
        m_nLineWidth=Par.m_nLineWidth;
        m_LineColor=Par.m_LineColor;
        m_LineStyle=Par.m_LineStyle;
        m_bFill=Par.m_bFill;
        m_BrushColor=Par.m_BrushColor;
        m_BrushStyle=Par.m_BrushStyle;
      }
    }
  }

  /// <summary>
  /// Daten zu Ellipse
  /// </summary>

  public class CDrawElementEllipseData 
  {
	/// <summary>
	/// Enclosing rectangle of the ellipse
	/// </summary>
    public RectangleF m_Rect;

	/// <summary>
	/// Assign to one other object of the same type.
	/// </summary>
	/// <param name="Dat">Other object</param>
    public void Assign(CDrawElementEllipseData Dat)
    {
      if(Dat!=null)
      {
        m_Rect=Dat.m_Rect;
      }
    }

	/// <summary>
	/// Assign to a rectangle of the same type.
	/// </summary>
	/// <param name="Rect">Other rectangle object</param>
    public void Assign(RectangleF Rect)
    {
      m_Rect=Rect;
    }
  }

  /// <summary>
  /// Zeichnung einer Ellipse
  /// </summary>
  public class CDrawElementEllipse : CDrawElementBasis 
  {
	/// <summary>
	/// Element parameter
	/// </summary>
    protected CDrawElementEllipseParameter m_Parameter;
	/// <summary>
	/// Element data
	/// </summary>
    protected CDrawElementEllipseData m_Data;

	/// <summary>
	/// Constructor initialize this object.
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
    public CDrawElementEllipse(CGDIDC DC)
      :base(DC)
    {
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
    }

	/// <summary>
	/// Constructor initialize this object.
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="Parameter">Parameter</param>
	public CDrawElementEllipse(CGDIDC DC,CDrawElementEllipseParameter Parameter)
      :base(DC)
    {
      // Each element keeps its own parameter instance and copies from the argument, so later
      // changes to the caller's object have no effect here.
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
      m_Parameter.Assign(Parameter);
    }

	/// <summary>
	/// Constructor initialize this object.
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="Parameter">Parameter</param>
	/// <param name="Rect">Enclosing rectangle of ellipse</param>
    public CDrawElementEllipse(CGDIDC DC,CDrawElementEllipseParameter Parameter,RectangleF Rect)
      :base(DC)
    {
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
      m_Parameter.Assign(Parameter);
      m_Data.Assign(Rect);
    }

	/// <summary>
	/// Constructor initialize this object.
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="Parameter">Parameter</param>
	/// <param name="dX0">Left x pos</param>
	/// <param name="dY0">Top y pos</param>
	/// <param name="dX1">Right x pos</param>
	/// <param name="dY1">Bottom y pos</param>
    public CDrawElementEllipse(CGDIDC DC,CDrawElementEllipseParameter Parameter,double dX0,double dY0,double dX1,double dY1)
      :base(DC)
    {
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
      m_Parameter.Assign(Parameter);
      m_Data.m_Rect.X=(float)dX0;
      m_Data.m_Rect.Y=(float)dY0;
      // Width and height are taken as differences, so passing the corners in swapped order gives
      // negative sizes.
      m_Data.m_Rect.Width=(float)(dX1-dX0);
      m_Data.m_Rect.Height=(float)(dY1-dY0);
    }

	/// <summary>
	/// Constructor initialize this object.
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="Rect">Enclosing rectangle of ellipse</param>
    public CDrawElementEllipse(CGDIDC DC,RectangleF Rect)
      :base(DC)
    {
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
      m_Data.Assign(Rect);
    }

	/// <summary>
	/// Constructor initialize this object.
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="dX0">Left x pos</param>
	/// <param name="dY0">Top y pos</param>
	/// <param name="dX1">Right x pos</param>
	/// <param name="dY1">Bottom y pos</param>
    public CDrawElementEllipse(CGDIDC DC,double dX0,double dY0,double dX1,double dY1)
      :base(DC)
    {
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
      m_Data.m_Rect.X=(float)dX0;
      m_Data.m_Rect.Y=(float)dY0;
      m_Data.m_Rect.Width=(float)(dX1-dX0);
      m_Data.m_Rect.Height=(float)(dY1-dY0);
    }

	/// <summary>
	/// Virtual routine for drawing this object to display
	/// </summary>
    override public void Draw()
    {
      if(m_DC!=null && m_Parameter!=null)
      {
        // The border is always drawn with a null pen unless m_bBorder is set; the brush is always
        // null unless m_bFill is set.
        CGDIPen Pen=new CGDIPen(GDIPenStyle.Null,m_Parameter.m_nLineWidth,m_Parameter.m_LineColor);
        if(m_Parameter.m_bBorder)
          Pen=new CGDIPen(ConvertPenStyle(m_Parameter.m_LineStyle),m_Parameter.m_nLineWidth,m_Parameter.m_LineColor);
        if(Pen!=null) 
          m_DC.Pen=Pen;

        CGDIBrush Brush=new CGDIBrush(GDIBrushStyle.Null,m_Parameter.m_BrushColor);
        if(m_Parameter.m_bFill) 
          Brush=new CGDIBrush(m_Parameter.m_BrushStyle,m_Parameter.m_BrushColor);
        if(Brush!=null) 
          m_DC.Brush=Brush;

        // The corners are converted separately; because Y is flipped, nH-nY is negative when
        // Bottom lies above Top in data units.
        int nX=GetPixelCoordX(m_Data.m_Rect.Left);
        int nY=GetPixelCoordY(m_Data.m_Rect.Top);
        int nW=GetPixelCoordX(m_Data.m_Rect.Right);
        int nH=GetPixelCoordY(m_Data.m_Rect.Bottom);
        Rectangle Rect=new Rectangle(nX,nY,nW-nX,nH-nY);
        m_DC.Ellipse(Rect);
        // Resets the context after drawing so that the pen and brush set here do not carry over to
        // the next element.
        m_DC.Reset();
      }
    }

	/// <summary>
	/// Drawing parameter.
	/// </summary>
    override public object Parameter
    {
      set 
      { 
        // Values of any other type are ignored without an error.
        if((value is CDrawElementEllipseParameter)&& m_Parameter!=null)
        {
          m_Parameter.Assign(value as CDrawElementEllipseParameter);
        }
      }
      get{ return m_Parameter; }
    }

	/// <summary>
	/// Positionization parameter
	/// </summary>
    override public object Position
    {
      set 
      { 
        if((value is CDrawElementEllipseData)&& m_Data!=null)
        {
          m_Data.Assign(value as CDrawElementEllipseData);
        }
      }
      get{ return m_Data; }
    }
  }

  /// <summary>
  /// Daten zu Kreis
  /// </summary>

  public class CDrawElementCircleData
  {
	/// <summary>
	/// Circle middle x-position
	/// </summary>
    public double m_dX0;
	/// <summary>
	/// Circle middle y-position
	/// </summary>
    public double m_dY0;
	/// <summary>
	/// Circle radius
	/// </summary>
    public double m_dRadius;

	/// <summary>
	/// Constructor initialize this object.
	/// </summary>
    public CDrawElementCircleData()
    {
      m_dX0=m_dY0=m_dRadius=0;
    }

	/// <summary>
	/// Assign from Ellipse data.
	/// </summary>
	/// <param name="Dat">Ellipse data object.</param>
    public void FromEllipseData(CDrawElementEllipseData Dat)
    {
      if(Dat!=null)
      {
        // The radius comes from the width alone; any height of a non-circular rectangle is
        // dropped.
        m_dX0=Dat.m_Rect.X+(Dat.m_Rect.Width/2.0f);
        m_dY0=Dat.m_Rect.Y+(Dat.m_Rect.Height/2.0f);
        m_dRadius=Dat.m_Rect.Width/2.0f;
      }
    }

	/// <summary>
	/// Assign to Ellipse data.
	/// </summary>
	/// <param name="Dat">Ellipse data object.</param> 
    public void ToEllipseData(CDrawElementEllipseData Dat)
    {
      if(Dat!=null)
      {
        // Example: centre (10,4) with radius 3 gives a rectangle at (7,1) of size 6 by 6.
        Dat.m_Rect.X=(float)(m_dX0-m_dRadius);
        Dat.m_Rect.Y=(float)(m_dY0-m_dRadius);
        Dat.m_Rect.Width=2.0f*(float)m_dRadius;
        Dat.m_Rect.Height=2.0f*(float)m_dRadius;
      }
    }
  }

  /// <summary>
  /// Zeichnung eines Kreises als Spezialform der Ellipse
  /// </summary>
  public class CDrawElementCircle : CDrawElementEllipse 
  {
	/// <summary>
	/// Constructor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param> 
	public CDrawElementCircle(CGDIDC DC)
      : base(DC) 
    {
      // Replaces the instances already created by the base constructor with fresh ones.
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
    }

	/// <summary>
	/// Constructor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param> 
	/// <param name="Parameter">Element parameter</param>
	public CDrawElementCircle(CGDIDC DC, CDrawElementEllipseParameter Parameter)
      : base(DC) 
    {
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
      m_Parameter.Assign(Parameter);
    }

	/// <summary>
	/// Constructor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param> 
	/// <param name="Parameter">Element parameter</param>
	/// <param name="dX0">Circle middle x-position</param>
	/// <param name="dY0">Circle middle y-position</param>
	/// <param name="dRadius">Circle radius</param>
    public CDrawElementCircle(CGDIDC DC, CDrawElementEllipseParameter Parameter,double dX0,double dY0,double dRadius)
      : base(DC) 
    {
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
      m_Parameter.Assign(Parameter);
      RectangleF Rect=new RectangleF((float)(dX0-dRadius),(float)(dY0-dRadius),2.0f*(float)dRadius,2.0f*(float)dRadius);
      m_Data.Assign(Rect);
    }

	/// <summary>
	/// Constructor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param> 
	/// <param name="dX0">Circle middle x-position</param>
	/// <param name="dY0">Circle middle y-position</param>
	/// <param name="dRadius">Circle radius</param>
    public CDrawElementCircle(CGDIDC DC, double dX0, double dY0, double dRadius)
      : base(DC) 
    {
      m_Parameter=new CDrawElementEllipseParameter();
      m_Data=new CDrawElementEllipseData();
      RectangleF Rect=new RectangleF((float)(dX0-dRadius),(float)(dY0-dRadius),2.0f*(float)dRadius,2.0f*(float)dRadius);
      m_Data.Assign(Rect);
    }

	/// <summary>
	/// Position data.
	/// </summary>
    override public object Position
    {
      // The getter builds a new circle object on every call, so changing it has no effect until it
      // is assigned back through the setter.
      get 
      {
        CDrawElementCircleData Dat=new CDrawElementCircleData();
        if(Dat!=null && m_Data!=null) 
        {
          Dat.FromEllipseData(m_Data);
        }
        return Dat;
      }
      
      set 
      { 
          // Only circle data is accepted here; ellipse data is ignored, unlike in the base class.
          if((value is CDrawElementCircleData)&& m_Data!=null)
          { 
            CDrawElementCircleData Dat=value as CDrawElementCircleData;
            Dat.ToEllipseData(m_Data);
          }
      }
    }
  }

  /// <summary>
  /// Parameter für Datenanzeige Linie
  /// </summary>

  public class CDrawElementLineParameter
  {
    /// <summary>
    /// Linienbreite.
    /// </summary>
    public int m_nLineWidth;

    /// <summary>
    /// Linie Farbe.
    /// </summary>
    public Color m_LineColor;

    /// <summary>
    /// Linie Stil.
    /// </summary>
    public DashStyle m_LineStyle;

    /// <summary>
    /// Konstruktor.
    /// </summary>
    public CDrawElementLineParameter()
    {
      m_nLineWidth=1;
      m_LineColor=Color.Black;
      m_LineStyle=DashStyle.Solid;
    }

    /// <summary>
    /// Attributzuweisung eines anderes=Objektes
    /// </summary>
    /// <param name="Par">Andere Parameter</param>

    public void Assign(CDrawElementLineParameter Par)
    {
      if(Par!=null)
      {
        m_nLineWidth=Par.m_nLineWidth;
        m_LineColor=Par.m_LineColor;
        m_LineStyle=Par.m_LineStyle;
      }
    }
  }

  /// <summary>
  /// Daten für Datenanzeige Linie
  /// </summary>
  public class CDrawElementLineData 
  {
	/// <summary>
	/// Point 0 of line.
	/// </summary>
    public PointF m_P0;
	/// <summary>
	/// Point 1 of line.
	/// </summary>
    public PointF m_P1;

	/// <summary>
	/// Assign to other data.
	/// </summary>
	/// <param name="Dat">Other data object.</param>
    public void Assign(CDrawElementLineData Dat)
    {
      if(Dat!=null)
      {
        m_P0=Dat.m_P0;
        m_P1=Dat.m_P1;
      }
    }
  }

  /// <summary>
  /// Zeichnung einer Linie
  /// </summary>
  public class CDrawElementLine : CDrawElementBasis 
  {
	/// <summary>
	/// Element parameter.
	/// </summary>
    protected CDrawElementLineParameter m_Parameter;

	/// <summary>
	/// Element data.
	/// </summary>
    protected CDrawElementLineData m_Data;

	/// <summary>
	/// Konstruktor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
    public CDrawElementLine(CGDIDC DC)
      :base(DC)
    {
      m_Parameter=new CDrawElementLineParameter();
      m_Data=new CDrawElementLineData();
    }

	/// <summary>
	/// Konstruktor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="Parameter">Parameter</param>
	public CDrawElementLine(CGDIDC DC,CDrawElementLineParameter Parameter)
      :base(DC)
    {
      m_Parameter=new CDrawElementLineParameter();
      m_Data=new CDrawElementLineData();
      m_Parameter.Assign(Parameter);
    }

	/// <summary>
	/// Konstruktor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="Parameter">Parameter</param>
	/// <param name="Data">Data line</param>
    public CDrawElementLine(CGDIDC DC,CDrawElementLineParameter Parameter,CDrawElementLineData Data)
      :base(DC)
    {
      m_Parameter=new CDrawElementLineParameter();
      m_Data=new CDrawElementLineData();
      m_Parameter.Assign(Parameter);
      m_Data.Assign(Data);
    }

	/// <summary>
	/// Konstruktor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="Parameter">Parameter</param>
	/// <param name="dX0">x-pos line start</param>
	/// <param name="dY0">y-pos line start</param>
	/// <param name="dX1">x-pos line end</param>
	/// <param name="dY1">y-pos line end</param>
    public CDrawElementLine(CGDIDC DC,CDrawElementLineParameter Parameter,double dX0,double dY0,double dX1,double dY1)
      :base(DC)
    {
      m_Parameter=new CDrawElementLineParameter();
      m_Data=new CDrawElementLineData();
      m_Parameter.Assign(Parameter);
      
      m_Data.m_P0.X=(float)dX0;
      m_Data.m_P0.Y=(float)dY0;
      m_Data.m_P1.X=(float)dX1;
      m_Data.m_P1.Y=(float)dY1;
    }

	/// <summary>
	/// Konstruktor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="Data">Data Zeichenkontext</param>
    public CDrawElementLine(CGDIDC DC,CDrawElementLineData Data)
      :base(DC)
    {
      m_Parameter=new CDrawElementLineParameter();
      m_Data=new CDrawElementLineData();
      m_Data.Assign(Data);
    }

	/// <summary>
	/// Konstruktor initialize this object
	/// </summary>
	/// <param name="DC">Zeichenkontext</param>
	/// <param name="dX0">x-pos line start</param>
	/// <param name="dY0">y-pos line start</param>
	/// <param name="dX1">x-pos line end</param>
	/// <param name="dY1">y-pos line end</param>
    public CDrawElementLine(CGDIDC DC,double dX0,double dY0,double dX1,double dY1)
      :base(DC)
    {
      m_Parameter=new CDrawElementLineParameter();
      m_Data=new CDrawElementLineData();
      m_Data.m_P0.X=(float)dX0;
      m_Data.m_P0.Y=(float)dY0;
      m_Data.m_P1.X=(float)dX1;
      m_Data.m_P1.Y=(float)dY1;
    }

	/// <summary>
	/// Virtual routine for drawing this elem,ent
	/// </summary>
    override public void Draw()
    {
      if(m_DC!=null && m_Parameter!=null)
      {
        // The pen is chosen from the style, width and colour on every draw.
        CGDIPen Pen=new CGDIPen(ConvertPenStyle(m_Parameter.m_LineStyle),m_Parameter.m_nLineWidth,m_Parameter.m_LineColor);
        if(Pen!=null)
          m_DC.Pen=Pen;

        int nX0=GetPixelCoordX(m_Data.m_P0.X);
        int nY0=GetPixelCoordY(m_Data.m_P0.Y);
        int nX1=GetPixelCoordX(m_Data.m_P1.X);
        int nY1=GetPixelCoordY(m_Data.m_P1.Y);
        m_DC.MoveTo(nX0,nY0);
        m_DC.LineTo(nX1,nY1);
        // Resets the context so that this pen is not reused by other drawing.
        m_DC.Reset();
      }
    }

	/// <summary>
	/// Drawing parameter.
	/// </summary>
    override public object Parameter
    {
      set 
      { 
        if((value is CDrawElementLineParameter)&& m_Parameter!=null)
        {
          m_Parameter.Assign(value as CDrawElementLineParameter);
        }
      }
      get{ return m_Parameter; }
    }

	/// <summary>
	/// Positionization parameter.
	/// </summary>
    override public object Position
    {
      set 
      { 
        if((value is CDrawElementLineData)&& m_Data!=null)
        {
          m_Data.Assign(value as CDrawElementLineData);
        }
      }
      get{ return m_Data; }
    }
  }
}
