/*
 * Runs the main window of an image metadata viewer. It lists the image files of one folder,
 * filtered by the file-type check boxes, and shows the selected picture with its EXIF tags grouped
 * into primary, private and GPS sections. It also opens edit dialogs for one file or for all
 * listed files. InitMainForm reads window size, language, last folder and check-box states from a
 * per-user registry key, then wires the event handlers and fills the list, and later changes to
 * those settings are written back to the same keys. Each menu leaf carries an action name in its
 * Tag, which MenuItemClicked hands to PerformAction, while the list selection drives
 * ShowSelectedPicture.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Jaldavik.Image;
using Jaldavik.Net;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

namespace NorveMex
{
	public class MainWindow : LocalizedForm
    {
		public MainWindow()
		{
			// Set before InitializeComponent and InitMainForm run, so the static reference already
			// points at this window during setup.
			MyMainWindow = this;
			InitializeComponent();
			// Must follow InitializeComponent because it reads, fills and wires the controls
			// created there.
			InitMainForm();
		}

		/**************************************************************/

		/// <summary>
		/// This is the instance of the MainWindow class itself.
		/// THIS WAY YOU CAN REFER TO ALL VARIABLES AND METHODS DEFINED IN ANY PLACE WITHIN THE MainWIndow CLASS FROM ANYWHERE.
		/// For example in order to call the method 'SetAppLanguage', you can write:
		///		MainWindow.MyMainWindow.SetAppLanguage("de");
		/// </summary>
		public static MainWindow MyMainWindow = null;

		/// <summary>
		/// Filled once from assembly attributes in InitMainForm and used for the title bar and the
		/// about window.
		/// </summary>
		public static string appName;
		public static string appVersion;
		public static string appCopyright;

		/// <summary>
		/// Per-user root key, created or opened in InitMainForm; the three subkeys hold settings,
		/// last-used values and window geometry.
		/// </summary>
		public RegistryKey regKey;
		public RegistryKey regKeyConfig;
		public RegistryKey regKeyLastUsed;
		public RegistryKey regKeyMainWindow;

		/// <summary>
		/// Replaced on every SetAppLanguage call. SetAppLanguage sets it before it calls
		/// ShowSelectedPicture, so FillExifLv can always read separator titles from it, and it is
		/// also handed to the multi-file edit dialog.
		/// </summary>
		public static ResourceManager rm;

		/// <summary>
		/// Bold copy of the tag list font, created by the first separator row and reused for all
		/// later ones.
		/// </summary>
		private Font separatorFont;

		private System.ComponentModel.IContainer components = null;
		private ListView lvExif;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private TextBox editDirectory;
		private Label label1;
		private Button buttonSelectDirectory;
		private Label label2;
		private MenuStrip menuMain;
		private ToolStripMenuItem handbuchToolStripMenuItem;
		private ToolStripMenuItem infoToolStripMenuItem;
		private ToolStripMenuItem spracheToolStripMenuItem;
		private ToolStripMenuItem deutschToolStripMenuItem;
		private ToolStripMenuItem englischToolStripMenuItem;
		private TabControl tabControlData;
		private TabPage tabPage1;
		private PictureBox pictureBox;
		private Button buttonEditSingleExif;
		private Button buttonEditMultiExif;
		private ListBox lbFiles;
		private ToolStripMenuItem überNorveMexToolStripMenuItem;
		private ToolStripMenuItem versionsinformationenToolStripMenuItem;
		private Button button1;
		private CheckBox cbJPG;
		private CheckBox cbPNG;
		private CheckBox cbTIFF;
		private CheckBox cbCR3;
		private CheckBox cbARW;
		private CheckBox cbDNG;
		private Button buttonShowGeoPositionInGoogleMaps;

		private void InitMainForm()
		{
			ShowInTaskbar = true;

			// Assembly Attributes holen.
			appName = Ups.GetAssemblyProductName();
			appVersion = Ups.GetAssemblyVersion();
			appCopyright = Ups.GetAssemblyCopyright();

			// The title is the product name and the version joined by two spaces.
			this.Text = appName + "  " + appVersion;

			// CreateSubKey opens the key when it already exists, so repeated starts reuse the same
			// values.
			regKey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\Jaldavik Software\\NorveMex");

			regKeyConfig = regKey.CreateSubKey("Config");
			regKeyLastUsed = regKey.CreateSubKey("LastUsed");
			regKeyMainWindow = regKey.CreateSubKey("MainWindow");

			// Runs right after the subkeys exist, because InitWindowSize reads regKeyMainWindow.
			InitWindowSize();

			// Alle MenuItem Click-Ereignisse mit dem gleichen Ereignishandler 'MenuItemClicked' belegen.
			AddMenuItemClickHandlers(menuMain.Items);

			// Letzte verwendete Sprache lesen und anwenden.
			string appLanguage = RegistryRoutines.ReadStringFromRegistry(regKeyConfig, "AppLanguage", "de");
			// At this point the file list is still empty, so the ShowSelectedPicture call inside
			// SetAppLanguage only clears the picture and the tag list.
			SetAppLanguage(appLanguage);

			// Gespeicherten Werten der letzten Verwendung lesen.
			editDirectory.Text = RegistryRoutines.ReadStringFromRegistry(regKeyLastUsed, "Directory", "");
			// Defaults used when a value is missing: JPG checked, every other type unchecked, and
			// an empty folder.
			cbJPG.Checked = RegistryRoutines.ReadBoolFromRegistry(regKeyLastUsed, "CheckBoxJPG", true);
			cbPNG.Checked = RegistryRoutines.ReadBoolFromRegistry(regKeyLastUsed, "CheckBoxPNG", false);
			cbTIFF.Checked = RegistryRoutines.ReadBoolFromRegistry(regKeyLastUsed, "CheckBoxTIFF", false);
			cbCR3.Checked = RegistryRoutines.ReadBoolFromRegistry(regKeyLastUsed, "CheckBoxCR3", false);
			cbARW.Checked = RegistryRoutines.ReadBoolFromRegistry(regKeyLastUsed, "CheckBoxARW", false);
			cbDNG.Checked = RegistryRoutines.ReadBoolFromRegistry(regKeyLastUsed, "CheckBoxDNG", false);


			EnableDisable();

			// Ereignishandler für Änderungen an Controls hinzufügen.
			SizeChanged += new EventHandler(MainForm_SizeChanged);

			// Handlers are attached only after the saved check-box states are restored, so
			// restoring them does not fire ControlCheckedChanged and rewrite the registry or
			// refill the list six times.
			lbFiles.SelectedIndexChanged += new EventHandler(LbFiles_SelectedIndexChanged);

			// Ereignis tritt auf, wenn das Fenster erstmalig angezeigt wird.
			Shown += new EventHandler(MainWindow_Shown);

			ClientSizeChanged += new EventHandler(OnClientSizeChanged);

			cbJPG.CheckedChanged += new EventHandler(ControlCheckedChanged);
			cbPNG.CheckedChanged += new EventHandler(ControlCheckedChanged);
			cbTIFF.CheckedChanged += new EventHandler(ControlCheckedChanged);
			cbCR3.CheckedChanged += new EventHandler(ControlCheckedChanged);
			cbARW.CheckedChanged += new EventHandler(ControlCheckedChanged);
			cbDNG.CheckedChanged += new EventHandler(ControlCheckedChanged);

			// When the folder holds matching files, this selects the first one, which raises
			// SelectedIndexChanged (already wired above) and shows that picture.
			FillPictureFilesBox(editDirectory.Text);

			// Whether multi-file editing is offered depends on what ImageFile reports for the
			// write function across the currently checked types.
			buttonEditMultiExif.Enabled = ImageFile.IsFunctionAvailableForImageTypes("WriteExifData", SelectedImageTypes());

			SizeControls();
		}

		/// <summary>
		/// Shared by all six check boxes: it stores every box's state, not only the sender's, then
		/// refills the list and recomputes the multi-edit button.
		/// </summary>
		private void ControlCheckedChanged(object sender, EventArgs e)
		{
			RegistryRoutines.WriteBoolToRegistry(regKeyLastUsed, "CheckBoxJPG", cbJPG.Checked);
			RegistryRoutines.WriteBoolToRegistry(regKeyLastUsed, "CheckBoxPNG", cbPNG.Checked);
			RegistryRoutines.WriteBoolToRegistry(regKeyLastUsed, "CheckBoxTIFF", cbTIFF.Checked);
			RegistryRoutines.WriteBoolToRegistry(regKeyLastUsed, "CheckBoxCR3", cbCR3.Checked);
			RegistryRoutines.WriteBoolToRegistry(regKeyLastUsed, "CheckBoxARW", cbARW.Checked);
			RegistryRoutines.WriteBoolToRegistry(regKeyLastUsed, "CheckBoxDNG", cbDNG.Checked);

			FillPictureFilesBox(editDirectory.Text);

			buttonEditMultiExif.Enabled = ImageFile.IsFunctionAvailableForImageTypes("WriteExifData", SelectedImageTypes());
		}

		private void MainWindow_Shown(object sender, EventArgs e)
		{
			lbFiles.Focus();
		}

		/// <summary>
		/// Width and height are saved only in the normal state, so maximizing or minimizing keeps
		/// the last normal size; the maximized flag is written as 1 or 0 on every client-size
		/// change.
		/// </summary>
		private void OnClientSizeChanged(Object sender, EventArgs e)
		{
			regKey.CreateSubKey("MainWindow");

			bool isMaximized = WindowState == FormWindowState.Maximized;

			if (WindowState == FormWindowState.Normal)
			{
				RegistryRoutines.WriteIntToRegistry(regKeyMainWindow, "Height", this.Height);
				RegistryRoutines.WriteIntToRegistry(regKeyMainWindow, "Width", this.Width);
			}

			RegistryRoutines.WriteIntToRegistry (regKeyMainWindow, "Maximized", isMaximized?1:0);
		}

		/// <summary>
		/// A stored maximized flag takes precedence over the stored size; when the size values are
		/// missing, the current designer size serves as the default and nothing changes.
		/// </summary>
		public void InitWindowSize()
		{
			if (RegistryRoutines.ReadIntFromRegistry (regKeyMainWindow, "Maximized", 0) != 0)
			{
				WindowState = FormWindowState.Maximized;
			}
			else
			{
				WindowState = FormWindowState.Normal;
				int height = RegistryRoutines.ReadIntFromRegistry(regKeyMainWindow, "Height", this.Height);
				int width = RegistryRoutines.ReadIntFromRegistry(regKeyMainWindow, "Width", this.Width);
				this.Width = width;
				this.Height = height;
			}
		}

		private void LbFiles_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowSelectedPicture();
		}

		private void MainForm_SizeChanged(object sender, EventArgs e)
		{
			SizeControls();
		}

		private void EnableDisableHandler(object sender, EventArgs e)
		{
			EnableDisable();
		}

		private void EnableDisable()
		{
		}

		/// <summary>
		/// Places the edit and map buttons 80 pixels above the outer bottom edge of the window and
		/// stretches the tab control to 6 pixels above them. Example: with Height 600 the buttons
		/// get Top 520, and a tab control at Top 100 gets Height 414.
		/// </summary>
		private void SizeControls()
		{
			int y = 10;

			buttonEditSingleExif.Top = this.Height - 70 - y;
			buttonShowGeoPositionInGoogleMaps.Top = this.Height - 70 - y;
			tabControlData.Height = buttonEditSingleExif.Top - tabControlData.Top - 6;
		}

		/// <summary>
		/// Walks the menu tree recursively. Items with children get MenuNodeClicked and their
		/// children are visited; leaf items get MenuItemClicked. Entries that are not menu items,
		/// such as separators, are skipped.
		/// </summary>
		private void AddMenuItemClickHandlers(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				if (item is ToolStripMenuItem)
				{
					ToolStripMenuItem menuitem = (ToolStripMenuItem)item;
					if (menuitem.DropDownItems.Count > 0)
					{
						menuitem.Click += new EventHandler(MenuNodeClicked);
						AddMenuItemClickHandlers(menuitem.DropDownItems);
					}
					else
					{
						menuitem.Click += new EventHandler(MenuItemClicked);
					}
				}
			}
		}

		private void MenuNodeClicked(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A leaf without a Tag does nothing; otherwise the Tag text is the action name.
		/// </summary>
		private void MenuItemClicked(object sender, EventArgs e)
		{
			if (!(sender is ToolStripMenuItem)) return;

			ToolStripMenuItem menuitem = (ToolStripMenuItem)sender;

			object tag = menuitem.Tag;
			if (tag == null) return;

			string action = tag.ToString();
			PerformAction(action);
		}

        /// <summary>
        /// An action name that matches no case is ignored; none of the cases reads parameters.
        /// </summary>
        public void PerformAction(string action, params string[] parameters)
        {
            switch (action)
            {
                case "EditSingleExif":
					EditSingleEXIF();
					break;
                case "EditMultiExif":
					EditMultiEXIF();
					break;
                case "AppLanguageGerman":
                    SetAppLanguage("de");
                    break;
                case "AppLanguageEnglish":
                    SetAppLanguage("en");
                    break;
                case "Manual":
                    ShowDocPDF("manual");
					break;
				case "VersInfo":
					ShowDocPDF("versinfo");
					break;
				case "About":
					About();
					break;
			}
		}

		/// <summary>
		/// Stores the language first, then sets both thread cultures and the form culture, and
		/// reloads the string resources to relabel the menu. Finally it lays the controls out again
		/// and redraws the current picture, so tag separators appear in the new language.
		/// </summary>
		private void SetAppLanguage(string language)
		{
			RegistryRoutines.WriteStringToRegistry(regKeyConfig, "AppLanguage", language);

			// GetCultureInfo throws CultureNotFoundException for a name it does not know.
			CultureInfo cultureInfo = CultureInfo.GetCultureInfo(language);
			Thread.CurrentThread.CurrentCulture = cultureInfo;
			Thread.CurrentThread.CurrentUICulture = cultureInfo;
            this.Culture = cultureInfo;

            rm = new ResourceManager("NorveMex.Resources.Strings", Assembly.GetExecutingAssembly());
            ApplyResourcesToMenuItems(menuMain.Items);

			SizeControls();

			ShowSelectedPicture();
		}

		private void SelectDirectory()
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.SelectedPath = editDirectory.Text;
			// Cancelling leaves the folder, the registry value and the file list unchanged.
			if (folderBrowserDialog.ShowDialog() != DialogResult.OK) return;

			editDirectory.Text = folderBrowserDialog.SelectedPath;

			RegistryRoutines.WriteStringToRegistry(regKeyLastUsed, "Directory", folderBrowserDialog.SelectedPath);

			FillPictureFilesBox(editDirectory.Text);
		}

		/// <summary>
		/// Builds file patterns for the checked types: two patterns each for JPG and TIFF, one for
		/// each other type. With nothing checked the list is empty.
		/// </summary>
		private List<string> SelectedImageWildcards()
		{
			List<string> list = new List<string>();

			if(cbJPG.Checked)
			{
				list.Add("*.jpg");
				list.Add("*.jpeg");
			}
			if(cbPNG.Checked)
			{
				list.Add("*.png");
			}
			if(cbTIFF.Checked)
			{
				list.Add("*.tif");
				list.Add("*.tiff");
			}
			if(cbCR3.Checked)
			{
				list.Add("*.cr3");
			}
			if(cbARW.Checked)
			{
				list.Add("*.arw");
			}
			if(cbDNG.Checked)
			{
				list.Add("*.dng");
			}

			return list;
		}

		/// <summary>
		/// Mirrors SelectedImageWildcards with one enum value per checked box, in the same order;
		/// both methods must be extended together when a type is added.
		/// </summary>
		private List<ImageFile.Type> SelectedImageTypes()
		{
			List<ImageFile.Type> list = new List<ImageFile.Type>();

			if (cbJPG.Checked)
			{
				list.Add(ImageFile.Type.JPG);
			}
			if (cbPNG.Checked)
			{
				list.Add(ImageFile.Type.PNG);
			}
			if (cbTIFF.Checked)
			{
				list.Add(ImageFile.Type.TIFF);
			}
			if (cbCR3.Checked)
			{
				list.Add(ImageFile.Type.CR3);
			}
			if (cbARW.Checked)
			{
				list.Add(ImageFile.Type.ARW);
			}
			if (cbDNG.Checked)
			{
				list.Add(ImageFile.Type.DNG);
			}

			return list;
		}

		private void FillPictureFilesBox(string directory)
		{
			List<string> wildcards = SelectedImageWildcards();

			string[] filenames;
			try
			{
				// Lists only the top-level files of the folder. Any failure, such as an empty or
				// missing path, leaves the list empty instead of raising an error.
				filenames = Directory.GetFiles(directory);
			}
			catch (Exception)
			{
				filenames = new string[] { };
			}

			lbFiles.Items.Clear();

			foreach (string filename in filenames)
			{
				// Only the bare name is listed. Every caller rebuilds the full path from
				// editDirectory.Text, so that text must still hold the folder the list was built
				// from.
				string name = Path.GetFileName(filename);
				if (Ups.FilenameMatchesPattern (name, wildcards))
				{
					lbFiles.Items.Add(name);
				}
			}

			// Setting the index raises SelectedIndexChanged; an empty list leaves nothing
			// selected.
			if (lbFiles.Items.Count>0) lbFiles.SelectedIndex = 0;
		}

		/// <summary>
		/// With no selection it clears the picture and the tags. Otherwise it loads the picture by
		/// path and picks a reader that suits the file. It then reads the EXIF data and uses that
		/// data and reader to set the map button and the single-edit button.
		/// </summary>
		private void ShowSelectedPicture()
		{
			if(lbFiles.SelectedItem==null)
			{
				pictureBox.ImageLocation = "";
				lvExif.Items.Clear();
				return;
			}

			string name = (string)lbFiles.SelectedItem;
			string path = Path.Combine(editDirectory.Text, name);
            pictureBox.ImageLocation = path;

			pictureBox.SizeMode = PictureBoxSizeMode.Zoom;

			ImageFile imagefile = ImageFile.CreateClassInstanceDependingOnImageFile (path);

			ExifData exifdata = imagefile.ReadExifData(path);

            buttonShowGeoPositionInGoogleMaps.Enabled = IsExifGeoPositionAvailable(exifdata);
            FillExifLv(lvExif, exifdata);
			buttonEditSingleExif.Enabled = imagefile.IsFunctionAvailable ("WriteExifData");
		}

		/// <summary>
		/// Reads the EXIF data from disk again rather than reusing what ShowSelectedPicture loaded.
		/// It returns early with no selection or when no link can be built; otherwise Process.Start
		/// hands the link to the system's default handler.
		/// </summary>
		private void ShowSelectedPicturePositionInGoogleMaps()
		{
			if (lbFiles.SelectedItem == null)
			{
				return;
			}

			string name = (string)lbFiles.SelectedItem;
			string path = Path.Combine(editDirectory.Text, name);

			ImageFile image = ImageFile.CreateClassInstanceDependingOnImageFile(path);

			ExifData exifdata = image.ReadExifData(path);

			string link = exifdata.GetGeoCoordinate().GetGoogleMapsLink();

			Console.WriteLine(link);

			if (string.IsNullOrWhiteSpace(link)) return;

			Process.Start(link);
		}

		/// <summary>
		/// Sections appear in a fixed order (primary, private, GPS), each under its own separator
		/// row and only when it has tags. BeginUpdate and EndUpdate stop the list from redrawing
		/// after every row.
		/// </summary>
		private void FillExifLv(ListView lv, ExifData exifData)
		{
			lv.BeginUpdate();
			lv.Items.Clear();

			if (exifData.PrimaryTags.Count > 0)
			{
				AddSeparatorToListView(lv, rm.GetString("ListViewSeparatorPrimary"));
				foreach (ExifTag tag in exifData.PrimaryTags)
				{
					AddExifTagToListView(lv, tag);
				}
			}

			if (exifData.PrivateTags.Count > 0)
			{
				AddSeparatorToListView(lv, rm.GetString("ListViewSeparatorPrivate"));
				foreach (ExifTag tag in exifData.PrivateTags)
				{
					AddExifTagToListView(lv, tag);
				}
			}

			if (exifData.GpsTags.Count > 0)
			{
				AddSeparatorToListView(lv, rm.GetString("ListViewSeparatorGPS"));
				foreach (ExifTag tag in exifData.GpsTags)
				{
					AddExifTagToListView(lv, tag);
				}
			}

			lv.EndUpdate();
			return;
		}

		/// <summary>
		/// A non-blank map link counts as proof that a position exists; the same check decides
		/// whether the map button is enabled.
		/// </summary>
		private bool IsExifGeoPositionAvailable(ExifData exifData)
		{
			// If there is a link to google maps available, we assume that there is an exif geo position available.
			if (string.IsNullOrWhiteSpace(exifData.GetGeoCoordinate().GetGoogleMapsLink()) == false)
			{
				return true;
			}

			return false;
        }

		private void AddExifTagToListView(ListView lv, ExifTag tag)
		{
			// Fills both columns: the tag name and its display value.
			ListViewItem lvi = new ListViewItem(new string[] { tag.Name, tag.ValueDisplay() });
			lv.Items.Add(lvi);
		}

		/// <summary>
		/// A separator fills only the first column and is drawn as white bold text on a grey band.
		/// </summary>
		private void AddSeparatorToListView(ListView lv, string Title)
		{
			Font font = separatorFont ?? (separatorFont = new Font(lvExif.Font, FontStyle.Bold));
			ListViewItem lvi = new ListViewItem(new string[] { Title });
			lvi.BackColor = Color.FromArgb(140, 140, 140);
			lvi.ForeColor = Color.FromArgb(255, 255, 255);
			lvi.Font = font;
			lv.Items.Add(lvi);
		}

		/// <summary>
		/// Builds the document path from the executable's folder. It first strips build-output
		/// folders, then a trailing Application folder, and then appends Doc. Example: name
		/// "manual" with stored language "de" opens Doc\manual-049.pdf; any other language uses the
		/// 044 suffix.
		/// </summary>
		private void ShowDocPDF(string name)
		{
			string pathdoc = Assembly.GetExecutingAssembly().Location;
			pathdoc = Path.GetDirectoryName(pathdoc);		// Output Directory
			pathdoc = StringRoutines.StripDebugDirectories(pathdoc);	// Evtl. "Debug"/"Release" oder x86/x64 abschneiden.
			if (Path.GetFileName(pathdoc) == "Application")	// Evtl. "Application" noch entfernen.
				pathdoc = Path.GetDirectoryName(pathdoc);

            pathdoc += "\\Doc";

			string lang = RegistryRoutines.ReadStringFromRegistry(regKeyConfig, "AppLanguage", "de") == "de" ? "049" : "044";

			Process.Start(string.Format("{0}\\{1}-{2}.pdf", pathdoc, name, lang));
		}

		/// <summary>
		/// Opens a modal editor for the selected file, then reloads the picture and tags so saved
		/// changes show.
		/// </summary>
		private void EditSingleEXIF()
		{
			if (lbFiles.SelectedItem == null)
				return;

			string name = (string)lbFiles.SelectedItem;
			EditExif editexif = new EditExif (Path.Combine(editDirectory.Text, name));
			editexif.ShowDialog();

			ShowSelectedPicture();
		}

		/// <summary>
		/// Passes every listed file with its full path, not only the selected one; the list is not
		/// reloaded when the dialog closes.
		/// </summary>
		private void EditMultiEXIF()
		{
			ListBox.ObjectCollection items = lbFiles.Items;

			List<string> filenames = new List<string>();

			foreach (object obj in items)
			{
				filenames.Add(Path.Combine(editDirectory.Text, obj.ToString()));
			}

			if (filenames.Count == 0)
				return;

			EditMultiExif editmultiexif = new EditMultiExif(filenames, rm);
			editmultiexif.ShowDialog();
		}

		/// <summary>
		/// Shows the about window with the assembly attributes read at startup and passes this
		/// window's handle.
		/// </summary>
		private void About()
		{
			AboutWindow aboutwindow = new AboutWindow(JaldavikLicense.JaldavikPID.NorveMex, appName, appVersion, appCopyright);
			aboutwindow.modules = "jaldavik.net.dll,exif.net.dll,jaldavik32.dll";
			aboutwindow.thirdParty = "inno";
			aboutwindow.manuURL = "www.jaldavik.de";
			aboutwindow.distiURL = "";
			aboutwindow.Show(this.Handle);
		}

		private void buttonSelectDirectory_Click(object sender, EventArgs e)
		{
			SelectDirectory();
		}

		private void buttonEditSingleExif_Click(object sender, EventArgs e)
		{
			EditSingleEXIF();
		}

		private void buttonEditMultiExif_Click(object sender, EventArgs e)
		{
			EditMultiEXIF();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			var path = @"C:\Temp\A7R01339.ARW";
			path = @"C:\Temp\DJI-0100.DNG";

			ImageFile imagefile = ImageFile.CreateClassInstanceDependingOnImageFile (path);

			ExifData exifdata = imagefile.ReadExifData(path);
			FillExifLv(lvExif, exifdata);
		}

		private void buttonShowGeoPositionInGoogleMaps_Click(object sender, EventArgs e)
		{
			ShowSelectedPicturePositionInGoogleMaps();
		}

		/// <summary>
		/// components holds the container-managed components and is disposed only on explicit
		/// disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls, whose texts, positions and sizes come from the localized form
		/// resources. Each menu leaf's Tag holds the action name that PerformAction switches on;
		/// the parent items have children, so their Tags are never used.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
			this.lvExif = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.editDirectory = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonSelectDirectory = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.menuMain = new System.Windows.Forms.MenuStrip();
			this.handbuchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.spracheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deutschToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.englischToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.überNorveMexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.versionsinformationenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControlData = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.buttonEditSingleExif = new System.Windows.Forms.Button();
			this.buttonEditMultiExif = new System.Windows.Forms.Button();
			this.lbFiles = new System.Windows.Forms.ListBox();
			this.button1 = new System.Windows.Forms.Button();
			this.cbJPG = new System.Windows.Forms.CheckBox();
			this.cbPNG = new System.Windows.Forms.CheckBox();
			this.cbTIFF = new System.Windows.Forms.CheckBox();
			this.cbCR3 = new System.Windows.Forms.CheckBox();
			this.cbARW = new System.Windows.Forms.CheckBox();
			this.cbDNG = new System.Windows.Forms.CheckBox();
			this.buttonShowGeoPositionInGoogleMaps = new System.Windows.Forms.Button();
			this.menuMain.SuspendLayout();
			this.tabControlData.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// lvExif
			// 
			this.lvExif.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvExif.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1,
			this.columnHeader2});
			resources.ApplyResources(this.lvExif, "lvExif");
			this.lvExif.FullRowSelect = true;
			this.lvExif.GridLines = true;
			this.lvExif.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvExif.HideSelection = false;
			this.lvExif.Name = "lvExif";
			this.lvExif.UseCompatibleStateImageBehavior = false;
			this.lvExif.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// editDirectory
			// 
			resources.ApplyResources(this.editDirectory, "editDirectory");
			this.editDirectory.Name = "editDirectory";
			this.editDirectory.ReadOnly = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// buttonSelectDirectory
			// 
			resources.ApplyResources(this.buttonSelectDirectory, "buttonSelectDirectory");
			this.buttonSelectDirectory.Name = "buttonSelectDirectory";
			this.buttonSelectDirectory.UseVisualStyleBackColor = true;
			this.buttonSelectDirectory.Click += new System.EventHandler(this.buttonSelectDirectory_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// menuMain
			// 
			this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.handbuchToolStripMenuItem,
			this.spracheToolStripMenuItem,
			this.infoToolStripMenuItem});
			resources.ApplyResources(this.menuMain, "menuMain");
			this.menuMain.Name = "menuMain";
			// 
			// handbuchToolStripMenuItem
			// 
			this.handbuchToolStripMenuItem.Name = "handbuchToolStripMenuItem";
			resources.ApplyResources(this.handbuchToolStripMenuItem, "handbuchToolStripMenuItem");
			this.handbuchToolStripMenuItem.Tag = "Manual";
			// 
			// spracheToolStripMenuItem
			// 
			this.spracheToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.deutschToolStripMenuItem,
			this.englischToolStripMenuItem});
			this.spracheToolStripMenuItem.Name = "spracheToolStripMenuItem";
			resources.ApplyResources(this.spracheToolStripMenuItem, "spracheToolStripMenuItem");
			// 
			// deutschToolStripMenuItem
			// 
			this.deutschToolStripMenuItem.Name = "deutschToolStripMenuItem";
			resources.ApplyResources(this.deutschToolStripMenuItem, "deutschToolStripMenuItem");
			this.deutschToolStripMenuItem.Tag = "AppLanguageGerman";
			// 
			// englischToolStripMenuItem
			// 
			this.englischToolStripMenuItem.Name = "englischToolStripMenuItem";
			resources.ApplyResources(this.englischToolStripMenuItem, "englischToolStripMenuItem");
			this.englischToolStripMenuItem.Tag = "AppLanguageEnglish";
			// 
			// infoToolStripMenuItem
			// 
			this.infoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.überNorveMexToolStripMenuItem,
			this.versionsinformationenToolStripMenuItem});
			this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
			resources.ApplyResources(this.infoToolStripMenuItem, "infoToolStripMenuItem");
			this.infoToolStripMenuItem.Tag = "";
			// 
			// überNorveMexToolStripMenuItem
			// 
			this.überNorveMexToolStripMenuItem.Name = "überNorveMexToolStripMenuItem";
			resources.ApplyResources(this.überNorveMexToolStripMenuItem, "überNorveMexToolStripMenuItem");
			this.überNorveMexToolStripMenuItem.Tag = "About";
			// 
			// versionsinformationenToolStripMenuItem
			// 
			this.versionsinformationenToolStripMenuItem.Name = "versionsinformationenToolStripMenuItem";
			resources.ApplyResources(this.versionsinformationenToolStripMenuItem, "versionsinformationenToolStripMenuItem");
			this.versionsinformationenToolStripMenuItem.Tag = "VersInfo";
			// 
			// tabControlData
			// 
			this.tabControlData.Controls.Add(this.tabPage1);
			resources.ApplyResources(this.tabControlData, "tabControlData");
			this.tabControlData.Name = "tabControlData";
			this.tabControlData.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.lvExif);
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// pictureBox
			// 
			resources.ApplyResources(this.pictureBox, "pictureBox");
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.TabStop = false;
			// 
			// buttonEditSingleExif
			// 
			resources.ApplyResources(this.buttonEditSingleExif, "buttonEditSingleExif");
			this.buttonEditSingleExif.Name = "buttonEditSingleExif";
			this.buttonEditSingleExif.UseVisualStyleBackColor = true;
			this.buttonEditSingleExif.Click += new System.EventHandler(this.buttonEditSingleExif_Click);
			// 
			// buttonEditMultiExif
			// 
			resources.ApplyResources(this.buttonEditMultiExif, "buttonEditMultiExif");
			this.buttonEditMultiExif.Name = "buttonEditMultiExif";
			this.buttonEditMultiExif.UseVisualStyleBackColor = true;
			this.buttonEditMultiExif.Click += new System.EventHandler(this.buttonEditMultiExif_Click);
			// 
			// lbFiles
			// 
			this.lbFiles.FormattingEnabled = true;
			resources.ApplyResources(this.lbFiles, "lbFiles");
			this.lbFiles.Name = "lbFiles";
			// 
			// button1
			// 
			resources.ApplyResources(this.button1, "button1");
			this.button1.Name = "button1";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// cbJPG
			// 
			resources.ApplyResources(this.cbJPG, "cbJPG");
			this.cbJPG.Name = "cbJPG";
			this.cbJPG.UseVisualStyleBackColor = true;
			// 
			// cbPNG
			// 
			resources.ApplyResources(this.cbPNG, "cbPNG");
			this.cbPNG.Name = "cbPNG";
			this.cbPNG.UseVisualStyleBackColor = true;
			// 
			// cbTIFF
			// 
			resources.ApplyResources(this.cbTIFF, "cbTIFF");
			this.cbTIFF.Name = "cbTIFF";
			this.cbTIFF.UseVisualStyleBackColor = true;
			// 
			// cbCR3
			// 
			resources.ApplyResources(this.cbCR3, "cbCR3");
			this.cbCR3.Name = "cbCR3";
			this.cbCR3.UseVisualStyleBackColor = true;
			// 
			// cbARW
			// 
			resources.ApplyResources(this.cbARW, "cbARW");
			this.cbARW.Name = "cbARW";
			this.cbARW.UseVisualStyleBackColor = true;
			// 
			// cbDNG
			// 
			resources.ApplyResources(this.cbDNG, "cbDNG");
			this.cbDNG.Name = "cbDNG";
			this.cbDNG.UseVisualStyleBackColor = true;
			// 
			// buttonShowGeoPositionInGoogleMaps
			// 
			resources.ApplyResources(this.buttonShowGeoPositionInGoogleMaps, "buttonShowGeoPositionInGoogleMaps");
			this.buttonShowGeoPositionInGoogleMaps.Name = "buttonShowGeoPositionInGoogleMaps";
			this.buttonShowGeoPositionInGoogleMaps.UseVisualStyleBackColor = true;
			this.buttonShowGeoPositionInGoogleMaps.Click += new System.EventHandler(this.buttonShowGeoPositionInGoogleMaps_Click);
			// 
			// MainWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.buttonShowGeoPositionInGoogleMaps);
			this.Controls.Add(this.cbDNG);
			this.Controls.Add(this.cbARW);
			this.Controls.Add(this.cbCR3);
			this.Controls.Add(this.cbTIFF);
			this.Controls.Add(this.cbPNG);
			this.Controls.Add(this.cbJPG);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.lbFiles);
			this.Controls.Add(this.buttonEditMultiExif);
			this.Controls.Add(this.buttonEditSingleExif);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.tabControlData);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonSelectDirectory);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.editDirectory);
			this.Controls.Add(this.menuMain);
			this.MainMenuStrip = this.menuMain;
			this.Name = "MainWindow";
			this.menuMain.ResumeLayout(false);
			this.menuMain.PerformLayout();
			this.tabControlData.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
