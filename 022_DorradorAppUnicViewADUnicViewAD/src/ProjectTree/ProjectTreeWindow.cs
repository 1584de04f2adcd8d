/*
 * Keeps a list view of project screens in step with the rest of the application: each item stands
 * for one screen, identified by a PicId stored in the item's Name and shown, zero-padded, in its
 * Text together with the name of its background image. Buttons, the context menu and keyboard
 * shortcuts add, remove, copy, renumber and re-image screens. Each change is reported outward
 * through the events, which carry PicIds rather than items. OnScreenSelected and
 * OnImageResourceRemoved are the inbound handlers that let other parts of the application drive
 * this view. A PicId-indexed slot list is filled alongside the items as screens are added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dorrador.Lib.Forms;
using System.ComponentModel;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ControlLibrary1;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree
{
	/// <summary>
	/// Displays a tree of all project resources.
	/// </summary>
	public class ProjectTreeWindow : BaseForm
	{
		/// <summary>
		/// Fixed identifier exposed as a static property; it is the same for every instance of the
		/// window.
		/// </summary>
		public static Guid Guid { get; } = new Guid("17319FCA-3E79-4F87-B184-554B83BCAA0D");

		/// <summary>
		/// Prefix of each item's Name; GetPicIdFromItem strips it and parses the rest, so "picId
		/// 12" yields 12 and the Name is where a screen's PicId is read from.
		/// </summary>
		private const string ListViewItemKeyPrefix = "picId ";
		/// <summary>
		/// Prefix of each item's visible Text, followed by the PicId padded to four digits and the
		/// image name, as in "PicId 0012 - name"; the padding makes the ascending text sort match
		/// numeric order for ids up to 9999, and the move methods parse the id back out of this
		/// text.
		/// </summary>
		private const string ListViewItemTextPrefix = "PicId ";

		/// <summary>
		/// Set by the constructor; supplies the shared image list and the key/name lookups used for
		/// every item's text.
		/// </summary>
		public ProjectImageResourcesManager ProjectImageResourcesManager { get; set; }

		/// <summary>
		/// Slots indexed by PicId that hold the item for that id or null; the add methods pad it
		/// with nulls up to the id and RemoveScreens clears the removed item's slot by value.
		/// </summary>
		private readonly MovingList<object> _picIdMovingList;

		private IContainer components;
		private Button btnAdd;
		private Button btnRemove;
		private ContextMenuStrip contextMenuStrip;
		private ToolStripMenuItem changePicIdToolStripMenuItem;
		private ToolStripMenuItem removeScreenToolStripMenuItem;
		private ToolStripMenuItem selectBackgroundImageEqualToolStripMenuItem;
		private FlowLayoutPanel flowLayoutPanel1;
		private TableLayoutPanel tableLayoutPanel1;
		private CustomPanel panel;
		private ListView listView;
		private Button btnMoveUp;
		private Button btnMoveDown;
		private Button btnAddMany;
		private ToolTip toolTip;
		private ToolStripMenuItem selectBackgroundImageDifferentToolStripMenuItem;
		private ToolStripMenuItem selectBackgroundImageToolStripMenuItem;
		private ColumnHeader columnHeader1;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem selectAllToolStripMenuItem;
		private NumericUpDown numIncrementeStep;
		private Button btnCopyScreens;
		private TableLayoutPanel tableLayoutPanel2;

		#region Events

		/// <summary>
		/// Raised outward to listeners; each argument type carries PicIds, and for additions and
		/// removals a flag for the first or last screen.
		/// </summary>
		public event EventHandler<ScreenSelectedEventArgs> ScreenSelected;
		public event EventHandler<ScreensAddedEventArgs> ScreensAdded;
		public event EventHandler<ProjectTreeScreensRemovedEventArgs> ScreensRemoved;
		public event EventHandler<ProjectTreeScreensCopiedEventArgs> ScreensCopied;
		public event EventHandler<ProjectTreeScreenPicIdChangedEventArgs> ScreenPicIdChanged;
		public event EventHandler<ProjectTreeScreenBackgroundImageChangedEventArgs> ScreenBackgroundImageChanged;

		#endregion

		/// <summary>
		/// The manager must be non-null, because its image list is read right away for both the
		/// large and small image views.
		/// </summary>
		public ProjectTreeWindow(ProjectImageResourcesManager projectImageResourcesManager)
		{
			InitializeComponent();

			_picIdMovingList = new MovingList<object> { MaximumSize = 65535 };

			ProjectImageResourcesManager = projectImageResourcesManager;

			listView.LargeImageList = ProjectImageResourcesManager.ImageList;
			listView.SmallImageList = ProjectImageResourcesManager.ImageList;
			listView.CheckBoxes = true;
			listView.Sorting = SortOrder.Ascending;

			// Measured once; the handler keeps the single column as wide as the list minus this
			// amount, so a 300-pixel list with 2+2 padding and 3+3 margin gets a 290-pixel column.
			int totalPadding = listView.Padding.Left + listView.Padding.Right + listView.Margin.Left + listView.Margin.Right;
			listView.SizeChanged += (sender, args) =>
			{
				listView.Columns[0].Width = listView.Width - totalPadding;
			};
		}

		#region Adding / Removing Nodes

		/// <summary>
		/// Add Screen by PicId
		/// </summary>
		/// <param name="picId">New PicId</param>
		/// <param name="imageKey">ImageId receive the imageKey as default</param>
		/// <param name="suppressEvent"></param>
		/// <returns>True if first screen added</returns>
		/// <exception cref="ArgumentException"></exception>
		public bool AddScreen(short picId, string imageKey = "imageKey0", bool suppressEvent = false)
		{
			// Computed before the item is inserted, so it is true only when the list was empty.
			bool isFirstScreenAdded = listView.Items.Count == 0;

			// Duplicate check by parsing every item's Name; a PicId already in use throws
			// ArgumentException and nothing is added.
			if (listView.Items.Cast<ListViewItem>().Select(GetPicIdFromItem).Contains(picId))
			{
				throw (new ArgumentException("PicId já usado."));
			}
			var newScreen = new ListViewItem
			{
				Name = ListViewItemKeyPrefix + picId.ToString(),
				Text = ListViewItemTextPrefix + picId.ToString("D4") + " - " + ProjectImageResourcesManager.GetImageNameByKey(imageKey),
				ImageKey = imageKey
			};

			listView.Items.Add(newScreen);

			// Checked state is only applied when an item is added to the treeview.
			// i.e. it cannot be set before being added to the tree.
			// We need to force it anyway
			newScreen.Checked = true;

			// Single-screen calls raise the event here; batch callers pass suppressEvent and raise
			// one combined event themselves.
			if (ScreensAdded != null && suppressEvent == false)
			{
				ScreensAdded(this, new ScreensAddedEventArgs(new short[] { picId }, isFirstScreenAdded));
			}

			// Selecting the first screen happens after ScreensAdded, so the selection change that
			// reports ScreenSelected reaches listeners only after they have learned of the screen.
			if (isFirstScreenAdded)
			{
				newScreen.Selected = true;
			}

			// Grows the slot list with nulls until index picId exists; with 3 slots and PicId 5,
			// three nulls are added for indexes 3, 4 and 5, and slot 5 then takes the item.
			while (_picIdMovingList.List.Count <= picId)
			{
				_picIdMovingList.Add(null);
			}
			_picIdMovingList.List[picId] = newScreen;

			return isFirstScreenAdded;
		}

		/// <summary>
		/// Add Screen as unique Screen
		/// </summary>
		/// <param name="screen">Screen model</param>
		public void AddScreen(Screen screen)
		{
			// The image key is looked up from the screen's image name; the event is suppressed, so
			// loading screens from a model raises no ScreensAdded.
			this.AddScreen(screen.PicId, ProjectImageResourcesManager.GetImageKeyByName(screen.ImageName), true);
		}

		/// <summary>
		/// Add a listViewItem to listView
		/// </summary>
		/// <param name="firstPicId">First ListViewItem</param>
		/// <param name="numberOfScreens">Quantity of ListViewItems to be add to list View</param>
		/// <param name="suppressEvent"></param>
		/// <returns>True if first screen added</returns>
		public bool AddEmptyScreens(short firstPicId, int numberOfScreens, bool suppressEvent = false)
		{
			bool isFirstScreenAdded = listView.Items.Count == 0;

			// Every empty screen uses the default "imageKey0" image, so its name is looked up only
			// once.
			string imageName = ProjectImageResourcesManager.GetImageNameByKey("imageKey0");

			List<ListViewItem> listViewItems = new List<ListViewItem>();
			short picId = firstPicId;
			var picIds = new List<short>();

			// Builds consecutive PicIds from firstPicId; numberOfScreens must be positive, because
			// with none the list stays empty and Last() below throws.
			while (numberOfScreens-- > 0)
			{
				var newScreen = new ListViewItem
				{
					Name = ListViewItemKeyPrefix + picId.ToString(),
					Text = ListViewItemTextPrefix + picId.ToString("D4") + " - " + imageName,
					ImageKey = "imageKey0",
					Checked = true,
				};
				listViewItems.Add(newScreen);
				while (_picIdMovingList.List.Count <= picId)
				{
					_picIdMovingList.Add(null);
				}
				_picIdMovingList.List[picId] = newScreen;
				picIds.Add(picId);
				picId++;
			}

			// The sorter is detached while the range goes in and restored after; the caller sorts
			// the list afterwards, as btnAddMany_Click does.
			var origSorter = listView.ListViewItemSorter;
			listView.ListViewItemSorter = null;
			listView.Items.AddRange(listViewItems.ToArray());
			listView.ListViewItemSorter = origSorter;

			var picIdsArray = picIds.ToArray();

			// When the list was empty, the last of the new screens is the one that gets selected.
			var lastAdded = listViewItems.Last();

			if (ScreensAdded != null && suppressEvent == false)
			{
				ScreensAdded(this, new ScreensAddedEventArgs(picIdsArray, isFirstScreenAdded));
			}

			if (isFirstScreenAdded)
			{
				lastAdded.Selected = true;
			}

			return isFirstScreenAdded;
		}

		/// <summary>
		/// Add Screens by picIds and imagesKeys
		/// </summary>
		/// <param name="picIds">List of New PicIds</param>
		/// <param name="imageKeys">List of New ImageKeys related by index to picIds</param>
		public void AddScreens(short[] picIds, string[] imageKeys)
		{
			// Each screen is added with its own event suppressed; the flag ends up true if any
			// single add found the list empty, and one ScreensAdded reports all the ids.
			bool isFirstScreenAdded = false;
			// imageKeys is matched to picIds by index and must be at least as long; a duplicate
			// PicId throws partway through, leaving the earlier screens added and raising no
			// event.
			for (var index = 0; index < picIds.Length; index++)
			{
				if (AddScreen(picIds[index], imageKeys[index], suppressEvent: true))
				{
					isFirstScreenAdded = true;
				}
			}

			ScreensAdded?.Invoke(this, new ScreensAddedEventArgs(picIds, isFirstScreenAdded));
		}

		/// <summary>
		/// Add Screens
		/// </summary>
		/// <param name="picIds">List of New PicIds</param>
		public void AddScreens(short[] picIds)
		{
			bool isFirstScreenAdded = false;

			for (var index = 0; index < picIds.Length; index++)
			{
				if (AddScreen(picIds[index], suppressEvent: true))
				{
					isFirstScreenAdded = true;
				}
			}
			ScreensAdded?.Invoke(this, new ScreensAddedEventArgs(picIds, isFirstScreenAdded));
		}

		/// <summary>
		/// Add Screens
		/// </summary>
		/// <param name="screens">Screens Model List</param>
		public void AddScreens(List<Screen> screens)
		{
			// Goes through the Screen overload, which suppresses events, so this batch raises no
			// ScreensAdded at all.
			foreach (var screen in screens)
			{
				AddScreen(screen);
			}
		}

		/// <summary>
		/// Remove Screens
		/// </summary>
		public void RemoveScreens()
		{
			// With nothing selected, returns without asking the user anything.
			if (listView.SelectedItems.Count == 0)
			{
				return;
			}

			// No is the default button, so pressing Enter does not delete.
			var result = MessageBox.Show("Are you sure you want to delete the selected Screen(s)?\n\nThis action cannot be undone.", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);

			if (result != DialogResult.Yes)
			{
				return;
			}
			var removedPicIds = new List<short>();

			// The lowest selected index is kept so that the selection can be placed back near the
			// deleted block.
			int currentIndex = listView.SelectedItems.Cast<ListViewItem>().ToList().Min(x => x.Index);

			listView.BeginUpdate();
			foreach (var listViewItem in listView.SelectedItems)
			{
				removedPicIds.Add(GetPicIdFromItem((ListViewItem)listViewItem));
				_picIdMovingList.ClearItemByValue((ListViewItem)listViewItem);
				listView.Items.Remove((ListViewItem)listViewItem);
			}

			// With items 0 to 5 and 2 and 3 removed, newCount is 4, which is greater than 2, so
			// index 2 (formerly 4) is selected; if 4 and 5 are removed instead, index 3 is
			// selected.
			int newCount = listView.Items.Count;

			// select item where it was deleted
			if (newCount > currentIndex)
			{
				listView.Items[currentIndex].Selected = true;
			}
			else if (newCount > 0)
			{
				if (currentIndex > 0)
				{
					listView.Items[currentIndex - 1].Selected = true;
				}
				else
				{
					listView.Items[0].Selected = true;
				}
			}
			listView.EndUpdate();

			if (ScreensRemoved != null)
			{
				// The second argument is true when the list is now empty.
				ScreensRemoved(this, new ProjectTreeScreensRemovedEventArgs(removedPicIds.ToArray(), newCount == 0));
			}

		}

		/// <summary>
		/// Only gathers the PicIds of the selected screens and reports them; the copying itself is
		/// left to the ScreensCopied listeners.
		/// </summary>
		public void CopyScreens()
		{
			if (listView.SelectedItems.Count == 0)
			{
				return;
			}

			var screensCopied = new List<short>();
			foreach (var listViewItem in listView.SelectedItems)
			{
				screensCopied.Add(GetPicIdFromItem((ListViewItem)listViewItem));
			}
			if (ScreensCopied != null)
			{
				ScreensCopied(this, new ProjectTreeScreensCopiedEventArgs(screensCopied));
			}
		}

		#endregion

		#region Manipulators

		/// <summary>
		/// Works only with exactly one selected item and returns false otherwise or when the id is
		/// taken, which makes changePicIdToolStripMenuItem_Click show its dialog again; it does not
		/// re-sort the list.
		/// </summary>
		public bool ChangeScreenPicId(short picId)
		{
			var selectedItemCollection = listView.SelectedItems;
			if (selectedItemCollection.Count != 1)
			{
				return false;
			}

			if (listView.Items.Cast<ListViewItem>().Any(item => item.Name == ListViewItemKeyPrefix + picId.ToString()))
			{
				MessageBox.Show("PicId already in use!\n\nPlease select another PicId.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			// The old id is read before the Name is rewritten, because GetPicIdFromItem parses the
			// Name.
			var picIdBeforeChange = GetPicIdFromItem(selectedItemCollection[0]);
			var selectedItem = listView.Items.Find(selectedItemCollection[0].Name, true).First();

			selectedItem.Name = ListViewItemKeyPrefix + picId.ToString();
			selectedItem.Text = ListViewItemTextPrefix + picId.ToString("D4") + " - " + ProjectImageResourcesManager.GetImageNameByKey(selectedItem.ImageKey);

			if (ScreenPicIdChanged != null)
			{
				ScreenPicIdChanged(this, new ProjectTreeScreenPicIdChangedEventArgs(picIdBeforeChange, picId));
			}

			return true;
		}

		/// <summary>
		/// Renames the item that currently has picId; First throws if no item has it. An occupied
		/// newPicId shows an error box and returns false, so the move methods' swaps depend on the
		/// temporary id being free.
		/// </summary>
		public bool ChangeScreenPicId(short picId, short newPicId)
		{
			var selectedItem = listView.Items.Cast<ListViewItem>().First(item => GetPicIdFromItem(item) == picId);

			if (listView.Items.Cast<ListViewItem>().Any(item => item.Name == ListViewItemKeyPrefix + newPicId.ToString()))
			{
				MessageBox.Show("PicId already in use!\n\nPlease select another PicId.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			var changedItem = listView.Items.Find(selectedItem.Name, true).First();

			changedItem.Name = ListViewItemKeyPrefix + newPicId.ToString();
			changedItem.Text = ListViewItemTextPrefix + newPicId.ToString("D4") + " - " + ProjectImageResourcesManager.GetImageNameByKey(changedItem.ImageKey);

			if (ScreenPicIdChanged != null)
			{
				ScreenPicIdChanged(this, new ProjectTreeScreenPicIdChangedEventArgs(picId, newPicId));
			}

			return true;
		}

		/// <summary>
		/// Applies one chosen image to every selected screen; Cancel, a null selection or an empty
		/// selection leaves everything as it was, and only the first picked image is used.
		/// </summary>
		private void ChangeScreenBackgroundImageEqual()
		{
			var window = new ProjectImageResourcesViewer(this.ProjectImageResourcesManager, new ToolForm.DialogControls[]{ ToolForm.DialogControls.Ok, ToolForm.DialogControls.Cancel });

			if (window.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			if (window.SelectedListViewItemCollection == null)
			{
				return;
			}

			if (window.SelectedListViewItemCollection.Count == 0)
			{
				return;
			}

			var selectedItem = window.SelectedListViewItemCollection[0];
			var selectedImageName = ProjectImageResourcesManager.GetImageNameByKey(selectedItem.ImageKey);


			// With no listener, returns before touching any item, so the view never shows an image
			// change that nobody was told about.
			if (ScreenBackgroundImageChanged == null) { return; }

			foreach (ListViewItem item in listView.SelectedItems)
			{
				var picId = GetPicIdFromItem(item);
				// Set Key Img
				item.ImageKey = selectedItem.ImageKey;

				// Update ListViewItem Text by NewImage
				item.Text = ListViewItemTextPrefix + picId.ToString("D4") + " - " + ProjectImageResourcesManager.GetImageNameByKey(item.ImageKey);

				ScreenBackgroundImageChanged(this, new ProjectTreeScreenBackgroundImageChangedEventArgs(picId, selectedImageName));
			}
		}

		/// <summary>
		/// Inbound handler: every screen using the removed image key is switched to the default
		/// background image, and each switch is reported.
		/// </summary>
		public void OnImageResourceRemoved(object sender, ImageResourceRemovedEventArgs eventArgs)
		{
			// With no listener, no item is changed.
			if (ScreenBackgroundImageChanged == null) { return; }

			// Holds the default background image name, which is the name listeners receive for
			// each switched screen.
			var deletedImageName = GlobalApplicationVariables.DefaultBackgroundImage;
			var newImageKey = ProjectImageResourcesManager.GetImageKeyByName(deletedImageName);

			foreach (ListViewItem item in listView.Items)
			{
				if (item.ImageKey == eventArgs.ImageKey)
				{
					var picId = GetPicIdFromItem(item);
					// Set Key Img
					item.ImageKey = newImageKey;

					// Update ListViewItem Text by NewImage
					item.Text = ListViewItemTextPrefix + picId.ToString("D4") + " - " + newImageKey;

					ScreenBackgroundImageChanged(this, new ProjectTreeScreenBackgroundImageChangedEventArgs(picId, deletedImageName));
				}
			}
		}

		/// <summary>
		/// Applies the image chosen for each selected screen.
		/// </summary>
		/// <param name="projectImageResourceSelectorImageKeyGroups"></param>
		private void ChangeScreenBackgroundImageDifferent(List<ProjectImageResourceSelectorImageKeyGroup> projectImageResourceSelectorImageKeyGroups)
		{
			// Each selected screen takes its own key from the group with a matching PicId; First
			// throws if a selected id has no group. Keys whose name lookup comes back null or
			// empty are skipped and raise no event.
			if (ScreenBackgroundImageChanged == null) { return; }

			foreach (ListViewItem item in listView.SelectedItems)
			{
				var picId = GetPicIdFromItem(item);
				var newImageKey = projectImageResourceSelectorImageKeyGroups.First(x => x.PicId == picId).ImageKey;
				var newImageName = ProjectImageResourcesManager.GetImageNameByKey(newImageKey);

                if (!string.IsNullOrEmpty(newImageName))
                {
                    // Set the new ImageKey
                    item.ImageKey = newImageKey;

                    // Update ListViewItem Text by NewImage
                    item.Text = ListViewItemTextPrefix + picId.ToString("D4") + " - " + ProjectImageResourcesManager.GetImageNameByKey(item.ImageKey);

                    ScreenBackgroundImageChanged(this, new ProjectTreeScreenBackgroundImageChangedEventArgs(picId, newImageName));
                }
			}
		}

		#endregion

		#region Selection

		/// <summary>
		/// Select Screen by picId
		/// </summary>
		/// <param name="selectedPicId">picId to Select</param>
		public void SelectScreen(short selectedPicId)
		{
			// Only raises ScreenSelected with this window as sender; the list view itself is not
			// changed here.
			if (ScreenSelected != null)
			{
				ScreenSelected(this, new ScreenSelectedEventArgs(selectedPicId));
			}
		}

		public void OnScreenSelected(object sender, ScreenSelectedEventArgs e)
		{
			// Ignores its own events, so a selection made here does not loop back through this
			// handler.
			if (sender == this)
			{
				return;
			}

			// Selects the single item whose Name matches and deselects all the others; an id that
			// is not present leaves nothing selected.
			foreach (ListViewItem item in listView.Items)
			{
				item.Selected = item.Name == ListViewItemKeyPrefix + e.SelectedPicId.ToString();
			}
		}
		#endregion

		#region Helpers

		/// <summary>
		/// Finds the item by Name, strips the prefix and converts the remainder, so "picId 42"
		/// gives 42; the item must still be in the list, which is why RemoveScreens reads the id
		/// before removing it.
		/// </summary>
		public short GetPicIdFromItem(ListViewItem listViewItem)
		{
			return (listView.Items.Find(listViewItem.Name, true).First().Name.Replace(ListViewItemKeyPrefix, "")).ToInt16();
		}

		public bool IsItemChecked(short picId)
		{
			// Returns false when no item has the PicId, since FirstOrDefault yields the default
			// bool.
			return listView.Items.Cast<ListViewItem>().Where(item => GetPicIdFromItem(item) == picId).Select(item => item.Checked).FirstOrDefault();
		}

		#endregion

		#region Exporting

		/// <summary>
		/// Get all Screens(ListViewItem)
		/// </summary>
		/// <returns>All Screens(ListViewItem)</returns>
		public ScreenListViewItemCollection GetItems()
		{
			// Takes a snapshot of each item in display order, paired with the shared image list,
			// so later edits to the view do not change what was returned.
			var screenListViewItems = new List<ScreenListViewItemProperties>();

			foreach (ListViewItem item in listView.Items)
			{
				var name = item.Name;
				var text = item.Text;
				var imageKey = item.ImageKey;
				var picId = GetPicIdFromItem(item);

				var screenListViewItemProperty = new ScreenListViewItemProperties(name, text, imageKey, picId);
				screenListViewItems.Add(screenListViewItemProperty);
			}

			return new ScreenListViewItemCollection(ProjectImageResourcesManager.ImageList, screenListViewItems);
		}

		#endregion

		#region Event Methods
		private void btnAdd_Click(object sender, EventArgs e)
		{
			var picIds = listView.Items.Cast<ListViewItem>().Select(GetPicIdFromItem).ToList();

			// The next id is one past the largest, or 0 for an empty list; ids 0, 1 and 7 give 8.
			// The list is sorted afterwards because AddScreen does not sort it.
			var newPicId = picIds.Any() ? (short)(picIds.Max() + 1) : (short)0;

			AddScreen(newPicId, suppressEvent: false);
			listView.Sort();
		}

		private void btnAddMany_Click(object sender, EventArgs e)
		{
			// Drawing is suspended before the dialog opens, so EndUpdate has to be called on both
			// the cancel path and the success path.
			listView.BeginUpdate();
			var addManyScreensWindow = new AddManyScreensWindow();

			if (addManyScreensWindow.ShowDialog() != DialogResult.OK)
			{
				listView.EndUpdate();
				return;
			}

			WaitCircularForm.ShowSplashScreen(this);
			WaitCircularForm.SetStatus("Adding Screens...");

			
			// Starts one past the largest id, which is not always the last item in display order.
			short newFirstItemPicId = listView.Items.Count > 0 ? (short)(listView.Items.Cast<ListViewItem>().Select(GetPicIdFromItem).Max() + 1) : (short)0;
			AddEmptyScreens(newFirstItemPicId, addManyScreensWindow.NumberOfScreens, suppressEvent: false);
			listView.Sort();

			listView.EndUpdate();
			WaitCircularForm.CloseForm();
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			RemoveScreens();
		}

		private void btnCopyScreens_Click(object sender, EventArgs e)
		{
			CopyScreens();
		}

		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			// Moving up lowers the PicId, which moves the item earlier in the ascending sort; the
			// step box has a minimum of 1.
			DecrementSelectedIndexes(numIncrementeStep.Value.ToInt16());
		}

		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			IncrementSelectedIndexes(numIncrementeStep.Value.ToInt16());
		}

		private void listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			int selectedItemsCount = listView.SelectedItems.Count;

			if (selectedItemsCount == 0)
			{
				return;
			}

			// The first selected item is the one reported as the current screen.
			short picId = GetPicIdFromItem(listView.SelectedItems[0]);
			SelectScreen(picId);

			if (selectedItemsCount <= 0)
			{
				contextMenuStrip.Items[changePicIdToolStripMenuItem.Name].Visible = false;
				contextMenuStrip.Items[selectBackgroundImageToolStripMenuItem.Name].Visible = false;
				contextMenuStrip.Items[selectBackgroundImageEqualToolStripMenuItem.Name].Visible = false;
				contextMenuStrip.Items[selectBackgroundImageDifferentToolStripMenuItem.Name].Visible = false;
				contextMenuStrip.Items[removeScreenToolStripMenuItem.Name].Visible = false;
				return;
			}

			// A single selection offers renaming and the one-image entry; a multiple selection
			// offers the equal and different image entries, and Remove is always shown.
			contextMenuStrip.Items[changePicIdToolStripMenuItem.Name].Visible = selectedItemsCount == 1;
			contextMenuStrip.Items[selectBackgroundImageToolStripMenuItem.Name].Visible = selectedItemsCount == 1;
			contextMenuStrip.Items[selectBackgroundImageEqualToolStripMenuItem.Name].Visible = selectedItemsCount != 1;
			contextMenuStrip.Items[selectBackgroundImageDifferentToolStripMenuItem.Name].Visible = selectedItemsCount != 1;
			contextMenuStrip.Items[removeScreenToolStripMenuItem.Name].Visible = true;
		}

		private void changePicIdToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var selectedItemCollection = listView.SelectedItems;

			if (selectedItemCollection.Count != 1)
			{
				return;
			}

			var picId = GetPicIdFromItem(selectedItemCollection[0]);
			bool isChange = false;
			// Reopens the dialog, starting from the original id, until a rename succeeds or the
			// user cancels; the list is sorted only after a success.
			while (isChange == false)
			{
				ChangePicIdWindow editResource = new ChangePicIdWindow(picId);

				if (editResource.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				var newPicId = editResource.NewPicId.ToInt16();

				isChange = ChangeScreenPicId(newPicId);
			}

			listView.Sort();
		}

		private void selectBackgroundImageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ChangeScreenBackgroundImageEqual();
		}

		private void selectBackgroundImageDifferentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var selectedItems = listView.SelectedItems;

			if (selectedItems.Count < 1)
			{
				return;
			}

			// The selector receives the selected PicIds, and the groups it returns are matched
			// back to items by PicId.
			var pIds = selectedItems.Cast<ListViewItem>().Select(selectedItem => GetPicIdFromItem(selectedItem)).ToList();

			var selectionWindow = new ProjectImageResourcesSelector(this.ProjectImageResourcesManager, pIds, new ToolForm.DialogControls[] { ToolForm.DialogControls.Ok, ToolForm.DialogControls.Cancel });

			if (selectionWindow.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			ChangeScreenBackgroundImageDifferent(selectionWindow.ProjectImageResourceSelectorImageKeyGroups);
		}

		private void removeScreenToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RemoveScreens();
		}

		private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TaskSelectAllScreens();
		}

		private void listView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Delete removes the selection (after the confirmation prompt) and Ctrl+A selects
			// every item.
			switch (KeyboardShortcutParser.GetShortcut(e))
			{
				case KeyboardShortcutParser.Shortcuts.Delete:
					RemoveScreens();
					break;
				case KeyboardShortcutParser.Shortcuts.ControlA:
					TaskSelectAllScreens();
					break;
			}
		}

		private void TaskSelectAllScreens()
		{
			foreach (ListViewItem item in listView.Items)
			{
				item.Selected = true;
			}
		}

		private void btnViewBackgroundImageResoureces_Click(object sender, EventArgs e)
		{
            Console.WriteLine("NADA SENDO EXECUTADO");
		}
		#endregion

		/// <summary>
		/// Increments the picId of each listViewItem by the supplied number
		/// </summary>
		/// <param name="incrementBy"></param>
		private void IncrementSelectedIndexes(int incrementBy)
		{
			if(this._picIdMovingList == null)
			{
				return;
			}

			// Reads ids from the Text rather than the Name: "PicId 0012 - img" splits to "PicId
			// 0012 ", loses the prefix and is trimmed to "0012", which gives 12.
			var picIds = listView
							.SelectedItems
							.Cast<ListViewItem>()
							.Select(listViewItem => listViewItem.Text)
							.Cast<string>()
							.Select(item => Convert.ToInt32(item.Split('-')[0].Replace(ListViewItemTextPrefix, "").Trim()))
							.ToList();

			picIds.Reverse();

			var oldNewPicIds = new List<Tuple<short, short>>();

			foreach (var oldPicId in picIds)
			{
				int newPicId = 0;
				var i = 0;
				// Steps up to oldPicId + incrementBy, and if any result goes outside 0 to 28670
				// the whole method returns; every pair is computed before any rename, so from
				// 28669 with step 3 nothing changes at all.
				while (i < incrementBy)
				{
					i++;
					newPicId = oldPicId + i;

					if (newPicId < 0)
					{
						return;
					}

					if (newPicId > 28670)
					{
						return;
					}
				}
				oldNewPicIds.Add(new Tuple<short, short>((short)oldPicId, (short)newPicId));
			}

			// Highest ids go first, so each target is freed before a lower item moves into it:
			// with 3 and 4 selected and step 1, 4 becomes 5 and then 3 becomes 4.
			var selectedItemsOrdered = listView.SelectedItems.Cast<ListViewItem>().ToList().OrderByDescending(x => GetPicIdFromItem(x)).ToList();

			// Change items
			foreach (var selectedItem in selectedItemsOrdered)
			{
				var picId = GetPicIdFromItem(selectedItem);
				var changePair = oldNewPicIds.First(x => x.Item1 == picId);

				var newItem = listView.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Name == ListViewItemKeyPrefix + changePair.Item2.ToString());

				// Handle new items
				if (newItem != null)
				{
					// An occupied target is swapped through 28671, which must be unused: with 3
					// selected and 4 not, 3 goes to 28671, 4 becomes 3, and 28671 becomes 4. The
					// range check keeps moved ids at or below 28670.
					ChangeScreenPicId(picId, 28671);
					ChangeScreenPicId(changePair.Item2, picId);
					ChangeScreenPicId(28671, changePair.Item2);
				}
				else
				{
					ChangeScreenPicId(picId, oldNewPicIds.Find((x) => x.Item1 == picId).Item2);
				}
			}

			// Renames leave the items in their old order, so the list is sorted once at the end.
			listView.Sort();
		}

		/// <summary>
		/// Decrements the picId of each listViewItem by the supplied number
		/// </summary>
		/// <param name="decrementBy"></param>
		private void DecrementSelectedIndexes(int decrementBy)
		{
			if (this._picIdMovingList == null)
			{
				return;
			}
			
			var picIds = listView.SelectedItems
				.Cast<ListViewItem>()
				.Select(listViewItem => listViewItem.Text)
				.Cast<string>()
				.Select(item => Convert.ToInt32(item.Split('-')[0].Replace(ListViewItemTextPrefix, "").Trim()))
				.ToList();

			// Sort in reverse to avoid pic id integrity issues
			picIds.Reverse();

			var oldNewPicIds = new List<Tuple<short, short>>();

			foreach (var oldPicId in picIds)
			{
				var newPicId = 0;
				var i = 0;
				while (i < decrementBy)
				{
					i++;
					// Mirrors IncrementSelectedIndexes: if any selected id would fall below 0, the
					// method returns before anything is renamed, so 1 with step 2 leaves every
					// screen unchanged.
					newPicId = oldPicId - i;

					if (newPicId < 0)
					{
						return;
					}

					if (newPicId > 28670)
					{
						return;
					}
				}
				oldNewPicIds.Add(new Tuple<short, short>((short)oldPicId, (short)newPicId));
			}

			// Lowest ids go first, the mirror of the increment order, so that each lower target is
			// vacated before the next item moves into it.
			var selectedItemsOrdered = listView.SelectedItems.Cast<ListViewItem>().ToList().OrderBy(x => GetPicIdFromItem(x)).ToList();

			// Change items
			foreach (var selectedItem in selectedItemsOrdered)
			{
				var picId = GetPicIdFromItem(selectedItem); 
				var changePair = oldNewPicIds.First(x => x.Item1 == picId);

				var newItem = listView.Items.Cast<ListViewItem>().FirstOrDefault(x => x.Name == ListViewItemKeyPrefix + changePair.Item2.ToString());

				// Handle new items
				if (newItem != null)
				{
					// Same three-step swap through the temporary id 28671 as in
					// IncrementSelectedIndexes, so the unselected neighbour takes the vacated id.
					ChangeScreenPicId(picId, 28671);
					ChangeScreenPicId(changePair.Item2, picId);
					ChangeScreenPicId(28671, changePair.Item2);
				}
				else
				{
					ChangeScreenPicId(picId, oldNewPicIds.Find((x) => x.Item1 == picId).Item2);
				}

			}

			listView.Sort();
		}

		private void panel_Resize(object sender, EventArgs e)
		{
			// Keeps the list filling the panel; the size change then fires the constructor's
			// handler, which widens the column to match.
			this.listView.Size = this.panel.Size;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the controls and wires their handlers; both the single-image and the equal-image
		/// menu entries call selectBackgroundImageToolStripMenuItem_Click, and the step box starts
		/// at its minimum of 1.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectTreeWindow));
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.selectBackgroundImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectBackgroundImageDifferentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectBackgroundImageEqualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.changePicIdToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnAddMany = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnCopyScreens = new System.Windows.Forms.Button();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.numIncrementeStep = new System.Windows.Forms.NumericUpDown();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panel = new Dorrador.Lib.ControlLibrary1.CustomPanel();
			this.listView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.contextMenuStrip.SuspendLayout();
			this.flowLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numIncrementeStep)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.selectBackgroundImageToolStripMenuItem,
			this.selectBackgroundImageDifferentToolStripMenuItem,
			this.selectBackgroundImageEqualToolStripMenuItem,
			this.changePicIdToolStripMenuItem,
			this.removeScreenToolStripMenuItem,
			this.toolStripSeparator1,
			this.selectAllToolStripMenuItem});
			this.contextMenuStrip.Name = "contextMenuStrip";
			resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
			// 
			// selectBackgroundImageToolStripMenuItem
			// 
			this.selectBackgroundImageToolStripMenuItem.Name = "selectBackgroundImageToolStripMenuItem";
			resources.ApplyResources(this.selectBackgroundImageToolStripMenuItem, "selectBackgroundImageToolStripMenuItem");
			this.selectBackgroundImageToolStripMenuItem.Click += new System.EventHandler(this.selectBackgroundImageToolStripMenuItem_Click);
			// 
			// selectBackgroundImageDifferentToolStripMenuItem
			// 
			this.selectBackgroundImageDifferentToolStripMenuItem.Name = "selectBackgroundImageDifferentToolStripMenuItem";
			resources.ApplyResources(this.selectBackgroundImageDifferentToolStripMenuItem, "selectBackgroundImageDifferentToolStripMenuItem");
			this.selectBackgroundImageDifferentToolStripMenuItem.Click += new System.EventHandler(this.selectBackgroundImageDifferentToolStripMenuItem_Click);
			// 
			// selectBackgroundImageEqualToolStripMenuItem
			// 
			this.selectBackgroundImageEqualToolStripMenuItem.Name = "selectBackgroundImageEqualToolStripMenuItem";
			resources.ApplyResources(this.selectBackgroundImageEqualToolStripMenuItem, "selectBackgroundImageEqualToolStripMenuItem");
			this.selectBackgroundImageEqualToolStripMenuItem.Click += new System.EventHandler(this.selectBackgroundImageToolStripMenuItem_Click);
			// 
			// changePicIdToolStripMenuItem
			// 
			this.changePicIdToolStripMenuItem.Name = "changePicIdToolStripMenuItem";
			resources.ApplyResources(this.changePicIdToolStripMenuItem, "changePicIdToolStripMenuItem");
			this.changePicIdToolStripMenuItem.Click += new System.EventHandler(this.changePicIdToolStripMenuItem_Click);
			// 
			// removeScreenToolStripMenuItem
			// 
			this.removeScreenToolStripMenuItem.Name = "removeScreenToolStripMenuItem";
			resources.ApplyResources(this.removeScreenToolStripMenuItem, "removeScreenToolStripMenuItem");
			this.removeScreenToolStripMenuItem.Click += new System.EventHandler(this.removeScreenToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			// 
			// selectAllToolStripMenuItem
			// 
			this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
			resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
			this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Controls.Add(this.btnAdd);
			this.flowLayoutPanel1.Controls.Add(this.btnAddMany);
			this.flowLayoutPanel1.Controls.Add(this.btnRemove);
			this.flowLayoutPanel1.Controls.Add(this.btnCopyScreens);
			this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel2);
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Image = Images.Add;
			this.btnAdd.Name = "btnAdd";
			this.toolTip.SetToolTip(this.btnAdd, resources.GetString("btnAdd.ToolTip"));
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnAddMany
			// 
			resources.ApplyResources(this.btnAddMany, "btnAddMany");
			this.btnAddMany.Image = Images.AddTwo;
			this.btnAddMany.Name = "btnAddMany";
			this.toolTip.SetToolTip(this.btnAddMany, resources.GetString("btnAddMany.ToolTip"));
			this.btnAddMany.UseVisualStyleBackColor = true;
			this.btnAddMany.Click += new System.EventHandler(this.btnAddMany_Click);
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Image = Images.Trash;
			this.btnRemove.Name = "btnRemove";
			this.toolTip.SetToolTip(this.btnRemove, resources.GetString("btnRemove.ToolTip"));
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnCopyScreens
			// 
			resources.ApplyResources(this.btnCopyScreens, "btnCopyScreens");
			this.btnCopyScreens.Image = Images.CopyScreens;
			this.btnCopyScreens.Name = "btnCopyScreens";
			this.toolTip.SetToolTip(this.btnCopyScreens, resources.GetString("btnCopyScreens.ToolTip"));
			this.btnCopyScreens.UseVisualStyleBackColor = true;
			this.btnCopyScreens.Click += new System.EventHandler(this.btnCopyScreens_Click);
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.btnMoveUp, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.numIncrementeStep, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnMoveDown, 2, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// btnMoveUp
			// 
			resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
			this.btnMoveUp.Image = Images.ArrowUp;
			this.btnMoveUp.Name = "btnMoveUp";
			this.toolTip.SetToolTip(this.btnMoveUp, resources.GetString("btnMoveUp.ToolTip"));
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// numIncrementeStep
			// 
			resources.ApplyResources(this.numIncrementeStep, "numIncrementeStep");
			this.numIncrementeStep.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numIncrementeStep.Name = "numIncrementeStep";
			this.numIncrementeStep.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			// 
			// btnMoveDown
			// 
			resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
			this.btnMoveDown.Image = Images.ArrowDown;
			this.btnMoveDown.Name = "btnMoveDown";
			this.toolTip.SetToolTip(this.btnMoveDown, resources.GetString("btnMoveDown.ToolTip"));
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// panel
			// 
			resources.ApplyResources(this.panel, "panel");
			this.panel.Controls.Add(this.listView);
			this.panel.Name = "panel";
			this.panel.Resize += new System.EventHandler(this.panel_Resize);
			// 
			// listView
			// 
			this.listView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnHeader1});
			this.listView.ContextMenuStrip = this.contextMenuStrip;
			resources.ApplyResources(this.listView, "listView");
			this.listView.FullRowSelect = true;
			this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listView.HideSelection = false;
			this.listView.Name = "listView";
			this.listView.ShowItemToolTips = true;
			this.listView.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = System.Windows.Forms.View.Details;
			this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
			this.listView.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.listView_PreviewKeyDown);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// ProjectTreeWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ProjectTreeWindow";
			this.contextMenuStrip.ResumeLayout(false);
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numIncrementeStep)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.panel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
