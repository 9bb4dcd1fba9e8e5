/*
 * Holds one mouse event together with the button, modifier-key and cursor state, captured from the
 * live WinForms state or copied from another instance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EVDARIA.DataView
{
	public struct DataViewMouseParameter
	{
		public DataViewMouseEvent	m_MouseEvent;

		public MouseButtons			m_MouseButtons;
		public Keys					m_ModifierKeys;
		public System.Drawing.Point	m_MousePosition;

		public void Set( DataViewMouseEvent MouseEvent )
		{
			m_MouseEvent		= MouseEvent;
			// These static Control properties report state when Set runs, not when the event was
			// raised; the position is in screen coordinates.
			m_MouseButtons		= Control.MouseButtons;
			m_ModifierKeys		= Control.ModifierKeys;
			m_MousePosition		= Control.MousePosition;
		}

		public void Assign( DataViewMouseParameter Parameter )
		{
			m_MouseEvent		= Parameter.m_MouseEvent;
			m_MouseButtons		= Parameter.m_MouseButtons;
			m_ModifierKeys		= Parameter.m_ModifierKeys;
			m_MousePosition		= new Point(
									Parameter.m_MousePosition.X,
									Parameter.m_MousePosition.Y
									);
		}
	}
}
