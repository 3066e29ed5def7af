// Stand-in for Windows Media Player's control (AxWMPLib), which needs Windows' COM:
// it keeps the URL it is given and shows it as its text; it plays nothing.
using System.ComponentModel;
using System.Windows.Forms;

namespace AxWMPLib
{
	public class AxWindowsMediaPlayer : Label, ISupportInitialize
	{
		public AxHost.State OcxState;

		public string URL
		{
			get { return Text; }
			set { Text = value; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}

// Stand-in for Windows Media Player's type library: MenuForm imports it and calls nothing from it.
namespace WMPLib
{
}
