/*
 * Reads and writes INI files through the Win32 private-profile functions for single keys, whole
 * sections and section names. Removing a key or section works on raw bytes instead. ReadIniFile
 * loads the file, GetSection, GetNextSection and GetKeyLine locate a byte range, the bytes outside
 * it are copied to a new buffer, and WriteIniFile writes that buffer back over the file. Text from
 * the native calls arrives as bytes, each turned into one char, and results with several entries
 * are split at null bytes. Floating-point values are written with the current culture and read
 * back with either '.' or ',' as separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;

namespace EVDARIA.Common.IniFiles
{
    public partial class CIniFile
    {
        private string m_stFileName;
        /// <summary>
        /// Reused by every ReadString call on this instance; its 65535 bytes cap the length of a
        /// single value.
        /// </summary>
        private byte[] m_byBuffer;
        /// <summary>
        /// Taken from the thread culture once at construction; StringToDouble swaps the other
        /// separator to this one.
        /// </summary>
        private string m_stDecimalSeparator;

        // *********************************************************************
        [DllImport("kernel32.dll")]
        static extern UInt32 GetPrivateProfileString(string stSec, string stKey, string stDefault, byte[] byReturn, UInt32 dwSize, string stFileName);
        [DllImport("kernel32.dll")]
        static extern UInt32 GetPrivateProfileInt(string stSec, string stKey, int nDefault, string stFileName);
        [DllImport("kernel32.dll")]
        static extern int WritePrivateProfileString(string stSec, string stKey, string stValue, string stFileName);
        [DllImport("kernel32")]
        static extern UInt32 GetPrivateProfileSection(string stSec, byte[] byReturn, UInt32 dwSize, string stFileName);
        [DllImport("kernel32")]
        static extern UInt32 GetPrivateProfileSectionNames(byte[] byReturn, UInt32 dwSize, string stFileName);

        // *********************************************************************
        // Constructor
        public CIniFile(string stFileName)
        {
            m_stFileName = stFileName;
            m_byBuffer = new byte[65535];
            m_stDecimalSeparator = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        // Creates a CIniFile Object with the specified Filename
        public static CIniFile Create(string stFileName)
        {
            return new CIniFile(stFileName);
        }

        // *********************************************************************
        // Read string from Ini-File
        public string ReadString(string stSec, string stKey, string stDefault)
        {
            if ((stSec == "") || (stKey == "") || (m_byBuffer == null))
            {
                return stDefault;
            }

            // Copies the value, or stDefault when the key is missing, and returns its length
            // without the closing null byte.
            UInt32 dwChars = GetPrivateProfileString(stSec, stKey, stDefault, m_byBuffer, 65535, m_stFileName);
            string stResult = "";

            // Each byte becomes one char, so the text is taken byte for byte rather than through
            // an encoding.
            for (UInt32 nChar = 0; (nChar < dwChars) && (nChar < 65535); nChar++)
            {
                stResult += (char)m_byBuffer[nChar];
            }

            return stResult;
        }

        // Read double from Ini-File
        public double ReadFloat(string stSec, string stKey, double dDefault)
        {
            if ((stSec == "") || (stKey == ""))
            {
                return dDefault;
            }

            double dValue;
            // The empty default makes a missing key fail in StringToDouble, so dDefault is
            // returned; unparsable text also gives dDefault.
            bool bResult = this.StringToDouble(ReadString(stSec, stKey, ""), out dValue);

            if (!bResult)
            {
                return dDefault;
            }

            return dValue;
        }

        // Read Integer from Ini-File
        public int ReadInteger(string stSec, string stKey, int nDefault)
        {
            if ((stSec == "") || (stKey == ""))
            {
                return nDefault;
            }

            // Windows parses the integer from the key's text and returns nDefault for a missing
            // key.
            return (int)GetPrivateProfileInt(stSec, stKey, nDefault, m_stFileName);
        }

        // Read Boolean from Ini-File
        public bool ReadBool(string stSec, string stKey, bool bDefault)
        {
            if ((stSec == "") || (stKey == ""))
            {
                return bDefault;
            }
            else
            {
                // Stored as an integer, so any non-zero value reads as true; a missing key returns
                // bDefault through the 1 or 0 default.
                return (ReadInteger(stSec, stKey, (bDefault == true) ? 1 : 0) != 0);
            }
        }

        // Write string to Ini-File
        public void WriteString(string stSec, string stKey, string stValue)
        {
            if ((stSec != "") && (stKey != ""))
            {
                WritePrivateProfileString(stSec, stKey, stValue, m_stFileName);
            }
        }

        // Write double to Ini-File
        public void WriteFloat(string stSec, string stKey, double dValue)
        {
            if ((stSec != "") && (stKey != ""))
            {
                // Formats with the current culture, e.g. "1,5" under a comma culture; ReadFloat
                // accepts either separator.
                this.WriteString(stSec, stKey, dValue.ToString());
            }
        }

        // Write Intger to Ini-File
        public void WriteInteger(string stSec, string stKey, int nValue)
        {
            if ((stSec != "") && (stKey != ""))
            {
                this.WriteString(stSec, stKey, nValue.ToString());
            }
        }

        // Write Boolean to Ini-File
        public void WriteBool(string stSec, string stKey, bool bValue)
        {
            if ((stSec != "") && (stKey != ""))
            {
                // Booleans are stored as 1 or 0, the form ReadBool expects.
                WriteInteger(stSec, stKey, (bValue == true) ? 1 : 0);
            }
        }

        // *********************************************************************
        public bool ReadSection(string stSec, System.Collections.Generic.List<string> stItemList)
        {
            if (stSec == "")
            {
                return false;
            }

            if (!File.Exists(m_stFileName))
            {
                return false;
            }

            FileInfo Info = new FileInfo(m_stFileName);

            if ((Info == null) || (Info.Length <= 0))
            {
                return false;
            }

            UInt32 dwBytes = (UInt32)Info.Length;
            byte[] byBuffer = new byte[Info.Length];
            
            if (byBuffer == null)
            {
                return false;
            }

            // Fills the buffer, sized to the file length, with the section's key=value lines, each
            // ended by a null byte, and returns the count of chars written; zero makes the method
            // return false.
            UInt32 dwChars = GetPrivateProfileSection(stSec, byBuffer, dwBytes, m_stFileName);

            if (dwChars <= 0)
            {
                return false;
            }

            if (stItemList != null)
            {
                // The list is cleared only after a successful read; on a false return it keeps its
                // old contents.
                stItemList.Clear();

                string stLine = "";

                // Splits at null bytes: "A=1\0B=2\0" yields "A=1" and "B=2".
                for (UInt32 nChar = 0; (nChar < dwChars) && (nChar < dwBytes); nChar++)
                {
                    if (byBuffer[nChar] != 0)
                    {
                        stLine += (char)byBuffer[nChar];
                    }
                    else
                    {
                        stItemList.Add(stLine);
                        stLine = "";
                    }
                }

                // Keeps a final entry that has no closing null byte within dwChars.
                if (stLine.Length > 0)
                {
                    stItemList.Add(stLine);
                }
            }

            return true;
        }

        // *********************************************************************
        public bool ReadSectionValues(string stSec, System.Collections.Generic.List<string> stItemList)
        {
            if (stSec == "")
            {
                return false;
            }

            System.Collections.Generic.List<string> stLines = new System.Collections.Generic.List<string>();

            if (stLines == null)
            {
                return false;
            }

            if (!ReadSection(stSec, stLines))
            {
                return false;
            }

            if (stItemList != null)
            {
                stItemList.Clear();

                foreach (string stLine in stLines)
                {
                    string stItem = stLine;
                    // Keeps the text after the first '=': "Port=80" gives "80", while "Name=" and
                    // lines without '=' are left out, so the list can be shorter than the section.
                    Int32 nPos = stItem.IndexOf("=");

                    if (nPos >= 0)
                    {
                        stItem = stItem.Substring(nPos + 1);
                    }
                    else
                    {
                        stItem = "";
                    }

                    if (stItem.Length > 0)
                    {
                        stItemList.Add(stItem);
                    }
                }
            }

            return true;
        }

        // *********************************************************************
        public bool ReadSections(System.Collections.Generic.List<string> stItemList)
        {
            if (!File.Exists(m_stFileName))
            {
                return false;
            }

            FileInfo Info = new FileInfo(m_stFileName);

            if ((Info == null) || (Info.Length <= 0))
            {
                return false;
            }

            UInt32 dwBytes = (UInt32)Info.Length;
            byte[] byBuffer = new byte[Info.Length];

            if (byBuffer == null)
            {
                return false;
            }

            // Fills the buffer with all section names, each ended by a null byte, split below the
            // same way as in ReadSection.
            UInt32 dwChars = GetPrivateProfileSectionNames(byBuffer, dwBytes, m_stFileName);

            if (dwChars <= 0)
            {
                return false;
            }

            if (stItemList != null)
            {
                stItemList.Clear();

                string stSection = "";

                for (UInt32 nChar = 0; (nChar < dwChars) && (nChar < dwBytes); nChar++)
                {
                    if (byBuffer[nChar] != 0)
                    {
                        stSection += (char)byBuffer[nChar];
                    }
                    else
                    {
                        stItemList.Add(stSection);
                        stSection = "";
                    }
                }

                if (stSection.Length > 0)
                {
                    stItemList.Add(stSection);
                }
            }

            return true;
        }

        // *********************************************************************
        public void DeleteKey(string stSec, string stKey)
        {
            // Null when the file name is empty or the file does not exist, and then nothing is
            // changed.
            byte[] byBuffer = ReadIniFile();

            if (byBuffer == null)
            {
                return;
            }

            Int32 nBegin = GetSection(byBuffer, stSec, true);

            if (nBegin < 0)
            {
                return;
            }

            // A result before nBegin means no later section was found, so the range runs to the
            // end of the file.
            Int32 nEnd = GetNextSection(byBuffer, nBegin);

            if (nEnd < nBegin)
            {
                nEnd = byBuffer.Length;
            }

            // GetKeyLine updates nBegin and nEnd by reference; the bytes from nBegin up to nEnd
            // are what gets removed.
            if (!GetKeyLine(byBuffer, stKey, ref nBegin, ref nEnd))
            {
                return;
            }

            // This is the length that remains, not the count removed: a 100-byte file with nBegin
            // 40 and nEnd 55 keeps 85 bytes. Nothing is written if no byte would remain or none
            // would be removed.
            Int32 nRmCount = byBuffer.Length - (nEnd - nBegin);

            if ((nRmCount < 1) || (nRmCount >= byBuffer.Length))
            {
                return;
            }

            byte[] byNewBuffer = new byte[nRmCount];

            if (byNewBuffer == null)
            {
                return;
            }

            Int32 nPos = 0;

            // Copies byte by byte and jumps from nBegin to nEnd: with the numbers above, bytes 0
            // to 39 and 55 to 99 are kept.
            for (Int32 nChar = 0; nChar < byNewBuffer.Length; nChar++)
            {
                if (nPos == nBegin)
                {
                    nPos = nEnd;
                }

                if (nPos < byBuffer.Length)
                {
                    byNewBuffer[nChar] = byBuffer[nPos];
                }
                else
                {
                    byBuffer[nChar] = 0x20;
                }

                nPos++;
            }

            WriteIniFile(byNewBuffer);
        }

        // *********************************************************************
        public void EraseSection(string stSec)
        {
            byte[] byBuffer = ReadIniFile();

            if (byBuffer == null)
            {
                return;
            }

            Int32 nBegin = GetSection(byBuffer, stSec, false);

            if (nBegin < 0)
            {
                return;
            }

            // The search for the next section starts past the section name, so the removed range
            // runs from this section's start to the next section or the end of the file.
            Int32 nEnd = GetNextSection(byBuffer, nBegin + stSec.Length);

            if (nEnd < nBegin)
            {
                nEnd = byBuffer.Length;
            }

            Int32 nRmCount = byBuffer.Length - (nEnd - nBegin);

            if ((nRmCount < 1) || (nRmCount >= byBuffer.Length))
            {
                return;
            }

            byte[] byNewBuffer = new byte[nRmCount];

            if (byNewBuffer == null)
            {
                return;
            }

            Int32 nPos = 0;

            for (Int32 nChar = 0; nChar < byNewBuffer.Length; nChar++)
            {
                if (nPos == nBegin)
                {
                    nPos = nEnd;
                }

                if (nPos < byBuffer.Length)
                {
                    byNewBuffer[nChar] = byBuffer[nPos];
                }
                else
                {
                    byBuffer[nChar] = 0x20;
                }

                nPos++;
            }

            WriteIniFile(byNewBuffer);
        }

        // *********************************************************************
        // Convert a string to a double
        private unsafe bool StringToDouble(string stDouble, out double dValue)
        {
            dValue = 0.0f;

            if (stDouble == "")
            {
                return false;
            }

            // Picks the separator that is not the culture's: with "." as culture separator, "3,25"
            // becomes "3.25". Only the first match is replaced, so "1,234.5" becomes "1.234.5" and
            // fails to parse.
            char chSeparator = ((m_stDecimalSeparator[0] == ',') ? '.' : ',');
            int nSeparator = stDouble.IndexOf(chSeparator);

            if (nSeparator >= 0)
            {
                char[] chArray = stDouble.ToCharArray();

                // Overwrites that single array element in place through a pointer.
                fixed (char* pData = &chArray[nSeparator])
                {
                    *pData = m_stDecimalSeparator[0];
                }

                stDouble = "";

                for (int nChar = 0; nChar < chArray.Length; nChar++)
                {
                    stDouble += chArray[nChar];
                }
            }

            try
            {
                // Parses with the current culture, which matches m_stDecimalSeparator as long as
                // the culture has not changed since construction.
                dValue = Convert.ToDouble(stDouble);
            }
            catch
            {
                dValue = 0.0f;
                return false;
            }

            return true;
        }

        // *********************************************************************
        // Read a .ini file
        private byte[] ReadIniFile()
        {
            if ((m_stFileName == "") || !(File.Exists(m_stFileName)))
            {
                return null;
            }

            // Returns the whole file as bytes for the range removal in DeleteKey and EraseSection.
            return File.ReadAllBytes(m_stFileName);
        }

        // *********************************************************************
        // Write bytes to a .ini file
        private void WriteIniFile(byte[] byBuffer)
        {
            if (m_stFileName != "")
            {
                // Replaces the entire file with the buffer.
                File.WriteAllBytes(m_stFileName, byBuffer);
            }
        }

        // *********************************************************************
        // Read a line from a byte buffer
        private unsafe string GetLine(byte* pbyBuffer, ref int nLength)
        {
            // Reads one line of at most nLength bytes and stops at a CR followed by LF. Whitespace
            // is dropped until the first non-whitespace byte after '=' and kept from there on, so
            // "A = b c\r\nX" with nLength 10 returns "A=b c". nLength is then set to the bytes
            // consumed through the CR, here 8; the LF stays and is skipped as whitespace on the
            // next call.
            if ((pbyBuffer == null) || (nLength <= 0))
            {
                return "";
            }

            string stLine = "";
            int nCount = 0;
            bool bCheckValue = false;
            bool bValue = false;

            for (int nChar = 0; nChar < nLength; nChar++)
            {
                // A CR not followed by LF is dropped without ending the line.
                if (*pbyBuffer != 13)
                {
                    if (bValue)
                    {
                        stLine += (char)(*pbyBuffer);
                    }
                    else if (!char.IsWhiteSpace((char)(*pbyBuffer)))
                    {
                        stLine += (char)(*pbyBuffer);

                        if (bCheckValue)
                        {
                            bValue = true;
                        }

                        if (*pbyBuffer == '=')
                        {
                            bCheckValue = true;
                        }
                    }
                }
                else if (((nChar < nLength - 1) && (*(pbyBuffer + 1) == 10)))
                {
                    // Counts the CR but breaks before the increment at the end of the loop, so the
                    // LF after it is not counted.
                    nCount++;
                    pbyBuffer++;
                    break;
                }

                nCount++;
                pbyBuffer++;
            }

            nLength = nCount;

            return stLine.Trim();
        }
    }
}
