/*
 * Keeps calibration data for one scanner, identified by its serial, in a folder named after that
 * serial under the application data path. Load resets the values, then reads scale factors, last
 * brightness and a correction height map from three files, each in its own try block so one bad
 * file falls back to defaults without affecting the others. The static Write saves Instance back
 * to the same three files, but only once a Load with a nonzero serial has set FolderName.
 */
using System;
using System.Linq;
using System.IO;
using System.Globalization;
using System.Xml.Linq;
using Common;

namespace MikroCAD
{
	class ScannerSettings
	{
		private const string ScaleFactorFilename = @"ScaleFactors.xml";
		private const string CorrectionPlaneFilename = @"CorrectionPlane.omc";
		private const string LastSettingsFilename = @"LastSettings.xml";

		public static ScannerSettings Instance { get; private set; }
		static ScannerSettings()
		{
			Instance = new ScannerSettings();
		}

		public string FolderName { get; internal set; }

		public float CorrectionFactorX = 1.0f;
		public float CorrectionFactorY = 1.0f;
		public float CorrectionFactorZ = 1.0f;

		public int LastBrightness = 1;

		public Heightmap CorrectionPlane;

		public ScannerSettings()
		{
			FolderName = "";
		}

		public void Load( uint serial )
		{
			CorrectionFactorX = 1.0f;
			CorrectionFactorY = 1.0f;
			CorrectionFactorZ = 1.0f;
			CorrectionPlane = null;
			FolderName = "";

			// serial is unsigned, so this returns only for 0, leaving FolderName empty and the
			// instance unloaded; LastBrightness is not reset before this point and keeps its
			// previous value.
			if ( serial <= 0 ) return;

			// For serial 1234 this gives the application data path followed by \1234\, ending in a
			// separator so file names can be appended directly.
			FolderName = Common.Paths.ApplicationDataPath() + @"\" + serial.ToString() + @"\";

			using ( new Report.Quiet() )
			{
				Report.Info( "Read scanner specific settings from " + ScannerSettings.Instance.FolderName );
			}

			try
			{
				string content = File.ReadAllText( FolderName + ScaleFactorFilename );
				XDocument doc = XDocument.Parse( content );
				// Invariant culture makes 1.5 parse the same under any locale; a missing element
				// or attribute throws, and the catch below resets all three factors, even those
				// already parsed.
				CorrectionFactorX = float.Parse( doc.Element( "ScaleFactors" ).Attribute( "CorrectionFactorX" ).Value, CultureInfo.InvariantCulture );
				CorrectionFactorY = float.Parse( doc.Element( "ScaleFactors" ).Attribute( "CorrectionFactorY" ).Value, CultureInfo.InvariantCulture );
				CorrectionFactorZ = float.Parse( doc.Element( "ScaleFactors" ).Attribute( "CorrectionFactorZ" ).Value, CultureInfo.InvariantCulture );
			}
			catch ( Exception e )
			{
				CorrectionFactorX = 1.0f;
				CorrectionFactorY = 1.0f;
				CorrectionFactorZ = 1.0f;
				using ( new Report.Quiet() )
				{
					Report.Error( "Cannot read scanner correction factor, reason: " + e.Message );
				}
			}

			try
			{
				string content = File.ReadAllText( FolderName + LastSettingsFilename );
				XDocument doc = XDocument.Parse( content );
				LastBrightness = int.Parse( doc.Element( "LastSettings" ).Attribute( "Brightness" ).Value, CultureInfo.InvariantCulture );
			}
			catch ( Exception e )
			{
				LastBrightness = 1;
				using ( new Report.Quiet() )
				{
					Report.Error( "Cannot read last scanner settings, reason: " + e.Message );
				}
			}

			try
			{
				string file = FolderName + CorrectionPlaneFilename;
				// On any import exception the catch sets the plane back to null, so callers see
				// either an imported map or none.
				CorrectionPlane = new Heightmap();
				if ( Path.GetExtension( file ).ToLower() == ".omc" )
				{
					CorrectionPlane.ImportOMC( file );
				}
				else if ( Path.GetExtension( file ).ToLower() == ".sur" )
				{
					CorrectionPlane.ImportSUR( file );
				}
			}
			catch ( Exception e )
			{
				CorrectionPlane = null;
				using ( new Report.Quiet() )
				{
					Report.Error( "Cannot read scanner correction plane, reason: " + e.Message );
				}
			}
		}

		public static void Write()
		{
			// Without a loaded folder there is no place to write, so nothing is saved.
			if ( !Instance.IsLoaded )
				return;

			using ( new Report.Quiet() )
			{
				Report.Info( "Write scanner specific settings to " + ScannerSettings.Instance.FolderName );
			}

			try
			{
				// Creates the serial folder on first save; the writes that follow rely on it
				// existing.
				Directory.CreateDirectory( ScannerSettings.Instance.FolderName );
				// Write scale factors settings.
				using ( System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create( ScannerSettings.Instance.FolderName + ScaleFactorFilename ) )
				{
					writer.WriteStartElement( "ScaleFactors" );
					writer.WriteStartAttribute( "CorrectionFactorX" );
					// WriteValue emits floats in XML schema form, independent of culture, which
					// matches the invariant parsing in Load.
					writer.WriteValue( Instance.CorrectionFactorX );
					writer.WriteEndAttribute();
					writer.WriteStartAttribute( "CorrectionFactorY" );
					writer.WriteValue( Instance.CorrectionFactorY );
					writer.WriteEndAttribute();
					writer.WriteStartAttribute( "CorrectionFactorZ" );
					writer.WriteValue( Instance.CorrectionFactorZ );
					writer.WriteEndAttribute();
					writer.WriteEndElement();
					writer.Flush();
				}
			}
			catch ( Exception e )
			{
				using ( new Report.Quiet() )
				{
					Report.Error( "Cannot write scanner settings, reason: " + e.Message );
				}
			}

			try
			{
				// Write last scanner settings.
				using ( System.Xml.XmlWriter writer = System.Xml.XmlWriter.Create( ScannerSettings.Instance.FolderName + LastSettingsFilename ) )
				{
					writer.WriteStartElement( "LastSettings" );
					writer.WriteStartAttribute( "Brightness" );
					writer.WriteValue( Instance.LastBrightness );
					writer.WriteEndAttribute();
					writer.WriteEndElement();
					writer.Flush();
				}
			}
			catch ( Exception e )
			{
				using ( new Report.Quiet() )
				{
					Report.Error( "Cannot write last scanner settings, reason: " + e.Message );
				}
			}

			// Write correction plane as OMC (texture / height)
			try
			{
				if ( Instance.CorrectionPlane != null )
				{
					Instance.CorrectionPlane.SaveHeigtmapWithTextureOMC( ScannerSettings.Instance.FolderName + CorrectionPlaneFilename );
				}
				else
				{
					// Removing the file means the next Load finds no plane file; File.Delete does
					// not throw when the file is already absent.
					File.Delete( ScannerSettings.Instance.FolderName + CorrectionPlaneFilename );
				}
			}
			catch ( Exception e )
			{
				using ( new Report.Quiet() )
				{
					Report.Error( "Cannot save correction plane, reason: " + e.Message );
				}
			}
		}

		/// <summary>
		/// FolderName is set only by Load with a nonzero serial, so this is true only after such a
		/// Load.
		/// </summary>
		public bool IsLoaded
		{
			get
			{
				return FolderName != "";
			}
		}
	}
}
