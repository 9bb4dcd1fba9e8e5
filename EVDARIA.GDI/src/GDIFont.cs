/*
 * Describes a GDI font with a parameter struct and keeps a native font handle built from it.
 * GDIFontParameter holds every CreateFont argument plus a display color. Init gives "Arial",
 * height -10, default values and black. CGDIFont copies the struct, creates the handle in its
 * constructor and rebuilds it in each setter, deleting the old handle first. The static CreateFont
 * turns degrees into tenths of a degree, splits the style flags into italic, underline and
 * strike-out, and ORs pitch with family. FontColor is only stored; CGDIDC's Font setter applies it
 * to a DC.
 */
using System;
using Native = System.IntPtr;
using System.Drawing;

namespace EVDARIA.GDI
{
    /// <summary>
    /// Value type, so assigning it copies every field.
    /// </summary>
    public struct GDIFontParameter
    {
        public int                  m_nHeight;
        public int                  m_nWidth;
        public double               m_dEscapement;
        public double               m_dOrientation;
        public GDIFontWeight        m_Weight;
        public GDIFontStyle         m_Style;
        public GDIFontCharSet       m_CharSet;
        public GDIFontOutPrecision  m_FontOutPrecision;
        public GDIFontClipPrecision m_FontClipPrecision;
        public GDIFontQuality       m_FontQuality;
        public GDIFontPitch         m_FontPitch;
        public GDIFontFamily        m_FontFamily;
        public string               m_stFontName;
        public System.Drawing.Color m_FontColor;

        /// <summary>
        /// A negative height asks GDI for a character height in logical units, not a cell height.
        /// </summary>
        public void Init()
        {
            m_nHeight = -10;
            m_nWidth = 0;
            m_dEscapement = m_dOrientation = 0.0;
            m_Weight = GDIFontWeight.Normal;
            m_Style = GDIFontStyle.None;
            m_CharSet = GDIFontCharSet.Default;
            m_FontOutPrecision = GDIFontOutPrecision.Default;
            m_FontQuality = GDIFontQuality.Default;
            m_FontPitch = GDIFontPitch.Default;
            m_FontFamily = GDIFontFamily.DontCare;
            m_stFontName = "Arial";
            m_FontColor = Color.Black;
        }

        //Use the topmost dialog algorithm of MSN
        public void SetDeviceDependedHeight(int nSize, int nLogPixelsY)
        {
            //Negate the value that a font with size 10 is equal to the MSN dialog topmost
            m_nHeight = -nSize * nLogPixelsY / 72;
            // Example: size 10 at 96 pixels per inch gives -10*96/72 = -960/72 = -13 after integer
            // division rounds toward zero. Width 0 lets GDI pick a width that fits the height.
            m_nWidth = 0;//Use default
        }
    }

    //Implementation of a GDI font class.
    //Standard values are "Arial" with the height 10.

	public class CGDIFont : CGDIObject
	{
        /// <summary>
        /// A copy held by the font, so changing the caller's struct later does not affect it.
        /// </summary>
        private GDIFontParameter m_Parameter;

		public CGDIFont()
			: base()
		{
			// Default parameters are filled in before the native font is made.
			m_Parameter.Init();
			CreateFont();
		}

        public CGDIFont(GDIFontParameter Parameter)
			: base()
		{
            // The struct is copied as is; no defaults are filled in.
            m_Parameter = Parameter;
            CreateFont();
		}

		//If an new font is created -> recreate the last one
		unsafe public bool CreateFont()
        {
            // The previous handle is deleted before the new one is made, so a failed creation
            // leaves m_hObject at zero and returns false.
            DeleteGDIObject();//Delete old font

            return ((m_hObject = CreateFont(ref m_Parameter))!=(Native)0);
        }

        public static Native CreateFont(ref GDIFontParameter Parameter)
        {
			// Escapement and orientation are given in degrees and sent in tenths: 45.5 becomes
			// 455, and the cast truncates any finer part.
			return CGDIImport.CreateFont(	Parameter.m_nHeight,
                                            Parameter.m_nWidth,
                                            (int)(Parameter.m_dEscapement * 10.0),
                                            (int)(Parameter.m_dOrientation * 10.0),
                                            (int)Parameter.m_Weight,
                                            (0 == (Parameter.m_Style & GDIFontStyle.Italic)) ? 0u : 1u,
                                            (0 == (Parameter.m_Style & GDIFontStyle.Underline)) ? 0u : 1u,
                                            (0 == (Parameter.m_Style & GDIFontStyle.StrikeOut)) ? 0u : 1u,
                                            (uint)Parameter.m_CharSet,
                                            (uint)Parameter.m_FontOutPrecision,
                                            (uint)Parameter.m_FontClipPrecision,
                                            (uint)Parameter.m_FontQuality,
                                            (uint)Parameter.m_FontPitch | (uint)Parameter.m_FontFamily,
                                            Parameter.m_stFontName);
        }

