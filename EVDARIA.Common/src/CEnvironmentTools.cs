using System;
using System.Collections.Generic;
using System.Linq;

namespace EVDARIA.Common
{
    public class CEnvironmentTools
    {
        // *********************************************************************
        public static void AddToPath(string stPath)
        {
            if (stPath == "")
            {
                return;
            }

            string stOldPath = System.Environment.GetEnvironmentVariable("Path");

            if ((";" + stOldPath + ";").IndexOf(";" + stPath + ";") < 0)
            {
                System.Environment.SetEnvironmentVariable("Path", stOldPath + ";" + stPath);
            }
        }

        // *********************************************************************
        public static void RemoveFromPath(string stPath)
        {
            if (stPath == "")
            {
                return;
            }

            string stOldPath = System.Environment.GetEnvironmentVariable("Path");

            // Index of the whole entry: the leading ";" of the padded path stands at the entry's own index
            Int32 nPos = (";" + stOldPath + ";").IndexOf(";" + stPath + ";");

            if (nPos >= 0)
            {
                Int32 nStart = 0;
                bool bSeparator = false;

                // Find start of path index
                for (Int32 nChar = nPos; nChar >= 0; nChar--)
                {
                    if (stOldPath[nChar] == ';')
                    {
                        nStart = nChar;
                        bSeparator = true;
                        break;
                    }
                }

                Int32 nRmCount = 0;

                // Find end of path index and calculate path length
                for (Int32 nChar = bSeparator ? nStart + 1 : 0; nChar < stOldPath.Length; nChar++)
                {
                    if (stOldPath[nChar] == ';')
                    {
                        break;
                    }

                    nRmCount++;
                }

                // Remove path together with one separator
                stOldPath = stOldPath.Remove(nStart, Math.Min(nRmCount + 1, stOldPath.Length - nStart));

                // Write new path to environment variable
                System.Environment.SetEnvironmentVariable("Path", stOldPath);
            }
        }
    }
}
