using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Menu
{
	/// <summary>
	/// Tool button tied to an element type; checking it unchecks every other such button in sibling
	/// tool strips.
	/// </summary>
	public class ExclusiveToggleILcmElementToolStripButton : ToolStripButton
	{
		public Type ObjectType { get; set; }

		public ExclusiveToggleILcmElementToolStripButton(Type objectType)
		{
			ObjectType = objectType;

			// A null type is allowed and gives a button that is always enabled.
			if (objectType != null)
			{
				// The type must implement ILcmElement, otherwise construction fails.
				if (!objectType.GetInterfaces().Contains(typeof(Lib.AdCompiler.ILcmElement)))
				{
					throw new ArgumentException("Tipo incorreto (não é \"Controls.Control\").");
				}
			}

			Click += OnClick;
		}
		public event EventHandler<EventArgs> ButtonChecked;

		public new void Check()
		{
			PerformClick();
		}

		public void UpdateEnabled(object sender, SystemConfigurationChangedEventArgs eventArgs)
		{
			// set to disabled or enabled according to whether this object type is
			// implemented for the current firmware series.

			string viewLcmModelName = eventArgs.SystemConfiguration.FirmwareSeries;

			// instantiate the type for IGetLocalizedResources methods
			if (ObjectType != null)
			{
				// A new instance is made on every configuration change, so the type needs a public
				// parameterless constructor and must also implement ICheckIsImplemented and
				// IGetLocalizedResources.
				var lcmElement = (Lib.AdCompiler.ILcmElement)Activator.CreateInstance(ObjectType);

				if (lcmElement.IsImplemented(viewLcmModelName, Program.PLACEHOLDER_MODBUS_TYPE, Program.PLACEHOLDER_FIRMWARE_VERSION))
				{
					Enabled = true;
					ToolTipText = lcmElement.GetLocalizedDisplayName();
				}
				else
				{
					Enabled = false;
					ToolTipText = ObjectType.Name + " (disabled on the selected Firmware version)";
				}
			}
			else
			{
				Enabled = true;
			}
		}

		private void OnClick(object sender, EventArgs eventArgs)
		{
			if (sender == null) return;
			var toggleButton = sender as ExclusiveToggleILcmElementToolStripButton;
			if (toggleButton == null) return;
			var toolStripHost = toggleButton.Owner?.Parent ?? toggleButton.Owner;
			if (toolStripHost == null) return;

			// Every ToolStrip hosted as a control in the owner's parent is searched, the owner
			// included; an owner not yet placed in a parent is searched alone.
			foreach (var item in toolStripHost.Controls)
			{
				var toolStrip = item as ToolStrip;
				if (toolStrip != null)
					foreach (var button in toolStrip.Items)
					{
						var exclusiveButton = button as ExclusiveToggleILcmElementToolStripButton;
						if (exclusiveButton != null)
							exclusiveButton.Checked = button == this;
					}
			}

			// Raised after the checked states have been updated.
			ButtonChecked?.Invoke(this, EventArgs.Empty);
		}
	}

	public class SelectedLcmElementsToolStripButton : ToolStripButton
	{
		public void ChangeEnabledProperty
			(object sender, SelectedLcmElementsCollectionChangedEventArgs args)
		{
			Enabled = !args.SelectionEmpty;
		}

		public SelectedLcmElementsToolStripButton()
		{
			// Starts disabled until a selection-changed notification arrives.
			ChangeEnabledProperty(this, new SelectedLcmElementsCollectionChangedEventArgs(true));
		}
	}

	public class SelectedLcmElementsContextMenuStripMenuItem : ToolStripMenuItem
	{
		public void ChangeEnabledProperty
			(object sender, SelectedLcmElementsCollectionChangedEventArgs eventArgsArgs)
		{
			Enabled = !eventArgsArgs.SelectionEmpty;
		}

		public SelectedLcmElementsContextMenuStripMenuItem()
		{
			ChangeEnabledProperty(this, new SelectedLcmElementsCollectionChangedEventArgs(true));
		}
	}

	public class CommandStackContextMenuStripItem : ToolStripMenuItem
	{
		public void UpdateEnabled(object sender, CommandStackChangedEventArgs eventArgs)
		{
			// Empty text means nothing is on the command stack, so the item stays disabled; the
			// constructor starts it in that state.
			Enabled = (eventArgs.Text != "");
		}

		public CommandStackContextMenuStripItem()
		{
			UpdateEnabled(this, new CommandStackChangedEventArgs(""));
		}
	}

	public class CommandStackToolStripButton : ToolStripButton
	{
		public void ChangeEnabledProperty(object sender, CommandStackChangedEventArgs eventArgs)
		{
			var text = eventArgs.Text;
			Enabled = (text != "");
		}

		public CommandStackToolStripButton()
		{
			ChangeEnabledProperty(this, new CommandStackChangedEventArgs(""));
		}

	}

	/// <summary>
	/// Class to allow mapping ToolStripMenuItem components with strings.
	/// This is used to release clr memory occupied by ToolStripMenuItem components within a Menu or Context Menu.
	/// </summary>
	/// <remarks>
	/// This class declares ToolStripMenuItem events.
	/// </remarks>
	public class ContextMenuStripMenuItemCommandSender
	{
		/// <summary>
		/// The MenuItemCommandRequested event of this class has been triggered.
		/// </summary>
		public event MenuItemCommandRequestedHandler MenuItemCommandRequested;

		private readonly ArrayList _myItems = new ArrayList();

		private class BindItem
		{
			public ToolStripMenuItem MenuItem;
			public string Command;
		}

		/// <summary>
		/// Registers an item.
		/// </summary>
		/// <param name="menuItem">ToolStripMenuItem object to be registered.</param>
		/// <param name="strCommand">Command to be linked to <paramref name="menuItem">menuItem</paramref>.</param>
		public void Register(ToolStripMenuItem menuItem, string strCommand)
		{
			var item = new BindItem();
			item.Command = strCommand;
			item.MenuItem = menuItem;
			// Registering the same item twice adds a second handler, but MenuClick still raises
			// the event once per click because it returns at the first match.
			menuItem.Click += MenuClick;
			_myItems.Add(item);
		}

		/// <summary>
		/// Clears the list of already registered items.
		/// </summary>
		public void Clear()
		{
			// Handlers are removed before the list is emptied so the items no longer keep this
			// sender alive.
			foreach (BindItem item in _myItems)
			{
				if (item.MenuItem != null)
				{
					item.MenuItem.Click -= MenuClick;
				}
			}
			_myItems.Clear();
		}

		/// <summary>
		/// Indicates the number of items in the registered list.
		/// </summary>
		public int Count => _myItems.Count;

		/// <summary>
		/// Gets the registered command in the list for the given ToolStripMenuItem component.
		/// </summary>
		/// <param name="menuItem">Component of the list.</param>
		/// <returns>Returns the registered command.</returns>
		public string GetCommand(ToolStripMenuItem menuItem)
		{
			foreach (BindItem item in _myItems)
			{
				if (item.MenuItem == menuItem)
				{
					return item.Command;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the registered component in the list for the given command.
		/// </summary>
		/// <param name="strCommand">Command of the list.</param>
		/// <returns>Returns the registered component.</returns>
		public ToolStripMenuItem GetMenuItem(string strCommand)
		{
			foreach (BindItem item in _myItems)
			{
				// Looks for an exact, case-sensitive match and returns the first registered item.
				if (item.Command == strCommand)
				{
					return item.MenuItem;
				}
			}
			return null;
		}

		private void MenuClick(object sender, EventArgs e)
		{
			// With no subscriber, clicks are ignored.
			if (MenuItemCommandRequested == null)
			{
				return;
			}
			foreach (BindItem item in _myItems)
			{
				if (item.MenuItem == sender)
				{
					MenuItemCommandRequested(item.MenuItem, item.Command);

					return;
				}
			}
		}
	}



	/// <summary>
	/// Class that allows binding ToolStripButton components with strings.
	/// Used to release memory occupied by ToolStripButton components within a context menu.
	/// </summary>
	/// <remarks>
	/// This class triggers ToolStripButton events.
	/// </remarks>
	public class ToolStripButtonCommandSender
	{
		/// <summary>
		/// The ButtonCommandRequested event of this class has been triggered.
		/// </summary>
		public event ButtonCommandRequestedHandler ButtonCommandRequested;

		/// <summary>
		/// Registers an item.
		/// </summary>
		/// <param name="button">ToolStripButton object to be registered.</param>
		/// <param name="strCommand">Command to be linked to <paramref name="button">button</paramref>.</param>
		public void Register(ToolStripButton button, string strCommand)
		{
			var item = new BindButton();
			item.Command = strCommand;
			item.Button = button;
			// As with menu items, each Register adds one more Click handler.
			button.Click += ButtonClick;
			_buttons.Add(item);
		}

		private readonly ArrayList _buttons = new ArrayList();

		private class BindButton
		{
			public ToolStripButton Button;
			public string Command;
		}

		/// <summary>
		/// Clears the list of already registered items.
		/// </summary>
		public void Clear()
		{
			foreach (BindButton item in _buttons)
			{
				if (item.Button != null)
				{
					item.Button.Click -= ButtonClick;
				}
			}
			_buttons.Clear();
		}

		/// <summary>
		/// Indicates the number of items in the registered list.
		/// </summary>
		public int Count => _buttons.Count;

		/// <summary>
		/// Gets the registered command in the list for the given ToolStripButton component.
		/// </summary>
		/// <param name="button">Component of the list.</param>
		/// <returns>Returns the registered command.</returns>
		public string GetCommand(ToolStripButton button)
		{
			foreach (BindButton item in _buttons)
			{
				if (item.Button == button)
				{
					return item.Command;
				}
			}
			return null;
		}

		/// <summary>
		/// Gets the registered component in the list for the given command.
		/// </summary>
		/// <param name="strCommand">Command of the list.</param>
		/// <returns>Returns the registered component.</returns>
		public ToolStripButton GetButton(string strCommand)
		{
			// With duplicate commands, the button registered first wins.
			foreach (BindButton item in _buttons)
			{
				if (item.Command == strCommand)
				{
					return item.Button;
				}
			}
			return null;
		}

		private void ButtonClick(object sender, EventArgs e)
		{
			if (ButtonCommandRequested == null)
			{
				return;
			}
			foreach (BindButton item in _buttons)
			{
				if (item.Button == sender)
				{
					ButtonCommandRequested(item.Button, item.Command);
					return;
				}
			}
		}
	}
}
