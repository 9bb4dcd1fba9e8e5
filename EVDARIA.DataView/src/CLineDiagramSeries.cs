namespace EVDARIA.DataView
{
  using EVDARIA.GDI;
  using System;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Collections.Generic;

  /// <summary>
  /// Klasse eine Zeitreihe in einem Liniediagramm.
  /// </summary>
  public class CLineDiagramSeries 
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
    /// Datenliste der Daten
    /// </summary>
    protected List<TLineDiagramSeriesDataItem> m_DataList;

    /// <summary>
    /// Linienfarbe.
    /// </summary>
    protected Color m_LineColor;

    /// <summary>
    /// Linienbreite.
    /// </summary>
    protected int m_nLineWidth;

    /// <summary>
    /// Linienstyle.
    /// </summary>
    protected DashStyle m_LineDashStyle;

    /// <summary>
    /// Markerklasse
    /// </summary>
    protected CLineDiagramSeriesMarker m_Marker;

    /// <summary>
    /// Konstruktor
    /// </summary>
    /// <param name="DC">Zeichenkontext</param>
    /// <param name="LineColor">Linienfarbe</param>
    /// <param name="nLineWidth">Linienbreite</param>
    /// <param name="LineDashStyle">Linienzeichenstil</param>
    public CLineDiagramSeries(CGDIDC DC, Color LineColor,int nLineWidth=1,DashStyle LineDashStyle=DashStyle.Solid)
    {
      // Marker is off until SetMarker or MarkerParameter turns it on.
      m_DC=DC;
      m_ChartRect=new Rectangle();
      m_DataRect=new RectangleF();
      m_DataList=new List<TLineDiagramSeriesDataItem>();
      m_LineColor=LineColor;
      m_nLineWidth=nLineWidth;
      m_LineDashStyle=LineDashStyle;
      m_nX0=m_nY0=0;
      m_dResX=m_dResY=1.0;
      m_Marker=null;
    }

    /// <summary>
    /// Datenliste leeren.
    /// </summary>
    public void Clear()
    {
      if(m_DataList!=null) 
        m_DataList.Clear();
    }

    /// <summary>
    /// Hinzufügen eines Wertepaares an die Datenliste.
    /// Die Sortierung der Liste richtet sich nach dem X-Wert.
    /// </summary>
    /// <param name="Data">Wertepaar.</param>
    public void AddItem(TLineDiagramSeriesDataItem Data)
    {
      // Goes through the sorted insert so that the list keeps ascending X order.
      AddItem(Data.m_dXValue,Data.m_dYValue);
    }

    /// <summary>
    /// Hinzufügen eines Wertepaares an die Datenliste.
    /// Die Sortierung der Liste richtet sich nach dem X-Wert.
    /// </summary>
    /// <param name="dX">X-Wert</param>
    /// <param name="dY">Y-Wert</param>
   public void AddItem(double dX,double dY)
   {
      try
      {
        if(m_DataList!=null)
        {
          TLineDiagramSeriesDataItem Data;
          Data.m_dXValue=dX;
          Data.m_dYValue=dY;
          
          // Example: list X 1,3 and new X 2 gives 1,2,3.
          for(int i=0;i<m_DataList.Count;i++)
          {
            // gleicher Wert
            if(Math.Abs(dX-m_DataList[i].m_dXValue)<1e-10)
            {
              // X values closer than 1e-10 count as the same point, and the new Y replaces the old
              // one.
              m_DataList.RemoveAt(i);
              m_DataList.Insert(i,Data);
              return;
            }
            // Anfang
            if(i==0 && dX<m_DataList[0].m_dXValue) 
            {
              m_DataList.Insert(0,Data);
              return;
            }
            // Nächster Wert ist größer
            else if(i+1<m_DataList.Count && dX<m_DataList[i+1].m_dXValue)
            {
              m_DataList.Insert(i+1,Data);
              return;
            }
          }
          // Reached when no earlier slot fits, which keeps a larger X at the end.
          m_DataList.Add(Data);
        }
      }
      catch
      {
      }
    }
   
    /// <summary>
    /// Setze Lineseriesmarker.
    /// </summary>
    /// <param name="Type">Markertyp</param>
    /// <param name="Color">Markerfarbe</param>
    /// <param name="nSize">Markergröße</param>
    public void SetMarker(LineDiagramSeriesMarkerType Type, Color Color, int nSize=5)
    {
      // Unknown types leave the series without a marker.
      m_Marker=null;
      switch(Type) 
      {
        case LineDiagramSeriesMarkerType.Cross:
          m_Marker=new CLineDiagramSeriesMarkerCross(m_DC,Color,nSize);
          break;
        case LineDiagramSeriesMarkerType.Square:
          m_Marker=new CLineDiagramSeriesMarkerSquare(m_DC,Color,nSize);
          break;
        case LineDiagramSeriesMarkerType.Circle:
          m_Marker=new CLineDiagramSeriesMarkerCircle(m_DC,Color,nSize);
          break;
        case LineDiagramSeriesMarkerType.Diamond:
          m_Marker=new CLineDiagramSeriesMarkerDiamond(m_DC,Color,nSize);
          break;
      }
    }
    
    /// <summary>
    /// Zeichnen.
    /// </summary>
    public void Draw()
    {
      try
      {
        if(m_DC!=null)
        {
          // The pen has to be set before the first line segment is drawn.
          SetDrawParameter();
          bool bFirst=true;
          // Linien
          for(int i=1;i<m_DataList.Count;i++)
          {
            // Koord. 0
            int nX0=GetPixelCoordX(m_DataList[i-1].m_dXValue);
            int nY0=GetPixelCoordY(m_DataList[i-1].m_dYValue);
            // Koord. 1
            int nX1=GetPixelCoordX(m_DataList[i].m_dXValue);
            int nY1=GetPixelCoordY(m_DataList[i].m_dYValue);
            // nur, wenn im sichtbaren Bereich
            if(!((nX0<m_ChartRect.Left && nX1<m_ChartRect.Left) || (nY0<m_ChartRect.Top && nY1<m_ChartRect.Top) ||
                 (nX0>m_ChartRect.Right && nX1>m_ChartRect.Right) || (nY0>m_ChartRect.Bottom && nY1>m_ChartRect.Bottom)))
            {
              // MoveTo is issued before the first visible segment and again after a skipped
              // gap, so no line joins across the hidden part.
              if(bFirst)
                m_DC.MoveTo(nX0,nY0);
              bFirst=false;
              m_DC.LineTo(nX1,nY1);
            }
            else
              bFirst=true;
          }
          m_DC.Reset();
        
          // Marker
          if(m_Marker!=null) 
          {
            // Markers are drawn for every point, including those outside the chart rectangle.
            for(int k=0;k<m_DataList.Count;k++)
            {
              int nX=GetPixelCoordX(m_DataList[k].m_dXValue);
              int nY=GetPixelCoordY(m_DataList[k].m_dYValue);
              m_Marker.Draw(nX,nY);
            }
          }
        }
      }
      catch
      {
      }
    }
    
    /// <summary>
    /// Markerparameter.
    /// </summary>
    public CLineDiagramSeriesMarkerParameter MarkerParameter
    {
      set 
      { 
        // Null turns the marker off.
        if(value==null)
        {
          m_Marker=null;
          return;
        }
        SetMarker(value.m_Type,value.m_Color,value.m_nSize);
      }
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
    /// Kleinster X-Datenwert
    /// </summary>
    public double dMinValueX
    {
      get
      { 
        try
        {
          // An empty list reports 0 for every extreme, which cannot be told apart from real data
          // at 0.
          if(m_DataList==null || m_DataList.Count==0)
            return 0;
          // Relies on the ascending X order kept by AddItem, so the first and last entries are the
          // extremes.
          return m_DataList[0].m_dXValue; 
        }
        catch
        {
          return 0;
        }
      }
    }

    /// <summary>
    /// Größter X-Datenwert
    /// </summary>
    public double dMaxValueX
    {
      get
      { 
        try
        {
        if(m_DataList==null || m_DataList.Count==0)
            return 0;
          return m_DataList[m_DataList.Count-1].m_dXValue; 
        }
        catch
        {
          return 0;
        }
      }
    }
    
    /// <summary>
    /// Kleinster Y-Datenwert
    /// </summary>
    public double dMinValueY
    {
      get
      { 
        try
        {
          if(m_DataList==null || m_DataList.Count==0)
            return 0;
          // Y is not sorted, so every entry is scanned.
          double dY=double.MaxValue;
          for(int i=0;i<m_DataList.Count;i++)
            if(m_DataList[i].m_dYValue<dY) 
              dY=m_DataList[i].m_dYValue;
          return dY;
        }
        catch
        {
          return 0;
        }
      }
    }
    
    /// <summary>
    /// Größter Y-Datenwert
    /// </summary>
    public double dMaxValueY
    {
      get
      { 
        try
        {
          if(m_DataList==null || m_DataList.Count==0)
            return 0;
          double dY=double.MinValue;
          for(int i=0;i<m_DataList.Count;i++)
            if(m_DataList[i].m_dYValue>dY) 
              dY=m_DataList[i].m_dYValue;
          return dY;
        }
        catch
        {
          return 0;
        }
      }
    }

    /// <summary>
    /// Umrechnung X-Datenwert zu X-Pixelwert
    /// </summary>
    protected int GetPixelCoordX(double dX)
    {
      try
      {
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
        dY-=m_DataRect.Top;
        return m_ChartRect.Height-(int)(dY*m_dResY)+m_nY0;
      }
      catch
      {
        return 0;
      }
    }

    /// <summary>
    /// Zeichenparameter einstellen.
    /// </summary>
    protected void SetDrawParameter()
    {
      // Same mapping as ConvertPenStyle in the element classes; unknown styles stay solid.
      CGDIPen Pen=new CGDIPen();
      if(Pen!=null) 
      {
        Pen.Color=m_LineColor;
        Pen.nWidth=m_nLineWidth;
        Pen.Style=GDIPenStyle.Solid;
        switch(m_LineDashStyle) 
        {
          case DashStyle.Solid:      Pen.Style=GDIPenStyle.Solid;     break;
          case DashStyle.Dot:        Pen.Style=GDIPenStyle.Dot;       break;
          case DashStyle.Dash:       Pen.Style=GDIPenStyle.Dash;      break;
          case DashStyle.DashDot:    Pen.Style=GDIPenStyle.DashDot;   break;
          case DashStyle.DashDotDot: Pen.Style=GDIPenStyle.DashDotDot;break;
        }
        if(m_DC!=null) m_DC.Pen=Pen;
      }
    }
  }
}
