/*
 * Builds colour lookup tables of System.Drawing colours. The base class owns an array that Create
 * allocates and resets to opaque black. Its indexer reads and writes entries, and a set-only
 * property rewrites the alpha of every entry. Each derived class calls Create(256) in its
 * constructor and then overwrites every entry with a ramp based on its position, so entry i maps a
 * value from 0 to 255 to a colour. The rainbow table divides that range into bands after a black
 * entry 0.
 */
using System.Drawing;

namespace EVDARIA.GDI
{
    public class CGDIPalette
    {
        /// <summary>
        /// Colour entries, null until Create receives a positive count; derived constructors fill
        /// this array right after calling Create.
        /// </summary>
        protected Color[] m_Color;

        public CGDIPalette()
        {
            m_Color = null;
        }

        public CGDIPalette(int nNumItems)
        {
            m_Color = null;
            Create(nNumItems);
        }

        /// <summary>
        /// A count of zero or less allocates nothing, but an array already held is kept and still
        /// reset to black by the loop below.
        /// </summary>
        public void Create(int nNumItems)
        {
            if (nNumItems > 0)
            {
                m_Color = new Color[nNumItems];
            }
            if (m_Color != null)
            {
                for (int i = 0; i < m_Color.Length; i++)
                {
                    m_Color[i] = Color.FromArgb(255, 0, 0, 0);
                }
            }
        }

        public Color this[int nIndex]
        {
            set
            {
                // Indices at or above the current length are ignored.
                if (nIndex < m_Color.Length)
                {
                    m_Color[nIndex] = value;
                }
            }
            get
            {
                // A missing array or an index outside 0 to Length-1 reads as opaque black instead
                // of throwing.
                if ((m_Color == null) || (nIndex < 0) || (nIndex >= m_Color.Length))
                {
                    return Color.FromArgb(255, 0, 0, 0);
                }
                return m_Color[nIndex];
            }
        }

        public int nNumItems
        {
            get
            {
                if (m_Color == null)
                {
                    // An uncreated palette reports zero entries.
                    return 0;
                }
                return m_Color.Length;
            }
        }

        public byte byAlpha
        {
            set
            {
                if (m_Color != null)
                {
                    for (uint i = 0; i < m_Color.Length; i++)
                    {
                        // Keeps each entry's red, green and blue and replaces only its alpha, so
                        // setting 128 makes the whole table half transparent.
                        m_Color[i] = System.Drawing.Color.FromArgb(value, m_Color[i].R, m_Color[i].G, m_Color[i].B);
                    }
                }
            }
        }
    }

    public class CGDIPaletteGray256 : CGDIPalette
    {
        public CGDIPaletteGray256()
        {
            Create(256);
            if (m_Color != null)
            {
                for (int i = 0; i < m_Color.Length; i++)
                {
                    // Equal channels give gray, for example i = 128 gives (128, 128, 128).
                    m_Color[i] = Color.FromArgb(255, i, i, i);
                }
            }
        }
    }

    public class CGDIPaletteRed256 : CGDIPalette
    {
        public CGDIPaletteRed256()
        {
            Create(256);
            if (m_Color != null)
            {
                for (int i = 0; i < m_Color.Length; i++)
                {
                    m_Color[i] = Color.FromArgb(255, i, 0, 0);
                }
            }
        }
    }

    public class CGDIPaletteGreen256 : CGDIPalette
    {
        public CGDIPaletteGreen256()
        {
            Create(256);
            if (m_Color != null)
            {
                for (int i = 0; i < m_Color.Length; i++)
                {
                    m_Color[i] = Color.FromArgb(255, 0, i, 0);
                }
            }
        }
    }

    public class CGDIPaletteBlue256 : CGDIPalette
    {
        public CGDIPaletteBlue256()
        {
            Create(256);
            if (m_Color != null)
            {
                for (int i = 0; i < m_Color.Length; i++)
                {
                    m_Color[i] = Color.FromArgb(255, 0, 0, i);
                }
            }
        }
    }

    public class CGDIPaletteYellow256 : CGDIPalette
    {
        public CGDIPaletteYellow256()
        {
            Create(256);
            if (m_Color != null)
            {
                for (int i = 0; i < m_Color.Length; i++)
                {
                    m_Color[i] = Color.FromArgb(255, i, i, 0);
                }
            }
        }
    }

    public class CGDIPaletteFuchsia256 : CGDIPalette
    {
        public CGDIPaletteFuchsia256()
        {
            Create(256);
            if (m_Color != null)
            {
                for (int i = 0; i < m_Color.Length; i++)
                {
                    m_Color[i] = Color.FromArgb(255, i, 0, i);
                }
            }
        }
    }

    public class CGDIPaletteAqua256 : CGDIPalette
    {
        public CGDIPaletteAqua256()
        {
            Create(256);
            if (m_Color != null)
            {
                for (int i = 0; i < m_Color.Length; i++)
                {
                    m_Color[i] = Color.FromArgb(255, 0, i, i);
                }
            }
        }
    }

    public class CGDIPaletteRainbow256 : CGDIPalette
    {
        public CGDIPaletteRainbow256()
        {
            Create(256);
            if (m_Color != null)
            {
                for (int i = 0; i < m_Color.Length; i++)
                {
                    // Bands: 0 is black; 1 to 51 raise blue from 104 to 254; 52 to 103 raise green
                    // from 0 to 153 while blue falls from 255 to 0; 104 to 155 raise red from 0 to
                    // 255 while green falls from 153 to 0.
                    if (i == 0)
                    {
                        // black background
                        m_Color[i] = Color.FromArgb(255, 0, 0, 0);
                    }
                    else if (i < 52)
                    {
                        // dark blue
                        m_Color[i] = Color.FromArgb(255, 0, 0, 3 * i + 101);
                    }
                    else if (i < 52 + 52)
                    {
                        // purple
                        m_Color[i] = Color.FromArgb(255, 0, (3 * (i - 52)), 255 - 5 * (i - 52));
                    }
                    else if (i < 104 + 52)
                    {
                        // orange, or tan
                        m_Color[i] = Color.FromArgb(255, 5 * (i - 104), 153 - 3 * (i - 104), 0);
                    }
                    else if (i < 156 + 52)
                    {
                        // Red stays at 255 while green rises from 0 to 255 (i = 207 gives 5 * 51 =
                        // 255), so the colour moves from red to yellow.
                        m_Color[i] = Color.FromArgb(255, 255, 5 * (i - 156), 0);
                    }
                    else
                    {
                        // Covers the last 48 entries, i = 208 to 255, with red and green at 255
                        // and blue from 24 to 71, which keeps every channel within byte range.
                        m_Color[i] = Color.FromArgb(255, 255, 255, 24 + (i - 208));
                    }
                }
            }
        }
    }
}
