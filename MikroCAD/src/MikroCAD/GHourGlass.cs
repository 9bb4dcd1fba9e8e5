using System;
using System.Windows.Forms;

namespace MikroCAD
{
    /// <summary>
    /// Shows the wait cursor while a block runs: using (new GHourGlass()) { ... }. Dispose brings
    /// back the cursor that was shown before.
    /// </summary>
    public class GHourGlass : IDisposable
    {
        private Cursor m_PreviousCursor;

        public GHourGlass()
        {
            m_PreviousCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = m_PreviousCursor;
        }
    }
}
