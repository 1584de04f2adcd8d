/*
 * Dialog for assigning project images to screens. A list view on the right shows thumbnails of
 * every project image, and a grid on the left has one row per screen whose PicId was passed in.
 * Dragging selected images onto grid rows shows each image in the row's second cell and records
 * its key in ProjectImageResourceSelectorImageKeyGroups. Thumbnails come from files in the
 * project's background image folder, with the default background image standing in for missing
 * files. List items refer to thumbnails by key, so UpdateImageList runs before UpdateListView. The
 * static Screens must be set before construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.Forms;
using static Dorrador.Lib.Forms.ToolForm;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ImageManipulation;
using MessageBox = System.Windows.Forms.MessageBox;
using Screen = Dorrador.App.UnicView.AD.UnicViewAD.Screen;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources
{
	/// <summary>
	/// Pairs a screen's PicId with the image key dropped onto its row. ImageKey stays empty until a
	/// drop on that row.
	/// </summary>
	public class ProjectImageResourceSelectorImageKeyGroup
	{
		public int PicId { get; set; }
		public string ImageKey { get; set; }

		public ProjectImageResourceSelectorImageKeyGroup(int picId, string imageKey)
		{
			PicId = picId;
			ImageKey = imageKey;
		}
	}

	public partial class ProjectImageResourcesSelector : SizeableToolForm
	{
		private readonly ProjectImageResourcesManager _projectImageResourcesManager;
		/// <summary>
		/// Static, so the size picked with the track bar carries over to later instances. 100x80
		/// matches the track bar's start value of 100.
		/// </summary>
		private static Size _imageSize = new Size(100, 80);
		/// <summary>
		/// Thumbnails are stored under the same keys as the manager's ImageList, and both the list
		/// items and the grid cells look them up by those keys.
		/// </summary>
		private readonly ImageList _imageList = new ImageList();
		public List<ProjectImageResourceSelectorImageKeyGroup> ProjectImageResourceSelectorImageKeyGroups { get; }

		public ListView.SelectedListViewItemCollection SelectedListViewItemCollection { get; set; }
		public static List<Screen> Screens { get; set; }

		private void UpdateImageList()
		{
			var badImage = new Bitmap(1, 1);
			_imageList.Images.Clear();
			_imageList.ColorDepth = ColorDepth.Depth16Bit;

			// Each key must also exist in ImageNamesDictionary, which maps it to a file name.
			foreach (var imageKey in _projectImageResourcesManager.ImageList.Images.Keys)
			{
				var imageName = Path.Combine(_projectImageResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderBackgroundImages,
					_projectImageResourcesManager.ImageNamesDictionary[imageKey]);
				if (!File.Exists(imageName))
				{
					badImage = Dorrador.Lib.ImageManipulation.ExtensionMethods.GetUnlockedImage(badImage,
						Path.Combine(_projectImageResourcesManager.FolderProjectRoot, GlobalApplicationVariables.FolderBackgroundImages, GlobalApplicationVariables.DefaultBackgroundImage));
				}
				else
				{
					badImage = Dorrador.Lib.ImageManipulation.ExtensionMethods.GetUnlockedImage(badImage, imageName);
				}

				// Each loaded image is scaled to fit within _imageSize while keeping its aspect
				// ratio, then stored under its key.
				var img = FormatChanger.ResizeImageKeepingAspect(badImage, _imageSize.Width, _imageSize.Height);
				_imageList.Images.Add(imageKey, img);
			}
		}

		private void UpdateListView()
		{
			listView.Clear();

			foreach (var key in _projectImageResourcesManager.ImageNamesDictionary.Keys)
			{
				// The key is used as both the item name and its image key. Only the file name is
				// shown, and AddImages matches against that text.
				listView.Items.Add(key, Path.GetFileName(_projectImageResourcesManager.ImageNamesDictionary[key]), key);
			}
		}

		public ProjectImageResourcesSelector(ProjectImageResourcesManager projectImageResourcesManager, List<short> picIds, params DialogControls[] dialogButtonsToShow)
		{
			InitializeComponent();

			_imageList.ImageSize = _imageSize;
			listView.LargeImageList = _imageList;
			listView.SmallImageList = _imageList;
			listView.MultiSelect = true;

			_projectImageResourcesManager = projectImageResourcesManager;
			UpdateImageList();

			UpdateListView();
			// Sort toggles the order, so starting at Descending leaves the list Ascending after
			// construction.
			listView.Sorting = SortOrder.Descending;
			Sort();

			ShowDialogControls(dialogButtonsToShow);

			ProjectImageResourceSelectorImageKeyGroups = new List<ProjectImageResourceSelectorImageKeyGroup>();
			// Rows appear in ascending PicId order, and screens not in picIds are skipped. The row
			// header stores the PicId as text, which the drop handler parses to find the matching
			// key group.
			foreach (var screen in Screens.OrderBy(x => x.PicId))
			{
				if (!picIds.Contains(screen.PicId)) continue;
				var k = _projectImageResourcesManager.GetImageKeyByName(screen.ImageName);
				var n = dataGridView1.Rows.Add(_imageList.Images[k]);
				dataGridView1.Rows[n].HeaderCell.Value = screen.PicId.ToString();
				ProjectImageResourceSelectorImageKeyGroups.Add(new ProjectImageResourceSelectorImageKeyGroup(screen.PicId, ""));
			}
			StartPosition = FormStartPosition.CenterScreen;
		}

		private void listView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			SelectedListViewItemCollection = listView.SelectedItems;
			var num = SelectedListViewItemCollection.Count;
		}

		private void btnAddImage_Click(object sender, EventArgs e)
		{
			// Builds a filter of the form "Image Files|" followed by every installed encoder's
			// extension list, each ending in ';'.
			var allExtensions = ImageCodecInfo.GetImageEncoders().Aggregate("Image Files|", (current, c) => current + $"{c.FilenameExtension};");
			var openFileDialog = new OpenFileDialog { Multiselect = true, Filter = allExtensions };

			if (openFileDialog.ShowDialog() != DialogResult.OK) return;
			var fileNames = openFileDialog.FileNames;
			AddImages(fileNames);
		}

		private void AddImages(string[] fileNames)
		{
			WaitCircularForm.SetStatus("Processing...");
			WaitCircularForm.ShowSplashScreen(this);

			// The manager copies in the files, then both the thumbnails and the list are rebuilt
			// so the new images appear.
			_projectImageResourcesManager.AddImages(fileNames, this);
			UpdateImageList();
			UpdateListView();

			try
			{
				var fileName = Path.GetFileName(fileNames[0]);
				foreach (ListViewItem listItem in listView.Items)
				{
					// Only the item whose text equals the first chosen file's name stays selected.
					listItem.Selected = listItem.Text == fileName;
				}
				listView.Select();
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// Closes the wait form once selection is done, even if selection throws.
				WaitCircularForm.CloseForm();
			}
		}

		private void listView_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Only a double-click that lands on an item confirms, through the OK button.
			var clickedItem = ((ListView)sender).HitTest(e.Location).Item;
			if (clickedItem != null)
			{
				btnOk.PerformClick();
			}
		}

		private void listView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			var shortcut = KeyboardShortcutParser.GetShortcut(e);

			switch (shortcut)
			{
				case KeyboardShortcutParser.Shortcuts.ControlA:
					// After Ctrl+A selects every item, it falls through to the cases below, which
					// do nothing more.
					foreach (ListViewItem item in listView.Items) item.Selected = true;
					goto case KeyboardShortcutParser.Shortcuts.None;
				case KeyboardShortcutParser.Shortcuts.None:
				case KeyboardShortcutParser.Shortcuts.Delete:
				case KeyboardShortcutParser.Shortcuts.Escape:
				case KeyboardShortcutParser.Shortcuts.Up:
				case KeyboardShortcutParser.Shortcuts.Down:
				case KeyboardShortcutParser.Shortcuts.Left:
				case KeyboardShortcutParser.Shortcuts.Right:
				case KeyboardShortcutParser.Shortcuts.ControlC:
				case KeyboardShortcutParser.Shortcuts.ControlV:
				case KeyboardShortcutParser.Shortcuts.ControlX:
				case KeyboardShortcutParser.Shortcuts.ControlR:
				case KeyboardShortcutParser.Shortcuts.ControlZ:
				case KeyboardShortcutParser.Shortcuts.ControlF:
					//do not move focus out of listview.
					break;
			}
		}

		private void trackBar1_Scroll(object sender, EventArgs e)
		{
			// The track bar runs from 50 to 150, and the height is 80% of the width: a value of
			// 120 gives 120x96.
			_imageSize = new Size(trackBar1.Value.ToInt32(), (trackBar1.Value * 0.8).ToInt32());
			_imageList.ImageSize = _imageSize;

			// The list items refer to thumbnails by key, so both are rebuilt at the new size.
			UpdateImageList();
			UpdateListView();
		}

		private void btnSort_Click(object sender, EventArgs e)
		{
			Sort();
		}

		private void Sort()
		{
			// The tooltip and icon set below show the opposite direction, which is what the next
			// click will apply.
			listView.Sorting = listView.Sorting == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
			listView.Sort();

			var str = listView.Sorting == SortOrder.Ascending ? "Sort Descending" : "Sort Ascending";
			toolTip.SetToolTip(btnSort, str);

			btnSort.BackgroundImage = listView.Sorting == SortOrder.Ascending ? Images.Sort_Descending : Images.Sort_Ascending;
		}

		private void listView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Drags the selected items as a List<ListViewItem>, the type that
			// dataGridView1_DragDrop reads back.
			var draggedItems = (from ListViewItem item in listView.SelectedItems select item).ToList();
			DoDragDrop(draggedItems, DragDropEffects.Link);
		}

		private void dataGridView1_DragDrop(object sender, DragEventArgs e)
		{
			// Data of any other type comes back as null and is ignored.
			var draggedItems = e.Data.GetData(typeof(List<ListViewItem>)) as List<ListViewItem>;
			if (draggedItems == null)
				return;
			if (draggedItems.Count < 1)
				return;

			// The mouse locations are relative to the screen, so we need to convert
			// them to client coordinates.
			var clientPoint = new Point(e.X, e.Y);
			var clientConvertedPoint = dataGridView1.PointToClient(clientPoint);

			var rowIndex = dataGridView1.HitTest(clientConvertedPoint.X, clientConvertedPoint.Y).RowIndex;
			if (rowIndex < 0) return;

			// Items fill consecutive rows starting at the drop row, clipped to the rows that
			// remain. Dropping 3 items on row 4 of 6 fills rows 4 and 5 and ignores the third.
			var maxSearchCount = Math.Min(draggedItems.Count, dataGridView1.Rows.Count - rowIndex);

			for (var i = 0; i < maxSearchCount; i++)
			{
				var realRowIndex = rowIndex + i;
				var row = dataGridView1.Rows[realRowIndex];

				var imageKey = draggedItems[i].ImageKey;
				row.Cells[1].Value = _imageList.Images[imageKey];

				// Every row was added together with a group holding the same PicId, so First finds
				// one.
				var imageKeyGroup = ProjectImageResourceSelectorImageKeyGroups.First(x => x.PicId == row.HeaderCell.Value.ToInt32());
				imageKeyGroup.ImageKey = imageKey;
			}
		}

		private void dataGridView1_DragEnter(object sender, DragEventArgs e)
		{
			// Any drag is accepted here; the type is checked only on drop.
			e.Effect = DragDropEffects.Link;
		}
	}
}