		/// <summary>
		/// Changes only the stored height; the native font keeps its old height until CreateFont()
		/// or one of the setters runs.
		/// </summary>
		public void SetDeviceDependedHeight(int nSize, int nLogPixelsY)
		{
			m_Parameter.SetDeviceDependedHeight(nSize, nLogPixelsY);
		}

		//-------------------------------------------------
		//Helper properties to access font values easier
		//-------------------------------------------------
		public int nHeight
		{
			get
			{
				return m_Parameter.m_nHeight;
			}
			// This setter and the ones below rebuild the native font at once, so each assignment
			// makes a new handle; a CGDIDC must have Font set again to use the new one.
			set
			{
				m_Parameter.m_nHeight = value;
				CreateFont();
			}
		}

		public int nWidth
		{
			get
			{
				return m_Parameter.m_nWidth;
			}
			set
			{
				m_Parameter.m_nWidth = value;
				CreateFont();
			}
		}

		public double dEscapement
		{
			get
			{
				return m_Parameter.m_dEscapement;
			}
			set
			{
				m_Parameter.m_dEscapement = value;
				CreateFont();
			}
		}

		public double dOrientation
		{
			get
			{
				return m_Parameter.m_dOrientation;
			}
			set
			{
				m_Parameter.m_dOrientation = value;
				CreateFont();
			}
		}

		public GDIFontWeight Weight
		{
			get
			{
				return m_Parameter.m_Weight;
			}
			set
			{
				m_Parameter.m_Weight = value;
				CreateFont();
			}
		}

		public bool bItalic
		{
			get
			{
				return (0 != (m_Parameter.m_Style & GDIFontStyle.Italic));
			}
			set
			{
                // Sets or clears only the Italic bit and keeps the other style flags.
                if (value) { m_Parameter.m_Style |= GDIFontStyle.Italic; }
                else { m_Parameter.m_Style &= ~GDIFontStyle.Italic; }
				CreateFont();
			}
		}

		public bool bUnterline
		{
			get
			{
                return (0 != (m_Parameter.m_Style & GDIFontStyle.Underline));
			}
			set
			{
                // Same bit handling for Underline.
                if (value) { m_Parameter.m_Style |= GDIFontStyle.Underline; }
                else { m_Parameter.m_Style &= ~GDIFontStyle.Underline; }
				CreateFont();
			}
		}

		public bool bStrikeOut
		{
			get
			{
                return (0 != (m_Parameter.m_Style & GDIFontStyle.StrikeOut));
			}
			set
			{
                // Same bit handling for StrikeOut.
                if (value) { m_Parameter.m_Style |= GDIFontStyle.StrikeOut; }
                else { m_Parameter.m_Style &= ~GDIFontStyle.StrikeOut; }
				CreateFont();
			}
		}

		public GDIFontCharSet CharSet
		{
			get
			{
				return m_Parameter.m_CharSet;
			}
			set
			{
				m_Parameter.m_CharSet = value;
				CreateFont();
			}
		}

		public GDIFontOutPrecision OutPrecision
		{
			get
			{
				return m_Parameter.m_FontOutPrecision;
			}
			set
			{
				m_Parameter.m_FontOutPrecision = value;
				CreateFont();
			}
		}

		public GDIFontClipPrecision ClipPrecision
		{
			get
			{
				return m_Parameter.m_FontClipPrecision;
			}
			set
			{
				m_Parameter.m_FontClipPrecision = value;
				CreateFont();
			}
		}

		public GDIFontQuality Quality
		{
			get
			{
				return m_Parameter.m_FontQuality;
			}
			set
			{
				m_Parameter.m_FontQuality = value;
				CreateFont();
			}
		}

		public GDIFontPitch Pitch
		{
			get
			{
				return m_Parameter.m_FontPitch;
			}
			set
			{
				m_Parameter.m_FontPitch = value;
				CreateFont();
			}
		}

		public GDIFontFamily Family
		{
			get
			{
				return m_Parameter.m_FontFamily;
			}
			set
			{
				m_Parameter.m_FontFamily = value;
				CreateFont();
			}
		}

		public string stFontName
		{
			get
			{
				return m_Parameter.m_stFontName;
			}
			set
			{
				m_Parameter.m_stFontName = value;
				CreateFont();
			}
		}

        //You have to set the color on the DC you want to display the text on
        //See CGDIDC.Font
        //This is not done automatically because of a better implementation
        public System.Drawing.Color FontColor
        {
            // Does not rebuild the font, since color is not a CreateFont argument.
            set
            {
                m_Parameter.m_FontColor = value;
            }
            get
            {
                return m_Parameter.m_FontColor;
            }
        }
	}
}
