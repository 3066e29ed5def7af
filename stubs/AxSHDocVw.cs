// Stand-in for Internet Explorer's browser control (AxSHDocVw), which needs Windows' COM:
// a list of the links on the page it downloads, raising the events MenuForm handles.
using System;
using System.ComponentModel;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxSHDocVw
{
	public class DWebBrowserEvents2_BeforeNavigate2Event
	{
		public object uRL;
		public bool cancel;
	}

	public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);

	public class DWebBrowserEvents2_StatusTextChangeEvent
	{
		public string text;
	}

	public delegate void DWebBrowserEvents2_StatusTextChangeEventHandler(object sender, DWebBrowserEvents2_StatusTextChangeEvent e);

	public class AxWebBrowser : ListBox, ISupportInitialize
	{
		public AxHost.State OcxState;
		public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;
		public event DWebBrowserEvents2_StatusTextChangeEventHandler StatusTextChange;
		private string statusText = "";

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// This stub ignores Flags, TargetFrameName, PostData and Headers and downloads the page
		/// synchronously, while Internet Explorer's control sends the post data and headers and
		/// navigates asynchronously.
		/// </summary>
		public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			DWebBrowserEvents2_BeforeNavigate2Event e = new DWebBrowserEvents2_BeforeNavigate2Event();
			e.uRL = URL;
			if (BeforeNavigate2 != null)
				BeforeNavigate2(this, e);
			if (e.cancel)
				return;
			Items.Clear();
			try
			{
				Uri page = new Uri(URL.ToString());
				string html = new WebClient().DownloadString(page);
				foreach (Match m in Regex.Matches(html, "href\\s*=\\s*[\"']?([^\"'\\s>]+)", RegexOptions.IgnoreCase))
					Items.Add(new Uri(page, m.Groups[1].Value).ToString());
			}
			catch (Exception ex)
			{
				Items.Add(ex.Message);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			int i = IndexFromPoint(e.Location);
			string s = i < 0 ? "" : Items[i].ToString();
			if (s != statusText && StatusTextChange != null)
			{
				DWebBrowserEvents2_StatusTextChangeEvent st = new DWebBrowserEvents2_StatusTextChangeEvent();
				st.text = s;
				StatusTextChange(this, st);
			}
			statusText = s;
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (SelectedItem == null)
				return;
			object url = SelectedItem.ToString();
			object none = null;
			Navigate2(ref url, ref none, ref none, ref none, ref none);
		}
	}
}
