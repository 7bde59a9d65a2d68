// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the Pocket PC soft keyboard (a device):
// a plain component whose Enabled raises EnabledChanged when it changes.
using System;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel : System.ComponentModel.Component
	{
		private bool enabled;

		public event EventHandler EnabledChanged;

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				if(enabled == value)
					return;
				enabled = value;
				if(EnabledChanged != null)
					EnabledChanged(this, EventArgs.Empty);
			}
		}
	}
}
