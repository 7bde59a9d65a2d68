// Stand-in for OpenNETCF.Windows.Forms.ButtonEx (OpenNETCF Smart Device Framework):
// a Button with the colour properties that the project sets.
using System.Drawing;

namespace OpenNETCF.Windows.Forms
{
	public class ButtonEx : System.Windows.Forms.Button
	{
		public Color ActiveBackColor { get; set; }
		public Color ActiveForeColor { get; set; }
		public Color BorderColor { get; set; }
		public Color DisabledBackColor { get; set; }
	}
}
