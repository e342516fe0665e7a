// Stand-in for the maker's Jaldavik.Net library, which can't be had: a small About box owned
// by the calling window, and the product IDs it is given. No licence is checked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Jaldavik.Net
{
	public static class JaldavikLicense
	{
		public enum JaldavikPID
		{
			NorveMex
		}
	}

	public class AboutWindow : Form
	{
		public string modules;
		public string thirdParty;
		public string manuURL;
		public string distiURL;

		private readonly string name;
		private readonly string version;
		private readonly string copyright;

		public AboutWindow(JaldavikLicense.JaldavikPID pid, string name, string version, string copyright)
		{
			this.name = name;
			this.version = version;
			this.copyright = copyright;
			Text = name;
			ClientSize = new Size(360, 200);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
		}

		/// <summary>
		/// The fields are read here, so they can be set after construction.
		/// </summary>
		public void Show(IntPtr owner)
		{
			List<string> lines = new List<string> { name, version, copyright, modules, thirdParty, manuURL };
			if (!string.IsNullOrEmpty(distiURL))
			{
				lines.Add(distiURL);
			}

			Label label = new Label { Name = "labelAbout", Dock = DockStyle.Fill, Text = string.Join(Environment.NewLine, lines) };
			Button buttonClose = new Button { Name = "buttonClose", Dock = DockStyle.Bottom, Text = "OK" };
			buttonClose.Click += (sender, e) => Close();
			Controls.Add(label);
			Controls.Add(buttonClose);

			Show(Control.FromHandle(owner));
		}
	}
}
