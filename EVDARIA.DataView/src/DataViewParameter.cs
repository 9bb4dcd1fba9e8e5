/*
 * Default drawing and axis settings for a data view: text style, frame and scale drawing, and axis
 * ranges, captions and units. Each struct's Init sets its own defaults and calls Init on the
 * structs it contains, so DataViewParameter.Init fills the whole tree.
 */
using System.Drawing;

namespace EVDARIA.DataView
{
	public struct DataViewParameterText
	{
		public int				m_nSize;
		public Color			m_Color;
		public bool				m_bBold;
		public string			m_stFontName;

		public void Init()
		{
			m_nSize				= 8;
			m_Color				= Color.Black;
			m_bBold				= false;
			m_stFontName		= "Arial";
		}
	}

	public struct DataViewParameterDraw
	{
		public int				m_nFrameWidth;
		public Color			m_FrameColor;
		public int				m_nScaleWidth;
		public int				m_nScaleLength;
		public Color			m_ScaleColor;
		public DataViewParameterText
								m_ScaleText;
		public DataViewParameterText
								m_ScaleCapt;

		public void Init()
		{
			m_nFrameWidth		= 2;
			m_FrameColor		= Color.Black;
			m_nScaleWidth		= 1;
			m_nScaleLength		= 5;
			m_ScaleColor		= Color.Black;
			// Both texts start with identical font settings, so any difference must be set after
			// Init.
			m_ScaleText.Init();
			m_ScaleCapt.Init();
		}
	}

	public struct DataViewParameter
	{
		public bool				m_bFixedScaleX;
		public bool				m_bFixedScaleY;
		public double			m_dMinScaleX;
		public double			m_dMaxScaleX;
		public double			m_dMinScaleY;
		public double			m_dMaxScaleY;
		public DataViewParameterDraw
								m_Draw;
		public Color			m_BackColor;
		public int				m_nMaxScaleLinesX;
		public int				m_nMaxScaleLinesY;
		public bool				m_bRealAspectXY;

		public string			m_stScaleCaptX;
		public string			m_stScaleCaptY;
		public string			m_stUnitX;
		public string			m_stUnitY;

		public bool				m_bUseScaleX;
		public bool				m_bUseScaleY;

		/// <summary>
		/// As a struct, a new DataViewParameter has null strings and zero values until Init runs,
		/// so call it before use.
		/// </summary>
		public void Init()
		{
			// Both scales default to fixed, each spanning 0 to 100.
			m_bFixedScaleX						= m_bFixedScaleY = true;
			m_dMinScaleX						= m_dMinScaleY = 0;
			m_dMaxScaleX						= m_dMaxScaleY = 100;
			m_Draw.Init();
			m_BackColor							= Color.White;
			m_nMaxScaleLinesX					= m_nMaxScaleLinesY = 11;
			m_bRealAspectXY						= true;

			// Units default to empty strings rather than null.
			m_stUnitX							= m_stUnitY = "";
			m_stScaleCaptX						= "X Axis";
			m_stScaleCaptY						= "Y Axis";

			m_bUseScaleX						= m_bUseScaleY = true;
		}
	}
}
