using System;
using System.Linq;

namespace EVDARIA.Common.IniFiles
{
    public partial class CIniFile
    {
        // *********************************************************************
        // Offset of the "[stSec]" header line (or, with bAfter, of the line after it), -1 if absent
        private unsafe Int32 GetSection(byte[] byBuffer, string stSec, bool bAfter)
        {
            string stHeader = "[" + string.Concat(stSec.Where(ch => !char.IsWhiteSpace(ch))) + "]";

            fixed (byte* pbyBuffer = byBuffer)
            {
                for (Int32 nPos = 0; nPos < byBuffer.Length; )
                {
                    Int32 nLine = nPos;

                    if (string.Compare(ReadLine(pbyBuffer, byBuffer.Length, ref nPos), stHeader, true) == 0)
                    {
                        return bAfter ? nPos : nLine;
                    }
                }
            }

            return -1;
        }

        // *********************************************************************
        // Offset of the next "[" header line at or after nFrom, -1 if there is none
        private unsafe Int32 GetNextSection(byte[] byBuffer, Int32 nFrom)
        {
            fixed (byte* pbyBuffer = byBuffer)
            {
                for (Int32 nPos = 0; nPos < byBuffer.Length; )
                {
                    Int32 nLine = nPos;

                    if (ReadLine(pbyBuffer, byBuffer.Length, ref nPos).StartsWith("[") && (nLine >= nFrom))
                    {
                        return nLine;
                    }
                }
            }

            return -1;
        }

        // *********************************************************************
        // Narrows [nBegin, nEnd) to the whole line of stKey (CR LF included)
        private unsafe bool GetKeyLine(byte[] byBuffer, string stKey, ref Int32 nBegin, ref Int32 nEnd)
        {
            string stName = string.Concat(stKey.Where(ch => !char.IsWhiteSpace(ch)));

            fixed (byte* pbyBuffer = byBuffer)
            {
                for (Int32 nPos = nBegin; nPos < nEnd; )
                {
                    Int32 nLine = nPos;
                    string stLine = ReadLine(pbyBuffer, nEnd, ref nPos);
                    Int32 nSeparator = stLine.IndexOf('=');

                    if (string.Compare((nSeparator >= 0) ? stLine.Substring(0, nSeparator) : stLine, stName, true) == 0)
                    {
                        nBegin = nLine;
                        nEnd = nPos;
                        return true;
                    }
                }
            }

            return false;
        }

        // *********************************************************************
        // Read the line at nPos and move nPos to the next one (GetLine stops before the LF)
        private unsafe string ReadLine(byte* pbyBuffer, Int32 nEnd, ref Int32 nPos)
        {
            Int32 nLength = nEnd - nPos;
            string stLine = GetLine(pbyBuffer + nPos, ref nLength);

            nPos += nLength;

            if ((nPos < nEnd) && (pbyBuffer[nPos] == 10))
            {
                nPos++;
            }

            return stLine;
        }
    }
}
