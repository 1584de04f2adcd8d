/*
 * Dialog that shows a project's image resources as thumbnails and lets the user add, remove, sort
 * and pick them. Images can be added from a file dialog or by drag-and-drop, and removed from a
 * button, the context menu or the Delete key. The keys of the manager's ImageList drive thumbnail
 * loading, and its ImageNamesDictionary drives the list items, which find their thumbnail through
 * ImageKey. After each add or remove, both lists are rebuilt and ProjectSaveNeeded is raised so
 * the owner can save.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.Forms;
using Dorrador.Lib.ImageManipulation;
using Button = System.Windows.Forms.Button;
using DataFormats = System.Windows.Forms.DataFormats;
using DialogResult = System.Windows.Forms.DialogResult;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using DragEventHandler = System.Windows.Forms.DragEventHandler;
using IButtonControl = System.Windows.Forms.IButtonControl;
using ImageList = System.Windows.Forms.ImageList;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxDefaultButton = System.Windows.Forms.MessageBoxDefaultButton;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using MouseEventArgs = System.Windows.Forms.MouseEventArgs;
using PreviewKeyDownEventArgs = System.Windows.Forms.PreviewKeyDownEventArgs;
using SortOrder = System.Windows.Forms.SortOrder;


// ReSharper disable PossibleNullReferenceException

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources
{
	public partial class ProjectImageResourcesViewer : SizeableToolForm
	{
		private readonly ProjectImageResourcesManager _projectImageResourcesManager;

		/// <summary>
		/// Holds the thumbnails for both the large and the small icon views of the list.
		/// </summary>
		private readonly ImageList _imageList = new ImageList();

		/// <summary>
		/// Every thumbnail is resized to fit inside this 100 by 80 box.
		/// </summary>
		private static readonly System.Drawing.Size ImageSize = new System.Drawing.Size(100, 80);



		/// <summary>
		/// Reassigned from listView.SelectedItems on every selection change.
		/// </summary>
		public System.Windows.Forms.ListView.SelectedListViewItemCollection SelectedListViewItemCollection { get; set; }

		// Evento que solicita salvar projeto quando realizada alguma alteração.
		public event EventHandler<EventArgs> ProjectSaveNeeded;


		public ProjectImageResourcesViewer(ProjectImageResourcesManager projectImageResourcesManager, params DialogControls[] dialogButtonsToShow)
		{
			InitializeComponent();
			_imageList.ImageSize = ImageSize;

			listView.LargeImageList = _imageList;
			listView.SmallImageList = _imageList;
			// Overrides the designer's single selection so that several images can be removed at
			// once.
			listView.MultiSelect = true;
			// Both remove controls stay disabled until listView_ItemSelectionChanged sees a
			// selection.
			btnRemoveImage.Enabled = false;
			removeImageToolStripMenuItem.Enabled = false;

			_projectImageResourcesManager = projectImageResourcesManager;

			// Thumbnails are loaded before the list items that refer to them by key.
			UpdateImageList();
			UpdateListView();

			StartPosition = FormStartPosition.CenterScreen;
			// Set to Descending first because Sort toggles the order, so the dialog opens sorted
			// ascending.
			listView.Sorting = SortOrder.Descending;
			Sort();
			ShowDialogControls(dialogButtonsToShow);
		}

		private void UpdateImageList()
		{
			// This 1x1 bitmap only acts as the receiver for GetUnlockedImage, and each pass
			// replaces it with that call's result.
			var original = new System.Drawing.Bitmap(1, 1);

			_imageList.Images.Clear();
			_imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;

			// Each key taken from the manager's ImageList must also exist in ImageNamesDictionary,
			// or the lookup below throws.
			foreach (var imageKeyResourceName in _projectImageResourcesManager.ImageList.Images.Keys)
			{
				string fileName = Path.Combine(_projectImageResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderBackgroundImages,
					_projectImageResourcesManager.ImageNamesDictionary[imageKeyResourceName]);

				// A missing file falls back to the default background image in the same folder, so
				// every key still gets a thumbnail.
				if (!File.Exists(fileName))
				{
					original = original.GetUnlockedImage(Path.Combine(_projectImageResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderBackgroundImages,
						GlobalApplicationVariables.DefaultBackgroundImage));
				}
				else
				{
					original = original.GetUnlockedImage(fileName);
				}

				var resized = FormatChanger.ResizeImageKeepingAspect(original, ImageSize.Width, ImageSize.Height);

				_imageList.Images.Add(imageKeyResourceName, resized);
			}
		}

		private void UpdateListView()
		{
			listView.Clear();

			foreach (string imageKeyResourceName in _projectImageResourcesManager.ImageNamesDictionary.Keys)
			{
				// Each item is added with its Name and ImageKey set to the resource key and its
				// Text set to the bare file name. RemoveImages builds the disk path from Text and
				// removes the manager entry by ImageKey.
				listView.Items.Add(imageKeyResourceName,
					Path.GetFileName(_projectImageResourcesManager.ImageNamesDictionary[imageKeyResourceName]),
					imageKeyResourceName);
			}
		}

		private void Sort()
		{
			// Any order other than Ascending becomes Ascending, so repeated calls alternate
			// between the two orders.
			listView.Sorting = listView.Sorting != SortOrder.Ascending ? SortOrder.Ascending : SortOrder.Descending;
			listView.Sort();
			// The tooltip and the icon show the next action, which is the opposite of the order
			// now applied.
			string status = listView.Sorting == SortOrder.Ascending ? "Sort Descending" : "Sort Ascending";
			toolTip.SetToolTip(btnSort, status);

			btnSort.BackgroundImage = listView.Sorting == SortOrder.Ascending ? global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Sort_Descending : global::Dorrador.App.UnicView.AD.UnicViewAD.Images.Sort_Ascending;

		}

		private void RemoveImages()
		{
			var listViewItemCollection = listView.SelectedItems;

			// No is the default button, so pressing Enter keeps the images. The text is pluralised
			// from the count: 1 gives "1 image?" and 3 gives "3 images?".
			if (MessageBox.Show(
				"Do you want to remove " + listViewItemCollection.Count + " image" + (listViewItemCollection.Count > 1 ? "s?" : "?"),
				"Image Deletion", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) !=
				DialogResult.Yes)
			{
				return;
			}
			foreach (ListViewItem item in listViewItemCollection)
			{
				string fileName = Path.Combine(_projectImageResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderBackgroundImages, item.Text);

				// The manager entry goes for every selected item, including the default
				// background. Only the file deletion below is skipped for that image.
				_projectImageResourcesManager.RemoveImageByKey(item.ImageKey);

				// O BACKGROUD PADRÃO NÃO PODERÁ SER REMOVIDO
				if (File.Exists(fileName) && item.Text != GlobalApplicationVariables.DefaultBackgroundImage) File.Delete(fileName);
			}


			// Both lists are rebuilt once, after the loop, rather than inside it while
			// SelectedItems is still being enumerated.
			UpdateImageList();
			UpdateListView();

			if (ProjectSaveNeeded != null) ProjectSaveNeeded(this, new EventArgs());
		}

		private void listView_ItemSelectionChanged(object sender,
			ListViewItemSelectionChangedEventArgs e)
		{
			SelectedListViewItemCollection = listView.SelectedItems;

			if (SelectedListViewItemCollection.Count > 0)
			{
				btnRemoveImage.Enabled = true;
				removeImageToolStripMenuItem.Enabled = true;
			}
			else
			{
				btnRemoveImage.Enabled = false;
				removeImageToolStripMenuItem.Enabled = false;
			}
		}


		private void btnAddImage_Click(object sender, EventArgs e)
		{
			// Each encoder's FilenameExtension already holds semicolon-separated patterns, and a
			// ';' is appended to join them into one filter entry.
			string filter = "Image Files|";
			foreach (var c in ImageCodecInfo.GetImageEncoders())
				filter += string.Format("{0};", c.FilenameExtension);

			var openFileDialog = new OpenFileDialog()
				{
					Multiselect = true,
					Filter = filter
				};

			if (openFileDialog.ShowDialog() != DialogResult.OK)
			{
				return;
			}
			var fileNames = openFileDialog.FileNames;

			AddImages(fileNames);
		}

		private void AddImages(string[] fileNames)
		{
			// The finally block closes the splash screen even when adding fails, and the catch
			// rethrows the exception unchanged.
			WaitCircularForm.ShowSplashScreen(this);
			WaitCircularForm.SetStatus("Processing...");

			try
			{
				_projectImageResourcesManager.AddImages(fileNames, this);

				UpdateImageList();
				UpdateListView();

				if (ProjectSaveNeeded != null) ProjectSaveNeeded(this, new EventArgs());

				// Only the item whose text matches the first file's name gets selected. If the
				// manager stores that file under another name, nothing is left selected.
				string fileName = Path.GetFileName(fileNames[0]);

				foreach (ListViewItem item in listView.Items)
				{
					item.Selected = item.Text == fileName;
				}
				// Gives the list focus so that the new selection is visible.
				listView.Select();
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				WaitCircularForm.CloseForm();

			}
		}

		private void btnRemoveImage_Click(object sender, EventArgs e)
		{
			RemoveImages();
		}

		private void button1_Click(object sender, EventArgs e)
		{
			Sort();
		}

		private void removeImageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveImages();
		}

		private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// A double-click confirms the dialog only when it lands on an item, and does nothing
			// on empty space.
			if (((System.Windows.Forms.ListView)sender).HitTest(e.X, e.Y).Item != null)
				btnOk.PerformClick();
		}


		private void listView_DragEnter(object sender, DragEventArgs e)
		{
			var data = e.Data.GetData(DataFormats.FileDrop) as string[];

			if (data == null || !data.Any())
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			foreach (string fileName in data)
			{
				string fileExtension = Path.GetExtension(fileName);

				// The dropped file's extension is prefixed with "*" and compared, ignoring case,
				// with every encoder pattern, so "photo.PNG" becomes "*.PNG". A single unsupported
				// file rejects the whole drop.
				if (!ImageCodecInfo.GetImageEncoders().Any(codec => codec.FilenameExtension.Split(';')
					.Any(pattern => string.Equals(pattern, "*" + fileExtension, StringComparison.OrdinalIgnoreCase))))
				{
					e.Effect = DragDropEffects.None;
					return;
				}

				// Because this is set after each file passes, the drop ends with Copy only if
				// every file passed.
				e.Effect = DragDropEffects.Copy;
			}

		}

		private void listView_DragDrop(object sender, DragEventArgs e)
		{
			// Both the list and the form use this handler. It does not check extensions again and
			// relies on DragEnter having allowed the drop.
			var data = e.Data.GetData(DataFormats.FileDrop) as string[];

			if (data == null || !data.Any())
			{
				return;
			}

			AddImages(data);
		}

		private void listView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Delete removes the selected images after confirmation, and Ctrl+A selects every item
			// in the list.
			switch (KeyboardShortcutParser.GetShortcut(e))
			{
				case KeyboardShortcutParser.Shortcuts.Delete:
					RemoveImages();
					break;
				case KeyboardShortcutParser.Shortcuts.ControlA:
					foreach (ListViewItem item in listView.Items)
					{
						item.Selected = true;
					}
					break;

			}
		}
	}
}
