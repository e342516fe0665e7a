// Stand-in for the maker's Jaldavik.Net library, which can't be had: a Form whose Culture
// re-applies the texts of its controls and menus from the form's own resources.
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Jaldavik.Net
{
	public class LocalizedForm : Form
	{
		private CultureInfo culture = CultureInfo.CurrentUICulture;
		private ComponentResourceManager resources;

		/// <summary>
		/// Setting the culture re-applies the texts of all child controls; the form's own title
		/// and the layout stay as they are.
		/// </summary>
		public CultureInfo Culture
		{
			get { return culture; }
			set
			{
				culture = value;
				ApplyResourcesToControls(Controls);
			}
		}

		public void ApplyResourcesToMenuItems(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				item.Text = ResourceText(item.Name, item.Text);
				if (item is ToolStripDropDownItem)
				{
					ApplyResourcesToMenuItems(((ToolStripDropDownItem)item).DropDownItems);
				}
			}
		}

		private void ApplyResourcesToControls(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				control.Text = ResourceText(control.Name, control.Text);
				ApplyResourcesToControls(control.Controls);
			}
		}

		private string ResourceText(string name, string text)
		{
			if (resources == null)
			{
				resources = new ComponentResourceManager(GetType());
			}
			return resources.GetString(name + ".Text", culture) ?? text;
		}
	}
}
