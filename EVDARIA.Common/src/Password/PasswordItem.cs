/*
 * Holds a level and a password string and stores them as a UInt32 followed by a length-prefixed
 * BinaryWriter string. Read and Write must keep this order for stored items to round-trip.
 */
using System;

namespace EVDARIA.Common.Password
{
    public struct PasswordItem
    {
        // *********************************************************************
        public PasswordLevel m_Level;
        public string m_stPassword;

        // *********************************************************************
        public PasswordItem(PasswordLevel Level, string stPassword)
        {
            m_Level = Level;
            m_stPassword = stPassword;
        }

        // *********************************************************************
        public bool Read(System.IO.BinaryReader BinReader)
        {
            if (BinReader == null)
            {
                return false;
            }

            try
            {
                // If reading the string fails, m_Level has already been replaced, so false comes
                // back with the item partly updated.
                m_Level = (PasswordLevel)BinReader.ReadUInt32();
                m_stPassword = BinReader.ReadString();
            }
            catch
            {
                return false;
            }

            return true;
        }

        // *********************************************************************
        public bool Write(System.IO.BinaryWriter BinWriter)
        {
            if (BinWriter == null)
            {
                return false;
            }

            // Write does not catch: a default item has a null m_stPassword, which
            // BinaryWriter.Write(string) rejects with an exception.
            BinWriter.Write((UInt32)m_Level);
            BinWriter.Write(m_stPassword);

            return true;
        }
    }
}
