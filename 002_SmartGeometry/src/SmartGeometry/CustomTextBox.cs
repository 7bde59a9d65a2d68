/*
 * A TextBox that also stores one ACTION value, read and written through Action.
 */
using System.Windows.Forms;

namespace SmartGeometry
{
	public enum ACTION
	{
		AA, B, C, FP, G, O1, O2, R, RR, S
	}

	public class CustomTextBox : TextBox
	{
		private ACTION m_Action;

		public ACTION Action
		{
			get { return m_Action; }
			set { m_Action = value; }
		}
	}
}
