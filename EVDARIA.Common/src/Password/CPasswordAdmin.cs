/*
 * Keeps one password per access level and sets the process-wide current level, which raises
 * PasswordChanged when it changes. Entries start as built-in defaults. When a file name is given,
 * Read overwrites them with stored entries, and Write saves every entry except SuperUser. The file
 * is stored scrambled: Read unscrambles it in place, reads it, then scrambles it again. Write
 * saves plain bytes and then scrambles them. Both leave the file hidden, and any file error is
 * swallowed, so callers get no failure signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace EVDARIA.Common.Password
{
	public class CPasswordAdmin
	{
		public delegate void PasswordChangedDlg(PasswordLevel PWLevel);
		public static event PasswordChangedDlg PasswordChanged;
		/// <summary>
		/// Shared by every instance, so it starts at User no matter which password list is loaded.
		/// </summary>
		private static PasswordLevel	m_CurrentPasswordLevel = PasswordLevel.User;
		
		private const string			m_stPasswordSuperUser = "SUPERUSER_PASSWORD_PLACEHOLDER";

		private List<PasswordItem>		m_PasswordList;
		
		private string					m_stFileName;

		/// <summary>
		/// Read runs after the defaults are built, so stored entries replace them. A missing file
		/// is first created from the defaults. An empty name keeps everything in memory.
		/// </summary>
		public CPasswordAdmin(string stFileName = "")
		{
			m_stFileName = stFileName;
			m_PasswordList = new List<PasswordItem>();

			if (m_PasswordList != null)
			{
				PasswordItem Item = new PasswordItem(PasswordLevel.User, "");
				m_PasswordList.Add(Item);

				Item = new PasswordItem(PasswordLevel.Adjust, "a");
				m_PasswordList.Add(Item);

				Item = new PasswordItem(PasswordLevel.Admin, "b");
				m_PasswordList.Add(Item);

				Item = new PasswordItem(PasswordLevel.SuperUserCustom, "superuser");
				m_PasswordList.Add(Item);
				
				Item = new PasswordItem(PasswordLevel.SuperUser, m_stPasswordSuperUser);
				m_PasswordList.Add(Item);
			}

			if (m_stFileName == "") return;
			if (!File.Exists(m_stFileName))Write();
			Read();
		}

		public static PasswordLevel CurrentPasswordLevel
		{
			get
			{
				return m_CurrentPasswordLevel;
			}

			// The handler runs before the field is assigned, so reading CurrentPasswordLevel
			// inside it still gives the old level. Setting the same level raises nothing.
			set
			{
				if (PasswordChanged != null)
				{
					if (m_CurrentPasswordLevel != value)
					{
						PasswordChanged(value);
					}
				}
				m_CurrentPasswordLevel = value;
			}
		}

		public string GetPassword(PasswordLevel PWLevel)
		{
			string stPassword = "";

			if (m_PasswordList == null) return stPassword;

			// Scans from the end, so the last entry with this level wins. Returns "" when the
			// level is absent.
			for (int i = m_PasswordList.Count - 1; i >= 0; i--)
			{
				if (m_PasswordList[i].m_Level == PWLevel)
				{
					stPassword = m_PasswordList[i].m_stPassword; ;
					break;
				}
			}

			return stPassword;
		}

		/// <summary>
		/// With the defaults, "a" gives Adjust. An empty or unknown password gives User, because
		/// User's default password is "" and no match also falls back to User.
		/// </summary>
		public PasswordLevel GetPasswordLevel(string stPassword)
		{
			PasswordLevel Level = PasswordLevel.User;

			if (m_PasswordList == null) return Level;

			for (int i = m_PasswordList.Count - 1; i >= 0; i--)
			{
				if (m_PasswordList[i].m_stPassword == stPassword)
				{
					Level = m_PasswordList[i].m_Level;
					break;
				}
			}

			return Level;
		}

		/// <summary>
		/// Changes only the first entry with this level and does not save. Call Write to persist
		/// the change.
		/// </summary>
		public void SetNewPassword(PasswordLevel Level, string stPassword)
		{
			if (m_PasswordList != null)
			{
				for (int i = 0; i < m_PasswordList.Count; i++)
				{
					if (m_PasswordList[i].m_Level == Level)
					{
						PasswordItem Item = m_PasswordList[i];

						Item.m_stPassword = stPassword;

						m_PasswordList[i] = Item;
						break;
					}
				}
			}
		}

		public void Write()
		{
			if (m_stFileName == "") return;

			try
			{
				FileStream fs = new FileStream(m_stFileName, FileMode.Create, FileAccess.Write);

				if (fs != null)
				{
					BinaryWriter w = new BinaryWriter(fs);
					
					if (w != null)
					{
						// The count header must match the number of items written below, so it
						// skips SuperUser in the same way.
						w.Write(m_PasswordList.Count(Item => Item.m_Level != PasswordLevel.SuperUser));
						
						for (int i = 0; i < m_PasswordList.Count; i++)
						{
							if (m_PasswordList[i].m_Level != PasswordLevel.SuperUser)
							{
								m_PasswordList[i].Write(w);
							}
						}
						
						w.Flush();
						w.Close();
					}
					
					fs.Close();
				}
				Encrypt();
				File.SetAttributes(m_stFileName, File.GetAttributes(m_stFileName) | FileAttributes.Hidden);
			}
			catch
			{
			}
		}

		public void Read()
		{
			if (m_stFileName == "") return;

			try
			{
				Decrypt();
				FileStream fs = new FileStream(m_stFileName, FileMode.Open, FileAccess.Read);

				if (fs != null)
				{
					BinaryReader reader = new BinaryReader(fs);

					if (reader != null)
					{
						// The stored count drives the loop. A stored SuperUser entry is ignored,
						// so the built-in SuperUser password cannot be replaced from the file.
						int nSize = reader.ReadInt32();

						for (int i = 0; i < nSize; i++)
						{
							PasswordItem Item = new PasswordItem();

							if (Item.Read(reader))
							{
								for (int j = 0; j < m_PasswordList.Count; j++)
								{
									if (m_PasswordList[j].m_Level == Item.m_Level && Item.m_Level != PasswordLevel.SuperUser)
									{
										m_PasswordList[j] = Item;
									}
								}
							}
						}
						
						reader.Close();
					}

					fs.Close();
				}
				Encrypt();
				File.SetAttributes(m_stFileName, File.GetAttributes(m_stFileName) | FileAttributes.Hidden);
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Returns false when no entry has this level.
		/// </summary>
		public bool HasPasswordChanged(PasswordLevel Level, string stPassword)
		{
			if (m_PasswordList == null) return false;
			
			for (int i = 0; i < m_PasswordList.Count; i++)
			{
				if (m_PasswordList[i].m_Level == Level && m_PasswordList[i].m_stPassword != stPassword) 
				{
					return true;
				}
			}
		  
			return false;
		}

		/// <summary>
		/// Replaces every entry with the same level, not just the first.
		/// </summary>
		public void ChangePasswordItem(PasswordItem Item)
		{
			if (m_PasswordList == null) return;

			for (int i = 0; i < m_PasswordList.Count; i++)
			{
				if (m_PasswordList[i].m_Level == Item.m_Level)
				{
					m_PasswordList[i] = Item;
				}
			}   
		}

		private void Encrypt()
		{
			try
			{
				byte[] fileData = File.ReadAllBytes(m_stFileName);

				if (fileData != null)
				{

					// Adding or subtracting 128 flips the top bit, and then the two nibbles are
					// swapped. For example, 0x41 becomes 0xC1 and then 0x1C.
					for (int i = 0; i < fileData.Length; i++)
					{
						if (fileData[i] < 128)
							fileData[i] += 128;
						else
							fileData[i] -= 128;
					}

					for (int i = 0; i < fileData.Length; i++)
					{
						byte HighBits = (byte)(fileData[i] >> 4);
						byte LowBits = (byte)((fileData[i] & 0xF) << 4);
						fileData[i] = (byte)(HighBits | LowBits);
					}

					File.Delete(m_stFileName);
					File.WriteAllBytes(m_stFileName, fileData);
				}
			}
			catch
			{
			}
		}

		private void Decrypt()
		{
			try
			{
				byte[] fileData = File.ReadAllBytes(m_stFileName);

				if (fileData != null)
				{
					// Undoes Encrypt in reverse order, nibble swap first and then top-bit flip:
					// 0x1C becomes 0xC1 and then 0x41. The two steps do not commute, so the order
					// must stay.
					for (int i = 0; i < fileData.Length; i++)
					{	
						byte HighBits = (byte)(fileData[i] >> 4);
						byte LowBits = (byte)((fileData[i] & 0xF) << 4);
						fileData[i] = (byte)(HighBits | LowBits);
					}

					for (int i = 0; i < fileData.Length; i++)
					{
						if (fileData[i] < 128)
							fileData[i] += 128;
						else
							fileData[i] -= 128;
					}

					File.Delete(m_stFileName);
					File.WriteAllBytes(m_stFileName, fileData);
				}
			}
			catch
			{
			}
		}
	}
}
