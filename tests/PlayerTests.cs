/*
 * Each test builds a fresh Form1 and a temporary folder, then feeds a course to the player. Some
 * tests encrypt a course file and open it through the menu's browser control; others hand XML
 * straight to pForm. Pump then runs the message loop until a window, caption or timer shows the
 * expected state. Dispose closes every open form and deletes the folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using AxSHDocVw;
using Xunit;

namespace DrawTools.Tests
{
	public class PlayerTests : IDisposable
	{
		const string Course = "<np video=\"lesson.wmv\" video2=\"teacher.wmv\" user=\"Name,ID,,,Address,IP,Date\"><txt time=\"0\">Welcome</txt><txt time=\"1\">Part one</txt></np>";
		/// <summary>
		/// xUnit creates one instance per test, so each test gets its own folder.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		readonly Form1 main = new Form1();

		public PlayerTests()
		{
			Directory.CreateDirectory(dir);
			main.Show();
		}

		public void Dispose()
		{
			// Disposing a form removes it from Application.OpenForms, so the loop walks a copy to
			// avoid changing the collection while enumerating it.
			foreach (Form f in new ArrayList(Application.OpenForms))
				f.Dispose();
			Directory.Delete(dir, true);
		}

		// Encrypts a course the way MenuForm.Decrypt reverses it: two header bytes, then the UTF-8 XML.
		public static byte[] Encrypt(string xml)
		{
			// Key and IV come from one PasswordDeriveBytes stream in this order, 32 bytes then 16,
			// so the decrypting side must draw them the same way.
			PasswordDeriveBytes pwd = new PasswordDeriveBytes("PASSWORD_PLACEHOLDER", Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
			Rijndael cipher = Rijndael.Create();
			cipher.Key = pwd.GetBytes(32);
			cipher.IV = pwd.GetBytes(16);
			// Prepends two zero bytes as the header that the decrypting side skips before the XML.
			byte[] plain = new byte[2].Concat(Encoding.UTF8.GetBytes(xml)).ToArray();
			return cipher.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length);
		}

		/// <summary>
		/// Keeps Windows messages and timer ticks running until the condition holds or the time
		/// runs out. It does not fail on timeout; the assertions after it do.
		/// </summary>
		static void Pump(Func<bool> until, int ms = 10000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!until() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
		}

		static T Open<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().FirstOrDefault();
		}

		MenuForm Navigate(string file)
		{
			MenuForm menu = main.OwnedForms.OfType<MenuForm>().Single();
			object url = new Uri(Path.Combine(dir, file)).ToString(), none = null;
			menu.Controls.OfType<AxWebBrowser>().Single().Navigate2(ref url, ref none, ref none, ref none, ref none);
			return menu;
		}

		void Play(string xml)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.LoadXml(xml);
			main.pform.setNpXmlRoot(doc);
			main.pform.playByURL("file:///courses/");
		}

		[Fact]
		public void CourseLinkPlaysTheCourse()
		{
			File.WriteAllBytes(Path.Combine(dir, "c.np"), Encrypt(Course));
			MenuForm menu = Navigate("c.np");
			Pump(() => main.pform.Visible);
			Assert.False(menu.Visible);
			Assert.Equal(new Uri(dir + "/").ToString() + "lesson.wmv", main.pform.Mp.URL);
			Assert.EndsWith("/teacher.wmv", Open<pForm2>().Mp2.URL);
			Assert.Equal("Welcome", Open<txtForm>().txtlb.Text);
		}

		[Fact]
		public void OrdinaryLinkOpensInTheBrowser()
		{
			File.WriteAllText(Path.Combine(dir, "page.htm"), "<a href=\"c.np\">course</a>");
			MenuForm menu = Navigate("page.htm");
			// The condition never holds, so this waits the full 1.5 s, giving a wrongly opened
			// player time to appear.
			Pump(() => false, 1500);
			Assert.True(menu.Visible);
			Assert.False(main.pform.Visible);
			// The relative href "c.np" is resolved against the page's file URI, giving the course
			// file's full URI.
			Assert.Equal(new Uri(Path.Combine(dir, "c.np")).ToString(), menu.Controls.OfType<AxWebBrowser>().Single().Items[0]);
		}

		[Fact]
		public void CaptionsFollowTime()
		{
			Play(Course);
			txtForm captions = Open<txtForm>();
			// The timer ticks every 1000 ms and sec reaches 1 on the first tick, matching the
			// caption with time="1".
			Pump(() => captions.txtlb.Text == "Part one", 3000);
			Assert.Equal("Part one", captions.txtlb.Text);
		}

		[Fact]
		public void DoubleClickHidesTheCaptions()
		{
			Play(Course);
			txtForm captions = Open<txtForm>();
			// OnMouseDown is protected, so it is called through reflection; a click count of 2
			// stands for a double-click.
			typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(captions.txtlb, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0) });
			Assert.False(captions.Visible);
		}

		[Fact]
		public void CoverShowsTheUserThenCloses()
		{
			Play(Course);
			coverForm cover = Open<coverForm>();
			Assert.Equal("姓名: Name\nID: ID\n地址: Address\nIP位置: IP\n\n日期: Date", cover.Controls["IDLb"].Text);
			Pump(() => cover.IsDisposed, 5000);
			Assert.True(cover.IsDisposed);
		}

		[Fact]
		public void CourseWithoutVideo2OpensNoPForm2()
		{
			// Without the attribute, HasAttribute("video2") is false and no pForm2 is created.
			Play(Course.Replace(" video2=\"teacher.wmv\"", ""));
			Assert.True(main.pform.Visible);
			Assert.Null(Open<pForm2>());
		}
	}
}
