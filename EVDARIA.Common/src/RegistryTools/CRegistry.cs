/*
 * Reads and writes typed values in registry subkeys ("sections") under one local key per instance.
 * That local key sits below the shared base HKLM\SOFTWARE\<stGlobalBase>. Initialize must succeed
 * before any instance is constructed; otherwise the local key stays null, reads return their
 * defaults and writes do nothing. Reads locate sections through FindSection and never create them.
 * Writes create the section if needed. All errors are swallowed and turned into defaults or null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;

namespace EVDARIA.Common.RegistryTools
{
	public class CRegistry
	{
		private static RegistryKey m_GlobalBase				= null;
		private RegistryKey m_LocalBase						= null;

		private static string m_stGlobalSoftware				= "SOFTWARE";
		/// <summary>
		/// Captured once, from the culture of whichever thread first touches the type.
		/// </summary>
		private static string m_stDecimalSeparator			= Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		/// <summary>
		/// Holds the last result of ReadSectionValues, which that method also returns.
		/// </summary>
		private string[] m_stValues							= null;

		private static bool m_bInitialized					= false;

		/// <summary>
		/// Opens or creates the local key below the shared base. Instances built before Initialize
		/// keep a null key.
		/// </summary>
		public CRegistry(string stLocalBase)
		{
			m_LocalBase = null;
			m_stValues = null;

			if (m_bInitialized) m_LocalBase = m_GlobalBase.CreateSubKey(stLocalBase);
		}

		public string ReadString(string stSec, string stKey, string stDef)
		{
			try
			{
				RegistryKey key = FindSection(stSec);  // stSec gets Checked here !

				if (key == null) return (stDef);

				return (string)key.GetValue(stKey, stDef);
			}
			catch
			{
				return (stDef);
			}
		}

		public bool ReadBool(string stSec, string stKey, bool bDef)
		{
			try
			{
				RegistryKey key = FindSection(stSec);  // stSec gets Checked here !

				if (key == null) return (bDef);

				// WriteBool's SetValue stores the bool as the text "True" or "False", which
				// Convert.ToBoolean reads back.
				return Convert.ToBoolean(key.GetValue(stKey, bDef));
			}
			catch
			{
				return (bDef);
			}
		}

		public int ReadInteger(string stSec, string stKey, int nDef)
		{
			try
			{
				RegistryKey key = FindSection(stSec);  // stSec gets Checked here !

				if (key == null) return (nDef);

				// The cast throws unless the value is stored as a DWORD, and the catch then
				// returns nDef.
				return (int)key.GetValue(stKey, nDef);
			}
			catch
			{
				return (nDef);
			}
		}

		public double ReadFloat(string stSec, string stKey, double dDef)
		{
			try
			{
				RegistryKey key = FindSection(stSec);  // stSec gets Checked here !

				if (key == null) return (dDef);

				// WriteFloat stores the double as text formatted by the current culture, so the
				// text is read here and normalized by StringToDouble.
				string stValue = (string)key.GetValue(stKey, "");

				if (stValue == "") return (dDef);

				double dValue;

				if (StringToDouble(stValue, out dValue) == false)
					return dDef;

				return dValue;
			}
			catch
			{
				return (dDef);
			}
		}

		public void WriteString(string stSec, string stKey, string stValue)
		{
			try
			{
				if (m_LocalBase != null)
				{
					RegistryKey key = m_LocalBase.CreateSubKey(stSec);

					if (key != null)
					{
						key.SetValue(stKey, stValue); // I've decided not to 'Flush' !!!
					}
				}
			}
			catch
			{
			}
		}

		public void WriteBool(string stSec, string stKey, bool bValue)
		{
			try
			{
				if (m_LocalBase != null)
				{
					RegistryKey key = m_LocalBase.CreateSubKey(stSec);

					if (key != null)
					{
						key.SetValue(stKey, bValue); // I've decided not to 'Flush' !!!
					}
				}
			}
			catch
			{
			}
		}

		public void WriteInteger(string stSec, string stKey, int nValue)
		{
			try
			{
				if (m_LocalBase != null)
				{
					RegistryKey key = m_LocalBase.CreateSubKey(stSec);

					if (key != null)
					{
						key.SetValue(stKey, nValue); // I've decided not to 'Flush' !!!
					}
				}
			}
			catch
			{
			}
		}

		public void WriteFloat(string stSec, string stKey, double dValue)
		{
			try
			{
				if (m_LocalBase != null)
				{
					RegistryKey key = m_LocalBase.CreateSubKey(stSec);

					if (key != null)
					{
						key.SetValue(stKey, dValue); // I've decided not to 'Flush' !!!
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Fills stItemList in place, when one is supplied, as well as returning the array. Returns
		/// null when no local key exists or an error occurs.
		/// </summary>
		public string[] ReadSections(List<string> stItemList)
		{
			try
			{
				if (m_LocalBase == null) return null;
				string[] stSections = m_LocalBase.GetSubKeyNames();
				if (stItemList != null)
				{
					stItemList.Clear();
					stItemList.AddRange(stSections);
				}
				return stSections;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns entries such as "Speed=12", or null when the section is missing or holds no
		/// values.
		/// </summary>
		public string[] ReadSectionValues(string stSec)
		{
			try
			{
				RegistryKey key = FindSection(stSec);
				if (key == null) return null;

				string[] stItems = key.GetValueNames();
				if (stItems == null || stItems.Length == 0) return null;

				m_stValues = new string[stItems.Length];
				if (m_stValues == null) return null;

				int i;
				for (i = 0; i < stItems.Length; i++)
				{
					m_stValues[i] = stItems[i] + "=" + Convert.ToString(key.GetValue(stItems[i], ""));
				}
				return m_stValues;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Removes a single value, not a subkey. A missing value makes DeleteValue throw, and the
		/// error is swallowed.
		/// </summary>
		public void DeleteKey(string stSec, string stKey)
		{
			try
			{
				RegistryKey key = FindSection(stSec);
				if (key != null)
				{
					key.DeleteValue(stKey);
				}
			}
			catch
			{
			}
		}

		public void EraseSection(string stSec)
		{
			try
			{
				// DeleteSubKey throws when the section is missing or has child keys, so such
				// sections are left as they are.
				if (m_LocalBase != null) m_LocalBase.DeleteSubKey(stSec);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Each step uses CreateSubKey, so the path is created when missing. A failure at any step
		/// leaves the class uninitialized and returns false.
		/// </summary>
		public static bool Initialize(string stGlobalBase)
		{
			m_bInitialized = false;

			m_GlobalBase = Registry.LocalMachine;

			if (m_GlobalBase == null) return m_bInitialized;
			
			m_GlobalBase = m_GlobalBase.CreateSubKey(m_stGlobalSoftware);

			if (m_GlobalBase == null) return m_bInitialized;

			m_GlobalBase = m_GlobalBase.CreateSubKey(stGlobalBase);

			return m_bInitialized = (m_GlobalBase != null);
		}

		/// <summary>
		/// Matches the section name case-insensitively. Only an existing section is opened, so
		/// reads never create keys.
		/// </summary>
		private RegistryKey FindSection(string stSec)
		{
			if (m_LocalBase == null) return null;
			string[] stSecs = m_LocalBase.GetSubKeyNames();
			if (stSecs == null || stSecs.Length == 0) return null;
			for (int i = 0; i < stSecs.Length; i++)
			{
				if (string.Compare(stSecs[i], stSec, true) == 0)
					return m_LocalBase.CreateSubKey(stSec);
			}
			return null;
		}

		private bool StringToDouble(string stDouble, out double dValue)
		{
			dValue = 0.0;

			if (stDouble == "") return false;

			char cDoubleSeparator = m_stDecimalSeparator[0] == ',' ? '.' : ',';
			int nIndex = stDouble.IndexOf(cDoubleSeparator);

			if (nIndex >= 0)
			{
				char[] charArray = stDouble.ToCharArray();

				unsafe
				{
					fixed (char* PChar = &charArray[nIndex]) 
					{
						*PChar = m_stDecimalSeparator[0];	
					}
				}

				stDouble = "";

				for (int i = 0; i < charArray.Length; i++) 
					stDouble += charArray[i];
			}	

			try
			{
				dValue = Convert.ToDouble(stDouble); 
			}
			catch
			{
				dValue = 0.0;
				return false;
			}

			return true;
		}
	}
}
