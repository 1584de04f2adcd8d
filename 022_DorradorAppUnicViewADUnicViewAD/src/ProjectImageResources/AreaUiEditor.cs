/*
 * Lets the user pick a rectangular area on a project image through a modal dialog. EditValue reads
 * the edited object's SourcePicId by reflection and matches it against the Image entries in the
 * static ResourceAllocationReports to find a file name. It loads that bitmap and opens
 * AreaUiEditorWindow with the current area's two corners. On OK it returns a new Area whose
 * corners are put in left-top, right-bottom order. ResourceAllocationReports must be set whenever
 * the instance has a SourcePicId property, and Resolution should be set before editing starts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms.Design;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectImageResources
{
	public class AreaUiEditor
	{
		public static List<ResourceAllocationReport> ResourceAllocationReports;

		public static object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			var editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			var fileName = "";

			object instanceObject;
			// When several objects are edited at once, context.Instance is an array, and only its
			// first element is used to find the image.
			if (context.Instance.GetType().IsArray)
				instanceObject = (context.Instance as object[])[0];
			else
				instanceObject = context.Instance;

			var picIdPropertyInfo = instanceObject.GetType().GetProperty("SourcePicId");
			if (picIdPropertyInfo != null)
			{
				// There is no break, so if several Image reports share the id, the last match
				// wins. If none matches, fileName keeps its initial value. The SourcePicId value
				// must be a boxed int, or the unboxing cast throws.
				foreach (var resourceAllocationReport in ResourceAllocationReports)
				{
					if (resourceAllocationReport.ResourceType == ResourceAllocationReport.ResourceTypes.Image &&
						resourceAllocationReport.Id == (int)picIdPropertyInfo.GetValue(instanceObject, null))
					{
						fileName = resourceAllocationReport.FileName;
					}
				}
			}

			Bitmap origImage = MainDockingWindow.GetBitmapFromProjectImage(fileName);

			// A value that is not an Area seeds the dialog with the default 0,0 to 15,15 corners.
			var area = value as Dorrador.Lib.HelperClasses.Area ?? new Dorrador.Lib.HelperClasses.Area(0, 0, 15, 15);

			if (editorService != null)
			{
				using (var editWindow = new AreaUiEditorWindow(origImage, Resolution))
				{
					editWindow.SelectedCoordinates1 = new Lib.HelperClasses.Coordinates(area.StartCoordinates.X, area.StartCoordinates.Y);
					editWindow.SelectedCoordinates2 = new Lib.HelperClasses.Coordinates(area.EndCoordinates.X, area.EndCoordinates.Y);

					var result = editorService.ShowDialog(editWindow);
					if (result == System.Windows.Forms.DialogResult.OK)
					{
						Rectangle rect;
						// The two corners may be picked in either order. The one Compare puts
						// first becomes left-top for FromLTRB, then each edge pair is put in order.
						if (editWindow.SelectedCoordinates1.Compare(editWindow.SelectedCoordinates2) == -1)
							rect = Rectangle.FromLTRB(editWindow.SelectedCoordinates1.X, editWindow.SelectedCoordinates1.Y, editWindow.SelectedCoordinates2.X,
								editWindow.SelectedCoordinates2.Y);
						else
							rect = Rectangle.FromLTRB(editWindow.SelectedCoordinates2.X, editWindow.SelectedCoordinates2.Y, editWindow.SelectedCoordinates1.X,
								editWindow.SelectedCoordinates1.Y);
						// For example, FromLTRB(4, 30, 10, 20) has its bottom above its top, and
						// this step turns it into 4, 20, 10, 30.
						rect = Rectangle.FromLTRB(Math.Min(rect.Left, rect.Right), Math.Min(rect.Top, rect.Bottom),
							Math.Max(rect.Left, rect.Right), Math.Max(rect.Top, rect.Bottom));
						value = new Dorrador.Lib.HelperClasses.Area(rect.Left, rect.Top, rect.Right, rect.Bottom);
					}
				}
			}
			// Without an editor service, or after Cancel, the incoming value is returned
			// unchanged. A null value becomes the 0,0 to 15,15 default.
			return value ?? new Dorrador.Lib.HelperClasses.Area(0, 0, 15, 15);
		}
		public static Size Resolution { get; set; }

		public static ProjectImageResourcesManager ProjectImageResourcesManager { get; set; }
	}
}
