namespace EVDARIA.DataView
{
  /// <summary>
  /// One parameter of a dataview-ROI, as shown in an edit box: its type and its value in mm.
  /// </summary>
  public struct ROIParameterItem
  {
    public ROIParameterType m_Type;
    public double m_dValue;

    public ROIParameterItem(ROIParameterType Type)
      : this(Type, 0.0)
    {
    }

    public ROIParameterItem(ROIParameterType Type, double dValue)
    {
      m_Type = Type;
      m_dValue = dValue;
    }
  }
}
