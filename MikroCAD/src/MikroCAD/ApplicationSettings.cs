/*
 * Holds application-wide options in one shared object, Instance, which starts out with the field
 * defaults. ReadSettings replaces Instance with an object deserialized from MikroCAD.xml in the
 * application data folder, and Write serializes it back; both only log failures and never throw.
 * Colors reach the XML through HTML string properties.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Xml.Serialization;
using Common;

namespace MikroCAD
{
	public class ApplicationSettings
	{
		public const int SettingsVersion = 1;

		/// <summary>
		/// XmlSerializer runs the field initializers first, so a file lacking this or any other
		/// element keeps the default shown here.
		/// </summary>
		public int Version = SettingsVersion;

		public uint ScannerSerial = MikroCADDevice.InvalidSerial;

		public int IdleTimeSeconds = 5 * 60;

		public int Cameras_LiveView_Interval = 30;
		public bool Cameras_LiveView_ShowBlownHighlight = true;
		public int Cameras_LiveView_HighlightOverLimit = 255;
		public int Cameras_LiveView_HighlightUnderLimit = 20;

		public int InitialLiveImageZoom = 7;

		public bool AutoFlushLog = true;

		public string CurrentAcquisitionMode = "";

		private Color highLightOverColor = Color.FromArgb( 255, 0, 0 );
		[XmlIgnore]
		public Color HighLightOverColor
		{
			get
			{
				return highLightOverColor;
			}
			set
			{
				highLightOverColor = value;
			}
		}

		/// <summary>
		/// Color itself is ignored by the serializer, so this string carries it; the default
		/// 255,0,0 is written as #FF0000 and parsed back with FromHtml.
		/// </summary>
		[XmlElement( "HighLightOverColor" )]
		public string HighLightOverColorHtml
		{
			get
			{
				return ColorTranslator.ToHtml( highLightOverColor );
			}
			set
			{
				HighLightOverColor = ColorTranslator.FromHtml( value );
			}
		}
		private Color highLightUnderColor = Color.FromArgb( 30, 20, 20 );
		[XmlIgnore]
		public Color HighLightUnderColor
		{
			get
			{
				return highLightUnderColor;
			}
			set
			{
				highLightUnderColor = value;
			}
		}

		[XmlElement( "HighLightUnderColor" )]
		public string HighLightUnderColorHtml
		{
			get
			{
				return ColorTranslator.ToHtml( highLightUnderColor );
			}
			set
			{
				HighLightUnderColor = ColorTranslator.FromHtml( value );
			}
		}


		/// <summary>
		/// Static, so never serialized; ReadSettings and CreateDefault swap in a new object,
		/// leaving any earlier reference holding the old values.
		/// </summary>
		public static ApplicationSettings Instance { get; private set; }

		static ApplicationSettings()
		{
			Instance = new ApplicationSettings();
		}

		public static void ReadSettings()
		{
			using ( new Report.Quiet() )
			{
				Report.Info( "Read settings from " + ApplicationSettings.Filename );
			}
			// If the file is missing, as on first start, or the XML is malformed, Instance keeps
			// its current values.
			try
			{
				using ( FileStream s = new FileStream( Filename, FileMode.Open, FileAccess.Read ) )
				{
					System.Xml.Serialization.XmlSerializer ser = new XmlSerializer( typeof( ApplicationSettings ) );
					Instance = (ApplicationSettings)ser.Deserialize( s );
				}
			}
			catch ( Exception e )
			{
				using ( new Report.Quiet() )
				{
					Report.Info( "Could not read settings, reason: " + e.Message );
				}
			}
		}

		public static void Write()
		{
			using ( new Report.Quiet() )
			{
				Report.Info( "Write settings to " + ApplicationSettings.Filename );
			}
			try
			{
				// FileMode.Create replaces any existing file rather than appending to it.
				using ( FileStream s = new FileStream( Filename, FileMode.Create ) )
				{
					System.Xml.Serialization.XmlSerializer ser = new XmlSerializer( typeof( ApplicationSettings ) );
					ser.Serialize( s, Instance );
				}
			}
			catch ( Exception e )
			{
				using ( new Report.Quiet() )
				{
					Report.Info( "Could not write settings, reason: " + e.Message );
				}
			}
		}

		public static string Filename
		{
			get
			{
				return Common.Paths.ApplicationDataPath() + @"\MikroCAD.xml";
			}
		}

		internal static void CreateDefault()
		{
			Instance = new ApplicationSettings();
		}
	}

}
