/*
 * Edits a short picture id through the ProjectPicIdSelector dialog, built from the static
 * ListViewItemCollection. EditValue returns -1 early when either static list is unset, and returns
 * the value unchanged when there is no editor service. Otherwise it reads the property's current
 * id by reflection to preselect it in the dialog. On OK it converts the chosen index to Int16.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using static Dorrador.Lib.Forms.ToolForm;
using Color = System.Drawing.Color;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources
{
	public static class PicIdUiEditor
	{
		public static List<ResourceAllocationReport> ResourceAllocationReports;

		public static ScreenListViewItemCollection ListViewItemCollection { get; set; }

		public static object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			var editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			// A null value becomes -1, so the early returns and a Cancel still hand back a short.
			if (value == null)
				value = (short)-1;

			if (ResourceAllocationReports == null)
				return (short)-1;

			if (ListViewItemCollection == null)
				return (short)-1;

			if (editorService == null)
				return value ?? 0;

			object instanceObject;
			if (context.Instance.GetType().IsArray)
				instanceObject = (context.Instance as object[])[0];
			else
				instanceObject = context.Instance;

			var currentPicId = -1;

			var propertyDescriptor = context.PropertyDescriptor;
			if (propertyDescriptor != null)
			{
				var propertyName = propertyDescriptor.Name;
				var propertyInfo = instanceObject.GetType().GetProperty(propertyName);
				if (propertyInfo != null)
				{
					// Only int and short properties are read. Any other type leaves the
					// preselection at -1.
					var typeValue = Type.GetType(propertyDescriptor.PropertyType.FullName);
					var picId = -1;
					if (typeValue == typeof(int))
						picId = (int)propertyInfo.GetValue(instanceObject, null);
					if (typeValue == typeof(short))
					{
						var val = (short)propertyInfo.GetValue(instanceObject, null);
						if (val == -1)
							picId = -1;
						else
							picId = val;
					}
					currentPicId = picId;
				}
			}

			using (var editWindow = new ProjectPicIdSelector(ListViewItemCollection,
				DialogControls.Ok,
				DialogControls.Cancel))
			{
				editWindow.SetSelectedIndex(currentPicId);

				// Cancel returns the incoming value, which is -1 if it was null.
				if (editorService.ShowDialog(editWindow) != DialogResult.OK)
					return value;

				value = editWindow.GetSelectedIndex();
			}

			Int16 returnValue;
			try
			{
				returnValue = Convert.ToInt16(value);
			}
			catch (Exception)
			{
				// This runs when the conversion throws. The value is then unboxed as an int and
				// its upper 16 bits are used: 327680 (0x00050000) overflows a short and yields 5.
				returnValue = (Int16)(((int)value & 0xFFFF0000L) >> 16);
			}

			return returnValue;
		}
	}
}
