/*
 * Hosts a zoomable canvas on which the current Screen's controls and display variables are
 * created, selected, moved, resized, aligned and reordered by mouse, keyboard, toolbars and a
 * context menu. Each edit becomes command objects run by the project's CommandStackManager.
 * UpdateSelectedLcmElementsList then refreshes selection, property window and status text and
 * copies every LcmElement area back into its CanvasElement, and ProjectSaveNeeded is raised. Mouse
 * drags change only the CanvasElement working areas; MouseUp turns their difference from the
 * LcmElement areas into move or stretch commands. Each paint restarts a 40 ms timer that
 * invalidates the canvas again.
 */
using Infralution.Localization;
using Dorrador.App.UnicView.AD.UnicViewAD.CanvasThings;
using Dorrador.App.UnicView.AD.UnicViewAD.ClipBoard;
using Dorrador.App.UnicView.AD.UnicViewAD.CommandPattern;
using Dorrador.App.UnicView.AD.UnicViewAD.Menu;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Dorrador.App.UnicView.AD.UnicViewAD.ScriptInterpreting;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.AdCompiler;
using Dorrador.Lib.AdCompiler.Controls;
using Dorrador.Lib.AdCompiler.DisplayVariables;
using Dorrador.Lib.ControlLibrary1.UiTypeEditors;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.HelperClasses.TypeConverters;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Area = Dorrador.Lib.HelperClasses.Area;
using BasicTouch = Dorrador.Lib.AdCompiler.Controls.BasicTouch;
using Control = Dorrador.Lib.AdCompiler.Controls.Control;
using Coordinates = Dorrador.Lib.HelperClasses.Coordinates;

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
	/// <summary>
	///     Canvas window - the actual drawing surface where users can see controls, display variables, etc.
	/// </summary>
	public sealed class CanvasWindow : BaseForm
	{
		/// <summary>
		///     Alignment of the selected canvas elements relative to the reference canvas element
		/// </summary>
		public enum AlignmentOptions
		{
			///     Uses <see cref="CanvasWindow._referenceCanvasElement" /> if any Selected CanvasElement, otherwise first of
			///     Selected CanvasElements
			Top,

			///     Uses <see cref="CanvasWindow._referenceCanvasElement" /> if any Selected CanvasElement, otherwise first of
			///     Selected CanvasElements
			Bottom,

			///     Uses <see cref="CanvasWindow._referenceCanvasElement" /> if any Selected CanvasElement, otherwise first of
			///     Selected CanvasElements
			Left,

			///     Uses <see cref="CanvasWindow._referenceCanvasElement" /> if any Selected CanvasElement, otherwise first of
			///     Selected CanvasElements
			Right,

			///     Uses <see cref="CanvasWindow._referenceCanvasElement" /> if any Selected CanvasElement, otherwise first of
			///     Selected CanvasElements
			HorizontalCenter,

			///     Uses <see cref="CanvasWindow._referenceCanvasElement" /> if any Selected CanvasElement, otherwise first of
			///     Selected CanvasElements
			VerticalCenter
		}

		/// <summary>
		/// Modes for TaskDistribute: horizontal spreads the start X positions of the selected
		/// elements evenly between the leftmost and rightmost start, vertical does the same with
		/// start Y.
		/// </summary>
		public enum DistributionOptions
		{
			DistributeHorizontal,
			DistributeVertical
		}

		/// <summary>
		/// Modes for TaskMakeSameSize; Width and Height copy one dimension of the reference element
		/// and leave the other delta at 0, Both copies the two.
		/// </summary>
		public enum MakeSameSizeOptions
		{
			Width,
			Height,
			Both
		}

		/// <summary>
		/// Compared with absolute deltas in unzoomed canvas pixels: in MouseUp, a rubber band drag
		/// of 3 or more on either axis selects the intersected elements; a shorter one selects
		/// nothing.
		/// </summary>
		private const  decimal          MouseClickDeltaTolerance   = 3M;
		/// <summary>
		/// Step in canvas pixels used by Canvas_PreviewKeyDown for plain arrows (TaskMove) and
		/// Shift+arrows (TaskStretch).
		/// </summary>
		private const  int              KeyboardSmallMovementValue = 0x1;
		/// <summary>
		/// Step for the same keys held together with Control, ten times the small step.
		/// </summary>
		private const  int              KeyboardBigMovementValue   = 0xA;

		/// <summary>
		/// Maps each layout toolbar button to a command name; its ButtonCommandRequested event is
		/// routed to HandleContextButtonStripItemCommandRequested in
		/// InitializeToolStripCanvasGeneral.
		/// </summary>
		private readonly Menu.ToolStripButtonCommandSender _toolStripButtonCommandSender =
			new Menu.ToolStripButtonCommandSender();

		/// <summary>
		/// Does the same for the canvas context menu items, whose MenuItemCommandRequested event
		/// goes to the same dispatcher.
		/// </summary>
		private readonly Menu.ContextMenuStripMenuItemCommandSender _contextMenuStripMenuItemCommandSender =
			new Menu.ContextMenuStripMenuItemCommandSender();

		private readonly Project              _project;
		private readonly SystemConfiguration  _systemConfiguration;
		/// <summary>
		/// The project's command stack, taken in the constructor; every Task method executes its
		/// commands here, which is what makes undo, redo and repeat cover canvas edits.
		/// </summary>
		private readonly CommandStackManager  _commandStackManager;
		/// <summary>
		/// Read in the constructor: when false, the command line row is hidden.
		/// </summary>
		private readonly bool                 _showCommandLine;
		/// <summary>
		/// Rubber band rectangle in on-screen (zoomed) pixels: MouseMove builds it from unzoomed
		/// points and scales it with Canvas.ZoomFactor, Render draws it, and MouseUp tests it
		/// against areas from GetArea(Canvas.ZoomFactor).
		/// </summary>
		private          Rectangle            _selectionBox = new Rectangle(0, 0, 1, 1);
		/// <summary>
		/// Unzoomed pointer position of the previous mouse event; MouseDown sets it and MouseMove
		/// overwrites it at its end, so the dX and dY in MouseMove are increments since the last
		/// move, not totals since the press.
		/// </summary>
		private          Point                _lmbDownPoint;
		/// <summary>
		/// True from a left-button MouseDown until the next MouseUp; the edge clamping loops in
		/// MouseMove only run while it is set.
		/// </summary>
		private          bool                 _lmbIsDown;
		/// <summary>
		/// Set when a press lands on a selected element, on an element within click tolerance or on
		/// a resize handle; false during a rubber band drag. MouseUp resets it.
		/// </summary>
		private          bool                 _canMove;
		/// <summary>
		/// Sticky flag: set by the first left-button MouseMove with a nonzero delta and cleared on
		/// MouseUp; while set, MouseDown leaves the clicked element's selection state alone.
		/// </summary>
		private          bool                 _isMoving;
		private          Screen               _screen;
		/// <summary>
		/// Resize handle hit at MouseDown among the selected elements; None means the gesture moves
		/// or selects instead of resizing. Its Top, Left, Bottom and Right bits are tested
		/// separately in MouseMove.
		/// </summary>
		private          RectangleHandles.NodePositions _draggingNode;
		/// <summary>
		/// True while a rubber band drag is in progress; Render draws _selectionBox only then.
		/// </summary>
		private          bool                 _drawSelectionBox;
		/// <summary>
		/// Shared scratch values: MouseDown stores the pressed point in them, MouseMove uses them
		/// as the rubber band origin, and MouseUp turns them into displacements and then into
		/// per-element deltas.
		/// </summary>
		private          int                  _deltaX;
		private          int                  _deltaY;
		/// <summary>
		/// Creation mode: set by NewObjectButtonSelected when a control or display variable button
		/// is checked, cleared when the cursor button is checked.
		/// </summary>
		private          bool                 _creatingNewCanvasElement;

		/// <summary>
		/// Instantiated with Activator.CreateInstance on MouseDown and cast to ILcmElement, so each
		/// type behind a creation button needs a public parameterless constructor.
		/// </summary>
		private          Type _newCanvasElementType;

		/// <summary>
		///     New CanvasElement being dragged over Canvas.
		/// </summary>
		private CanvasElement _temporaryCanvasElement;

		/// <summary>
		///     Button from main toolbar of main window. Used when resetting the button selection for control/display variable
		///     buttons.
		/// </summary>
		private readonly ToolStripItem _cursorObject;

		/// <summary>
		/// The four code-built toolbars; the constructor creates them, and OnLoad joins them to the
		/// top panel together with the designer's toolStripCanvasGeneral.
		/// </summary>
		private readonly ToolStrip _toolStripCanvasCanvasLayout;
		private readonly ToolStrip _toolStripCanvasCanvasButtonsMisc;
		private readonly ToolStrip _toolStripCanvasCanvasButtonsControls;
		private readonly ToolStrip _toolStripCanvasCanvasButtonsDisplayVariables;
		/// <summary>
		/// The toolbar button and context menu item for locking mouse movement; each one's
		/// CheckedChanged handler copies its state to the other.
		/// </summary>
		private          ToolStripButton lockMouseMovementToolStripButton;
		private          ToolStripMenuItem lockMouseMovementTsmi;

		/// <summary>
		/// Anchor for alignment and same-size operations; kept among the selected elements by the
		/// mouse handlers and defaulted to the first selected element when null.
		/// </summary>
		private CanvasElement _referenceCanvasElement;

		/// <summary>
		/// When true, MouseMove stops translating the selected elements; resizing through handles
		/// is not checked against it.
		/// </summary>
		public bool IsObjectsMouseMovementLocked;

		/// <summary>
		/// Fixed identifier; being static, it is the same for every CanvasWindow.
		/// </summary>
		public static Guid Guid { get; } = new Guid("799AC45D-618E-4A73-8E51-0A79C17AE478");

		#region Public Properties

		/// <summary>
		///     Resolution of the canvas
		/// </summary>
		public Size Resolution
		{
			// Canvas size in unzoomed pixels. Mouse handlers clamp element coordinates to
			// 0..Width-1 and 0..Height-1, and move and stretch commands receive it; the resolution
			// combo handlers set it.
			get; set;
		}

		/// <summary>
		///     Window containing the properties of the selected CanvasElement
		/// </summary>
		public PropertyWindow PropertyWindow
		{
			// Must be set before any selection change, since UpdateSelectedLcmElementsList
			// populates it with the selected LcmElements.
			get; set;
		}

		/// <summary>
		///     LCM type of the Storyboard it is associated with.
		/// </summary>
		public ILcmElement Type
		{
			get; set;
		}

		/// <summary>
		///     List of LcmElements selected on the Canvas
		/// </summary>
		public List<ILcmElement> SelectedLcmElements { get; set; }

		/// <summary>
		///     Darkens/Brightens the Screen/Picture when it's displayed in the Canvas.
		/// </summary>
		public Screen Screen
		{
			get => _screen;
			set
			{
				// A null value is ignored, so once a Screen is assigned the property can't go back
				// to null; the null checks in the mouse handlers only matter before the first
				// assignment.
				if(value == null)
				{
					return;
				}

				_screen = value;
			}
		}

		/// <summary>
		/// This flag and the three below are bound to the layout toolbar buttons, passed to
		/// CanvasPaintEventArgs in Render, and written to the application settings in
		/// OnFormClosing.
		/// </summary>
		public bool ShowObjectNames
		{
			get; set;
		}

		public bool ShowObjectTypes
		{
			get; set;
		}

		public bool ShowObjectOrder
		{
			get; set;
		}

		public bool ShowObjectPreview
		{
			get; set;
		}

		public CanvasElement ReferenceCanvasElement
		{
			// The setter forwards the new reference, null included, to the current Screen so that
			// both keep the same element.
			get => _referenceCanvasElement; set
			{
				_referenceCanvasElement = value;
				if(Screen != null)
				{
					Screen.SetReferenceCanvasElement(_referenceCanvasElement);
				}
			}
		}

		#endregion

		#region List Operations Events

		/// <summary>
		///     Event happens when a graphics needs to be drawn
		/// </summary>
		public event EventHandler<CanvasPaintEventArgs> RenderingGdi;

		/// <summary>
		/// Raised by UpdateSelectedLcmElementsList with a flag that is true when nothing is
		/// selected; toolbar buttons and menu items subscribe ChangeEnabledProperty to it.
		/// </summary>
		public event EventHandler<SelectedLcmElementsCollectionChangedEventArgs> SelectedLcmElementsCollectionChanged;

		/// <summary>
		///     Screen changed
		/// </summary>
		public event EventHandler<ScreenSelectedEventArgs> ScreenSelected;

		/// <summary>
		/// Raised before Resolution is updated, so its arguments carry the old and the new size;
		/// the project subscribes in the constructor.
		/// </summary>
		public event EventHandler<ResolutionChangedEventArgs> ResolutionChanged;

		#endregion

		#region BackingField

		/// <summary>
		/// Types of LcmElement currently shown; the show buttons rebuild it, and hit testing,
		/// rubber band selection, Select All and painting all filter by it.
		/// </summary>
		public List<Type> ObjectsToShow = new List<Type>
		{
			typeof(Control),
			typeof(DisplayVariable)
		};

		/// <summary>
		/// One-shot timer of 40 ms: Render starts it, its Tick stops it and invalidates the canvas,
		/// which paints and starts it again, giving continuous repaints.
		/// </summary>
		private readonly Timer _renderTimer;

		#endregion

		#region Events

		/// <summary>
		/// Raised at the end of every Task method and of ResizeCanvas, including a Task method's
		/// no-op path only where no early return happens first.
		/// </summary>
		public event EventHandler<EventArgs> ProjectSaveNeeded;
		
		#endregion

		#region Public Methods

		public void SaveToolStripLayout()
		{
			// Saves the toolbar layout under the key "CanvasPanel"; GetToolStripPositions looks
			// for config sections whose names contain "canvaspanel." followed by a strip name.
			ToolStripManager.SaveSettings(this, "CanvasPanel");
		}

		public void SetCanvasImage(Image image)
		{
			Canvas.Image = image;
		}

		public void SelectScreen(short picId)
		{
			// Only raises ScreenSelected; the handler OnScreenSelected below has an empty body.
			ScreenSelected?.Invoke(this, new ScreenSelectedEventArgs(picId));
		}

		#endregion

		#region Commands

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiArrangeMoveCanvasElement
		/// </remarks>
		public void TaskMove(int xTranslation, int yTranslation)
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			if(!selectedCanvasElements.Any())
			{
				return;
			}

			// One MoveCommand per selected element, all with the same translation, current PicId
			// and Resolution.
			var commands = new List<ICommand>();
			foreach(var canvasElement in selectedCanvasElements)
			{
				commands.Add(new MoveCommand(canvasElement.LcmElement, new Point(xTranslation, yTranslation),
					Screen.PicId, Resolution));
			}

			// A single command is run alone, several are wrapped in one CommandGroupCommand so
			// that a single undo reverts the whole selection; the other Task methods follow the
			// same pattern.
			if(commands.Count == 1)
			{
				_commandStackManager.ExecuteCommand(commands[0]);
			}
			else
			{
				_commandStackManager.ExecuteCommand(new CommandGroupCommand(commands.ToArray(), Screen.PicId));
			}

			// Executing a command changes the LcmElement areas; this call copies them back into
			// the CanvasElements and refreshes selection-dependent UI.
			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		///     Smart reize.
		///     Negative parameter means growing
		///     Positive parameter means shrinking
		/// </summary>
		/// <param name="topExpansion">Expand top side</param>
		/// <param name="bottomExpansion">Expand bottom sides</param>
		/// <param name="leftExpansion">Expand left side</param>
		/// <param name="rightExpansion">Expand right side</param>
		public void TaskStretch(int topExpansion,
		                        int bottomExpansion,
		                        int leftExpansion,
		                        int rightExpansion)
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			if(!selectedCanvasElements.Any())
			{
				return;
			}

			var commands = new List<ICommand>();
			foreach(var canvasElement in selectedCanvasElements)
			{
				// StretchCommand takes the edges in left, top, right, bottom order, which differs
				// from this method's parameter order of top, bottom, left, right.
				commands.Add(new StretchCommand(canvasElement.LcmElement,
					leftExpansion,
					topExpansion,
					rightExpansion,
					bottomExpansion,
					Screen.PicId,
					Resolution));
			}

			if(commands.Count == 1)
			{
				_commandStackManager.ExecuteCommand(commands[0]);
			}
			else
			{
				_commandStackManager.ExecuteCommand(new CommandGroupCommand(commands.ToArray(), Screen.PicId));
			}

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		public void TaskAlign(AlignmentOptions alignmentOption,
		                      CanvasElement    referenceCanvasElement)
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			if(!selectedCanvasElements.Any())
			{
				return;
			}

			var         commands               = new List<ICommand>();
			// No reference element, or a reference without an Area, ends the method with no
			// command and no save event.
			if(referenceCanvasElement == null)
			{
				return;
			}

			if(referenceCanvasElement.Area == null)
			{
				return;
			}
			
			var referenceCanvasElementRectangle = referenceCanvasElement.Area.ToRectangle();
			
			// The reference itself is excluded from the targets, so it never moves and the others
			// line up with it.
			var targetCanvasElements = selectedCanvasElements.Where(x => x != referenceCanvasElement);
			foreach(var canvasElement in targetCanvasElements)
			{
				var translationX = 0;
				var translationY = 0;
				var canvasElementRectangle = canvasElement.Area.ToRectangle();
				switch(alignmentOption)
				{
					case AlignmentOptions.Top:
						translationX = 0;
						// Top moves the target so both start at the same Y; e.g. reference Y 10,
						// target Y 30 gives a translation of -20.
						translationY = referenceCanvasElementRectangle.Y - canvasElementRectangle.Y;
						break;

					case AlignmentOptions.Bottom:
						translationX = 0;
						// Bottom lines up the lower edges: reference Y 10 height 50, target Y 30
						// height 20 gives 10 - 30 + 30 = 10, so the target moves to Y 40 and ends
						// at 60 like the reference.
						translationY = referenceCanvasElementRectangle.Y - canvasElementRectangle.Y +
						               (referenceCanvasElementRectangle.Height - canvasElementRectangle.Height);
						break;

					case AlignmentOptions.Left:
						translationX = referenceCanvasElementRectangle.X - canvasElementRectangle.X;
						translationY = 0;
						break;

					case AlignmentOptions.Right:
						// Right lines up the right edges: reference X 100 width 80, target X 20
						// width 30 gives 80 + 50 = 130, putting the target at X 150, ending at 180
						// like the reference.
						translationX = (referenceCanvasElementRectangle.X - canvasElementRectangle.X) +
						               (referenceCanvasElementRectangle.Width - canvasElementRectangle.Width);
						translationY = 0;
						break;

					case AlignmentOptions.HorizontalCenter:
						// Centers use integer halves: reference X 0 width 100 (center 50), target
						// X 70 width 20 gives 0 + 50 - 70 - 10 = -30, so the target moves to X 40
						// and its center to 50; odd widths truncate.
						translationX = referenceCanvasElementRectangle.X + (referenceCanvasElementRectangle.Width / 2) -
						               canvasElementRectangle.X - (canvasElementRectangle.Width / 2);
						translationY = 0;
						break;

					case AlignmentOptions.VerticalCenter:
						translationX = 0;
						translationY = referenceCanvasElementRectangle.Y + (referenceCanvasElementRectangle.Height / 2) -
						               canvasElementRectangle.Y - (canvasElementRectangle.Height / 2);
						break;
				}

				commands.Add(new MoveCommand(canvasElement.LcmElement,
					new Point(translationX, translationY),
					Screen.PicId,
					Resolution));
			}

			if(commands.Count == 1)
			{
				_commandStackManager.ExecuteCommand(commands[0]);
			}
			else
			{
				_commandStackManager.ExecuteCommand(new CommandGroupCommand(commands.ToArray(), Screen.PicId));
			}

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		public void TaskAlign(AlignmentOptions alignmentOption)
		{
			// The toolbar and menu path: aligns against the current ReferenceCanvasElement and
			// does nothing when that is null.
			TaskAlign(alignmentOption, ReferenceCanvasElement);
		}

		/// <remarks>
		///     Bound to Context menu
		///     and toolstripCanvas
		/// </remarks>
		public void TaskDistribute(DistributionOptions distributionOptions)
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			// Needs at least two selected elements; with one there is no span to distribute over.
			if(selectedCanvasElements.Length < 2)
			{
				return;
			}

			var commands                                                 = new List<ICommand>();
			var selectedCanvasElementList                                = selectedCanvasElements.ToList();
			double    spacing = default;
			
			switch(distributionOptions)
			{
				case DistributionOptions.DistributeHorizontal:

					// Sorted by start X at zoom 1, ties broken by start Y; the first and last
					// elements keep their places.
					selectedCanvasElementList = selectedCanvasElementList
						.OrderBy(x => x.GetArea(new ZoomFactor(decimal.One)).StartCoordinates.X)
						.ThenBy(y => y.GetArea(new ZoomFactor(decimal.One)).StartCoordinates.Y).ToList();
					var firstStart = selectedCanvasElementList.First().Area.StartCoordinates.X;
					var lastStart = selectedCanvasElementList.Last().Area.StartCoordinates.X;
					// Spacing is between start positions, not gaps, so widths are ignored. E.g.
					// starts 0, 10 and 40 give spacing 20, targets 0, 20 and 40, and translations
					// 0, 10 and 0.
					spacing = (double)(lastStart - firstStart) / (selectedCanvasElementList.Count - 1);
					for(var index = 0; index < selectedCanvasElementList.Count; index++)
					{
						var canvasElement  = selectedCanvasElementList[index];
						var startX         = firstStart + (spacing * index);
						// The translation is cast to int, truncating toward zero: starts 0, 5, 10,
						// 11 give spacing 11/3, so the second target is 3.67 and its translation
						// of -1.33 becomes -1, putting it at X 4.
						var destinationTranslation = startX - canvasElement.Area.StartCoordinates.X;

						commands.Add(new MoveCommand(canvasElement.LcmElement,
							new Point((int)destinationTranslation, 0),
							Screen.PicId,
							Resolution));
					}

					break;

				case DistributionOptions.DistributeVertical:
					selectedCanvasElementList = selectedCanvasElementList
						.OrderBy(y => y.GetArea(new ZoomFactor(decimal.One)).StartCoordinates.Y)
						.ThenBy(x => x.GetArea(new ZoomFactor(decimal.One)).StartCoordinates.X).ToList();
					var firstStartY = selectedCanvasElementList.First().Area.StartCoordinates.Y;
					var lastStartY = selectedCanvasElementList.Last().Area.StartCoordinates.Y;
					spacing = (double)(lastStartY - firstStartY) / (selectedCanvasElementList.Count - 1);
					for(var index = 0; index < selectedCanvasElementList.Count; index++)
					{
						var canvasElement  = selectedCanvasElementList[index];
						var startY         = firstStartY + index * spacing;
						var destinationTranslation = startY - canvasElement.Area.StartCoordinates.Y;

						commands.Add(new MoveCommand(canvasElement.LcmElement,
							new Point(0, (int)destinationTranslation),
							Screen.PicId,
							Resolution));
					}

					break;
			}

			if(commands.Count == 1)
			{
				_commandStackManager.ExecuteCommand(commands[0]);
			}
			else
			{
				_commandStackManager.ExecuteCommand(new CommandGroupCommand(commands.ToArray(), Screen.PicId));
			}

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Applies width or height or both of the given reference CanvasElement to every other selected
		///     CanvasElement.
		///     Bound to Context menu
		///     and MainForm.tsmiArrangeSameSizeCanvasElement.
		/// </remarks>
		public void TaskMakeSameSize(MakeSameSizeOptions makeSameSizeOptions, CanvasElement referenceCanvasElement)
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			if(!selectedCanvasElements.Any())
			{
				return;
			}

			var commands = new List<ICommand>();
			// referenceCanvasElement must be non-null with an Area, since its size is read before
			// any check.
			var primaryCanvasElementWidth  = referenceCanvasElement.Area.ToRectangle().Width;
			var primaryCanvasElementHeight = referenceCanvasElement.Area.ToRectangle().Height;
			var widthDelta  = 0;
			var heightDelta = 0;
			var targetCanvasElements = selectedCanvasElements.Where(x => x != referenceCanvasElement);
			foreach(var canvasElement in targetCanvasElements)
			{
				switch(makeSameSizeOptions)
				{
					case MakeSameSizeOptions.Width:
						// Target widths use inclusive coordinates, End - Start + 1. E.g. reference
						// width 50, target X 10..29 (width 20) gives a delta of 30.
						widthDelta = primaryCanvasElementWidth - ((canvasElement.Area.EndCoordinates.X - canvasElement.Area.StartCoordinates.X) + 1);
						break;

					case MakeSameSizeOptions.Height:
						heightDelta = primaryCanvasElementHeight - ((canvasElement.Area.EndCoordinates.Y - canvasElement.Area.StartCoordinates.Y) + 1);
						break;

					case MakeSameSizeOptions.Both:
						widthDelta = primaryCanvasElementWidth - ((canvasElement.Area.EndCoordinates.X - canvasElement.Area.StartCoordinates.X) + 1);
						heightDelta = primaryCanvasElementHeight - ((canvasElement.Area.EndCoordinates.Y - canvasElement.Area.StartCoordinates.Y) + 1);
						break;
				}

				// Left and top deltas are 0, so only the right and bottom edges move and each
				// target keeps its start corner.
				commands.Add(new StretchCommand(canvasElement.LcmElement,
					0,
					0,
					widthDelta,
					heightDelta,
					Screen.PicId,
					Resolution));
			}

			if(commands.Count == 1)
			{
				_commandStackManager.ExecuteCommand(commands[0]);
			}
			else
			{
				_commandStackManager.ExecuteCommand(new CommandGroupCommand(commands.ToArray(), Screen.PicId));
			}

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Applies width or height or both of the reference CanvasElement to every other selected
		///     CanvasElement.
		///     Bound to Context menu
		///     and MainForm.tsmiArrangeSameSizeCanvasElement.
		/// </remarks>
		public void TaskMakeSameSize(MakeSameSizeOptions makeSameSizeOptions)
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			if(!selectedCanvasElements.Any())
			{
				return;
			}

			var commands = new List<ICommand>();
			// Same as the overload above, using the current ReferenceCanvasElement, which must be
			// non-null when anything is selected.
			var primaryCanvasElementWidth  = ReferenceCanvasElement.Area.ToRectangle().Width;
			var primaryCanvasElementHeight = ReferenceCanvasElement.Area.ToRectangle().Height;
			var widthDelta  = 0;
			var heightDelta = 0;
			var targetCanvasElements = selectedCanvasElements.Where(x => x != ReferenceCanvasElement);
			foreach(var canvasElement in targetCanvasElements)
			{
				switch(makeSameSizeOptions)
				{
					case MakeSameSizeOptions.Width:
						widthDelta = primaryCanvasElementWidth - ((canvasElement.Area.EndCoordinates.X - canvasElement.Area.StartCoordinates.X) + 1);
						break;

					case MakeSameSizeOptions.Height:
						heightDelta = primaryCanvasElementHeight - ((canvasElement.Area.EndCoordinates.Y - canvasElement.Area.StartCoordinates.Y) + 1);
						break;

					case MakeSameSizeOptions.Both:
						widthDelta = primaryCanvasElementWidth - ((canvasElement.Area.EndCoordinates.X - canvasElement.Area.StartCoordinates.X) + 1);
						heightDelta = primaryCanvasElementHeight - ((canvasElement.Area.EndCoordinates.Y - canvasElement.Area.StartCoordinates.Y) + 1);
						break;
				}

				commands.Add(new StretchCommand(canvasElement.LcmElement,
					0,
					0,
					widthDelta,
					heightDelta,
					Screen.PicId,
					Resolution));
			}

			if(commands.Count == 1)
			{
				_commandStackManager.ExecuteCommand(commands[0]);
			}
			else
			{
				_commandStackManager.ExecuteCommand(new CommandGroupCommand(commands.ToArray(), Screen.PicId));
			}

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiArrangeBringToFrontCanvasElement.
		/// </remarks>
		public void TaskBringToFront()
		{
			if(!Screen.SelectedCanvasElements.Any())
			{
				return;
			}

			// A single ReorderCommand on the whole Screen with the z operation; the four reorder
			// methods differ only in the ZOperations value.
			_commandStackManager.ExecuteCommand(new ReorderCommand(Screen,
			                                                       Dorrador.App.UnicView.AD.UnicViewAD.Screen.ZOperations
				                                                       .BringToFront,
			                                                       Screen.PicId));

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiArrangeBringForwardCanvasElement.
		/// </remarks>
		public void TaskBringForward()
		{
			if(!Screen.SelectedCanvasElements.Any())
			{
				return;
			}

			_commandStackManager.ExecuteCommand(new ReorderCommand(Screen,
			                                                       Dorrador.App.UnicView.AD.UnicViewAD.Screen.ZOperations
				                                                       .BringForward,
			                                                       Screen.PicId));

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiArrangeMoveCanvasElement.
		/// </remarks>
		public void TaskSendToBack()
		{
			if(!Screen.SelectedCanvasElements.Any())
			{
				return;
			}

			_commandStackManager.ExecuteCommand(new ReorderCommand(Screen,
			                                                       Dorrador.App.UnicView.AD.UnicViewAD.Screen.ZOperations.SendToBack,
			                                                       Screen.PicId));

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiArrangeSendBackCanvasElement.
		/// </remarks>
		public void TaskSendBack()
		{
			if(!Screen.SelectedCanvasElements.Any())
			{
				return;
			}

			_commandStackManager.ExecuteCommand(new ReorderCommand(Screen,
			                                                       Dorrador.App.UnicView.AD.UnicViewAD.Screen.ZOperations.SendBack,
			                                                       Screen.PicId));

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiEditUndo.
		/// </remarks>
		public void TaskUndo()
		{
			// After undo, the resync in UpdateSelectedLcmElementsList moves the CanvasElements to
			// the restored LcmElement areas.
			_commandStackManager.UndoLastCommand();

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiEditRedo.
		/// </remarks>
		public void TaskRedo()
		{
			_commandStackManager.RedoLastCommand();

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiRepeat.
		/// </remarks>
		public void TaskRepeat()
		{
			// Repeats the last command through the stack, then resyncs like undo and redo.
			_commandStackManager.RepeatLastCommand();

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiCopy.
		/// </remarks>
		public void TaskCopy()
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			if(!selectedCanvasElements.Any())
			{
				return;
			}

			// Copying is also executed through the command stack, taking the selection and the
			// Screen.
			var command = new CopyCommand(selectedCanvasElements, Screen);
			_commandStackManager.ExecuteCommand(command);

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiPaste.
		/// </remarks>
		public void TaskPaste()
		{
			// The selection is cleared before the paste is built, and stays cleared even when the
			// paste turns out to be invalid.
			Screen.DeselectAllCanvasElements();

			var command = new PasteCommand(Screen, Resolution);

			// An invalid paste executes nothing and raises no save event.
			if(command.InvalidCommand)
			{
				return;
			}

			_commandStackManager.ExecuteCommand(command);

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiCut.
		/// </remarks>
		public void TaskCut()
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			if(!selectedCanvasElements.Any())
			{
				return;
			}

			// One CutCommand covers the whole selection, unlike removal, which builds a command
			// per element.
			_commandStackManager.ExecuteCommand(new CutCommand(selectedCanvasElements, Screen));

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound to KeyboardShortcut
		///     Context menu
		///     and MainForm.tsmiRemove.
		/// </remarks>
		public void TaskRemove()
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			if(!selectedCanvasElements.Any())
			{
				return;
			}

			var commands = new List<ICommand>();
			foreach(var canvasElement in selectedCanvasElements)
			{
				// Each RemoveCommand gets the CanvasElement itself rather than its LcmElement,
				// along with the Screen it is removed from.
				commands.Add(new RemoveCommand(canvasElement, Screen));
			}

			if(commands.Count == 1)
			{
				_commandStackManager.ExecuteCommand(commands[0]);
			}
			else
			{
				_commandStackManager.ExecuteCommand(new CommandGroupCommand(commands.ToArray(), Screen.PicId));
			}

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		/// <remarks>
		///     Bound <see cref="Canvas_MouseUp" />
		///     <param name="canvasElementsAndScreens">Elements to create and PicIDs where they are supposed to be created</param>
		/// </remarks>
		public void TaskCreate(Tuple<CanvasElement, Screen>[] canvasElementsAndScreens)
		{
			// Each tuple pairs a new element with the Screen it goes to; MouseUp passes a single
			// pair for the current Screen.
			var commands = new List<ICommand>();
			foreach (var canvasElementAndScreen in canvasElementsAndScreens)
			{
				commands.Add(new CreateCommand(canvasElementAndScreen.Item1, canvasElementAndScreen.Item2));
			}

			if(commands.Count == 1)
			{
				_commandStackManager.ExecuteCommand(commands[0]);
			}
			else
			{
				// The group is tagged with the current Screen's PicId even when pairs name other
				// Screens.
				_commandStackManager.ExecuteCommand(new CommandGroupCommand(commands.ToArray(), Screen.PicId));
			}

			UpdateSelectedLcmElementsList();

			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		public void TaskChangeProperty(CanvasWindow canvasWindow, string propertyName, object propertyValue)
		{
			var selectedCanvasElements = Screen.SelectedCanvasElements;
			if(!selectedCanvasElements.Any())
			{
				return;
			}

			var commands = new List<ICommand>();
			foreach(var canvasElement in selectedCanvasElements)
			{
				// Every selected element gets the same property name and value, each as its own
				// ChangePropertyCommand.
				commands.Add(new ChangePropertyCommand(canvasElement.LcmElement,
				                                       propertyName,
				                                       propertyValue,
				                                       Screen.PicId));
			}

			if(commands.Count == 1)
			{
				_commandStackManager.ExecuteCommand(commands[0]);
			}
			else
			{
				_commandStackManager.ExecuteCommand(new CommandGroupCommand(commands.ToArray(), Screen.PicId));
			}

			UpdateSelectedLcmElementsList();
			
			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		#endregion

		public void OnScreenSelected(object                    sender,
		                             ScreenSelectedEventArgs e)
		{
		}

		/// <summary>
		///     Selects the given resolution in the resolution dropdown without committing a command.
		/// </summary>
		/// <param name="newResolution">Resolution to select.</param>
		public void ResizeCanvas(Size newResolution)
		{
			// The target item is found by prefix match on the "WxH" text; no match leaves the
			// combo box untouched.
			var targetItem = ResolutionStringToItem(ResolutionSizeToString(newResolution));
			if(targetItem != null && toolStripComboBoxResolution.SelectedItem != targetItem)
			{
				// The handlers are swapped around the assignment so the selection change runs the
				// variant that raises ResolutionChanged and resizes the canvas without pushing a
				// command; the normal handler is restored afterwards.
				toolStripComboBoxResolution.SelectedIndexChanged -= toolStripComboBoxResolution_SelectedIndexChanged;
				toolStripComboBoxResolution.SelectedIndexChanged += toolStripComboBoxResolution_SelectedIndexChangedWithoutCommand;
				toolStripComboBoxResolution.SelectedItem = targetItem;
				toolStripComboBoxResolution.SelectedIndexChanged -= toolStripComboBoxResolution_SelectedIndexChangedWithoutCommand;
				toolStripComboBoxResolution.SelectedIndexChanged += toolStripComboBoxResolution_SelectedIndexChanged;
			}
			
			ProjectSaveNeeded?.Invoke(this, EventArgs.Empty);
		}

		private ToolStrip InitializeToolStripCanvasGeneral()
		{
			// Icon size comes from ToolBarIconSize2; sizeString such as "24x24" lets
			// GetSizedBitmap pick the resource variant of that size.
			var width          = Settings.Default.ToolBarIconSize2.Width;
			var height         = Settings.Default.ToolBarIconSize2.Height;
			var sizeObject     = new Size(width, height);
			var sizeString     = string.Format(CultureInfo.InvariantCulture, "{0}x{1}", width, height);
			var toolIconsManager = new ResourceManager(typeof(ToolIcons));
			var menuIconsManager = new ResourceManager(typeof(MenuIcons));
			var imagesManager = new ResourceManager(typeof(Images));

			var checkBoxShowTypes = new ToolStripButton
			{
				Name          = "checkBoxShowTypes",
				Image         = GetSizedBitmap(toolIconsManager, () => ToolIcons.ObjectType16x16, sizeString),
				CheckOnClick  = true,
				CheckState    = CheckState.Checked,
				ToolTipText   = "Show/Hide object types"
			};

			var checkBoxShowNames = new ToolStripButton
			{
				Name          = "checkBoxShowNames",
				Image         = GetSizedBitmap(toolIconsManager, () => ToolIcons.ObjectName16x16, sizeString),
				CheckOnClick  = true,
				CheckState    = CheckState.Checked,
				ToolTipText   = "Show/Hide object names"
			};

			var checkBoxShowOrder = new ToolStripButton
			{
				Name          = "checkBoxShowOrder",
				Image         = GetSizedBitmap(toolIconsManager, () => ToolIcons.ObjectOrder16x16, sizeString),
				CheckOnClick  = true,
				CheckState    = CheckState.Checked,
				ToolTipText   = "Show/Hide object order"
			};

			var checkBoxShowPreview = new ToolStripButton
			{
				Name          = "checkBoxShowPreview",
				Image         = GetSizedBitmap(toolIconsManager, () => ToolIcons.ObjectPreview16x16, sizeString),
				CheckOnClick  = true,
				CheckState    = CheckState.Checked,
				ToolTipText   = "Show/Hide object preview"
			};

			var checkBoxLockMovementByMouse = new ToolStripButton
			{
				Name          = "checkBoxLockMovementByMouse",
				Image         = GetSizedBitmap(menuIconsManager, () => MenuIcons.LockOpen, sizeString),
				CheckOnClick  = true,
				CheckState    = CheckState.Unchecked,
				ToolTipText   = "Lock movement by mouse"
			};

			lockMouseMovementToolStripButton = checkBoxLockMovementByMouse;
			
			// These bind each Show property of the form to the Checked property of its toolbar
			// button.
			DataBindings.Add("ShowObjectTypes",
				checkBoxShowTypes,
				"Checked");
		   DataBindings.Add("ShowObjectNames",
				checkBoxShowNames,
				"Checked");
		   DataBindings.Add("ShowObjectOrder",
				checkBoxShowOrder,
				"Checked");
		   DataBindings.Add("ShowObjectPreview",
				checkBoxShowPreview,
				"Checked");

		   // Saved settings are loaded into the properties and then copied to the buttons as well,
		   // so the toolbar starts with the same values as the properties.
		   ShowObjectTypes = Settings.Default.ShowCanvasObjectsTypes;
		   ShowObjectNames = Settings.Default.ShowCanvasObjectsNames;
		   ShowObjectOrder = Settings.Default.ShowCanvasObjectsOrder;
		   ShowObjectPreview = Settings.Default.ShowCanvasObjectsPreview;

		   checkBoxShowTypes.Checked = ShowObjectTypes;
		   checkBoxShowNames.Checked = ShowObjectNames;
		   checkBoxShowOrder.Checked = ShowObjectOrder;
		   checkBoxShowPreview.Checked = ShowObjectPreview;

			var checkBoxShowControls = new ToolStripButton
			{
				Name         = "checkBoxShowControls",
				Image        = GetSizedBitmap(toolIconsManager, () => ToolIcons.ShowControls16x16, sizeString),
				CheckOnClick = true,
				CheckState   = CheckState.Checked,
				ToolTipText  = "Show/Hide controls",
				BackColor    = Color.Gold
			};

			var checkBoxShowDisplayVariables = new ToolStripButton
			{
				Name         = "checkBoxShowDisplayVariables",
				Image        = GetSizedBitmap(toolIconsManager, () => ToolIcons.ShowDisplayVariables16x16, sizeString),
				CheckOnClick = true,
				CheckState   = CheckState.Checked,
				ToolTipText  = "Show/Hide display variables",
				BackColor    = Color.CornflowerBlue
			};

			// Both show buttons rebuild ObjectsToShow from the two checked states; the selection
			// is cleared so that no element stays selected after it is hidden.
			checkBoxShowControls.CheckedChanged += (sender, args) =>
			{
				ObjectsToShow.Clear();
				if(checkBoxShowControls.Checked)
				{
					ObjectsToShow.Add(typeof(Control));
				}

				if(checkBoxShowDisplayVariables.Checked)
				{
					ObjectsToShow.Add(typeof(DisplayVariable));
				}

				Screen.DeselectAllCanvasElements();
				ReferenceCanvasElement = null;
				UpdateSelectedLcmElementsList();
			};
			checkBoxShowDisplayVariables.CheckedChanged += (sender, args) =>
			{
				ObjectsToShow.Clear();
				if(checkBoxShowControls.Checked)
				{
					ObjectsToShow.Add(typeof(Control));
				}

				if(checkBoxShowDisplayVariables.Checked)
				{
					ObjectsToShow.Add(typeof(DisplayVariable));
				}

				Screen.DeselectAllCanvasElements();
				UpdateSelectedLcmElementsList();
			};

			
			// The lock button's handler also updates the context menu item, which
			// InitializeContextMenu assigns later in the constructor.
			checkBoxLockMovementByMouse.CheckedChanged += CheckBoxLockMovementByMouse_CheckedChanged;
			var undoButton = new CommandStackToolStripButton
			{
				Name            = "tsbUndo",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.ArrowUndo, sizeString),
				ToolTipText = "Undo"
			};

			var redoButton = new CommandStackToolStripButton
			{
				Name            = "tsbRedo",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.ArrowRedo, sizeString),
				ToolTipText = "Redo"
			};


			var bringForwardButton = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbBringForward",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.BringForward, sizeString),
				ToolTipText = "Bring forward"
			};

			var bringToFrontButton = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbBringToFront",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.BringToFront, sizeString),
				ToolTipText = "Bring to front"
			};

			var sendBackwardButton = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbSendBackward",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.SendBackward, sizeString),
				ToolTipText = "Send backward"
			};

			var sendToBackButton = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbSendToBack",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.SendToBack, sizeString),
				ToolTipText = "Send to back"
			};

			var tsbAlignLeft = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbAlignLeft",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.AlignLeft, sizeString),
				ToolTipText = "Align left"
			};
			var tsbAlignHorizontalCenters = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbAlignHorizontal",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.AlignVCenter, sizeString),
				ToolTipText = "Align horizontal centers"
			};
			var tsbAlignRight = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbAlignRight",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.AlignRight, sizeString),
				ToolTipText = "Align right"
			};
			var tsbAlignTop = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbAlignTop",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.AlignTop, sizeString),
				ToolTipText = "Align top"
			};
			var tsbAlignVerticalCenters = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbAlignVertical",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.AlignHCenter, sizeString),
				ToolTipText = "Align vertical centers"
			};
			var tsbAlignBottom = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbAlignBottom",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.AlignBottom, sizeString),
				ToolTipText = "Align bottom"
			};
			var tsbMakeSameWidth = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbMakeSameWidth",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.MakeSameWidth, sizeString),
				ToolTipText = "Make same width"
			};
			var tsbMakeSameHeight = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbMakeSameHeight",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.MakeSameHeight, sizeString),
				ToolTipText = "Make same height"
			};
			var tsbMakeSameSize = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbMakeSameSize",
				Image           = GetSizedBitmap(menuIconsManager, () => MenuIcons.MakeSameSize, sizeString),
				ToolTipText = "Make same size"
			};
			var tsbDistributeHorizontal = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbDistributeHorizontal",
				Image           = GetSizedBitmap(imagesManager, () => Images.DistributeHorizontal, sizeString),
				ToolTipText = "Distribute horizontaly"
			};
			var tsbDistributeVertical = new SelectedLcmElementsToolStripButton
			{
				Name            = "tsbDistributeVertical",
				Image           = GetSizedBitmap(imagesManager, () => Images.DistributeVertical, sizeString),
				ToolTipText = "Distribute verticaly"
			};

			var toolStripCanvasLayout = new ToolStrip
			{
				Name  = "toolStripCanvasLayout"
			};

			toolStripCanvasLayout.Items.AddRange(new ToolStripItem[]
			{
				checkBoxShowTypes,
				checkBoxShowNames,
				checkBoxShowOrder,
				checkBoxShowPreview,
				new ToolStripSeparator(),
				checkBoxShowControls,
				checkBoxShowDisplayVariables,
				new ToolStripSeparator(),
				undoButton,
				redoButton,
				new ToolStripSeparator(),
				checkBoxLockMovementByMouse,
				new ToolStripSeparator(),
				bringForwardButton,
				bringToFrontButton,
				sendBackwardButton,
				sendToBackButton,
				tsbAlignLeft,
				tsbAlignHorizontalCenters,
				tsbAlignRight,
				tsbAlignTop,
				tsbAlignVerticalCenters,
				tsbAlignBottom,
				new ToolStripSeparator(),
				tsbMakeSameWidth,
				tsbMakeSameHeight,
				tsbMakeSameSize,
				tsbDistributeHorizontal,
				tsbDistributeVertical
			});

			// Undo and redo buttons follow the stack's change events; the buttons below follow
			// selection changes.
			var commandStackManager = _project.CommandStackManager;
			commandStackManager.UndoStackChanged += undoButton.ChangeEnabledProperty;
			commandStackManager.RedoStackChanged += redoButton.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += bringForwardButton.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += bringToFrontButton.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += sendBackwardButton.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += sendToBackButton.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbAlignLeft.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbAlignHorizontalCenters.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbAlignRight.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbAlignTop.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbAlignVerticalCenters.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbAlignBottom.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbMakeSameWidth.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbMakeSameHeight.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbMakeSameSize.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbDistributeHorizontal.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsbDistributeVertical.ChangeEnabledProperty;

			// These names must match the case labels in
			// HandleContextButtonStripItemCommandRequested exactly, spelling included, or the
			// click does nothing.
			_toolStripButtonCommandSender.Register(undoButton, "undo");
			_toolStripButtonCommandSender.Register(redoButton, "redo");
			_toolStripButtonCommandSender.Register(bringForwardButton, "bringfoward");
			_toolStripButtonCommandSender.Register(bringToFrontButton, "bringtofront");
			_toolStripButtonCommandSender.Register(sendBackwardButton, "sendback");
			_toolStripButtonCommandSender.Register(sendToBackButton, "sendtoback");
			_toolStripButtonCommandSender.Register(tsbAlignLeft, "alignleft");
			_toolStripButtonCommandSender.Register(tsbAlignHorizontalCenters, "alignhorizontal");
			_toolStripButtonCommandSender.Register(tsbAlignRight, "alignright");
			_toolStripButtonCommandSender.Register(tsbAlignTop, "aligntop");
			_toolStripButtonCommandSender.Register(tsbAlignVerticalCenters, "alignvertical");
			_toolStripButtonCommandSender.Register(tsbAlignBottom, "alignbottom");
			_toolStripButtonCommandSender.Register(tsbMakeSameWidth, "samewidth");
			_toolStripButtonCommandSender.Register(tsbMakeSameHeight, "sameheight");
			_toolStripButtonCommandSender.Register(tsbMakeSameSize, "samesize");
			_toolStripButtonCommandSender.Register(tsbDistributeHorizontal, "distributehorizontal");
			_toolStripButtonCommandSender.Register(tsbDistributeVertical, "distributevertical");
			_toolStripButtonCommandSender.ButtonCommandRequested += HandleContextButtonStripItemCommandRequested;
			
			// Icons are scaled to the configured size for the whole strip.
			toolStripCanvasLayout.ImageScalingSize = sizeObject;

			return toolStripCanvasLayout;
		}

		private void CheckBoxLockMovementByMouse_CheckedChanged(object sender, EventArgs e)
		{
			// Copies the button's state to IsObjectsMouseMovementLocked and to the menu item;
			// setting the item's CheckState raises its own handler, which sets the button to the
			// state it already has, so the exchange stops there.
			if(lockMouseMovementToolStripButton.CheckState == CheckState.Checked)
			{
				IsObjectsMouseMovementLocked = true;
				lockMouseMovementTsmi.CheckState = CheckState.Checked;
			}
			else
			{
				IsObjectsMouseMovementLocked = false;
				lockMouseMovementTsmi.CheckState = CheckState.Unchecked;
			}
		}

		private ToolStrip InitializeToolStripCanvasCanvasButtonsMisc()
		{
			var width      = Settings.Default.ToolBarIconSize1.Width;
			var height     = Settings.Default.ToolBarIconSize1.Height;
			var sizeObject = new Size(width, height);
			var sizeString = string.Format(CultureInfo.InvariantCulture, "{0}x{1}", width, height);
			var imagesManager = new ResourceManager(typeof(Images));
			// A single cursor button with no element type; the constructor hides this strip but
			// keeps the button as _cursorObject.
			var toolStripCanvasObjectsMisc = new ToolStripItem[]
			{
				new ExclusiveToggleILcmElementToolStripButton(null)
				{
					Name         = "btnCursor",
					Image        = Images.DefaultCursor1,
					ImageScaling = ToolStripItemImageScaling.SizeToFit,
					ToolTipText  = "Cursor"
				}
			};

			// Checking the cursor button calls NewObjectButtonSelected(null), ending creation
			// mode.
			foreach(var exclusiveToggleButton in new Menu.ExclusiveToggleILcmElementToolStripButton[] {(Menu.ExclusiveToggleILcmElementToolStripButton)toolStripCanvasObjectsMisc[0]})
			{
				exclusiveToggleButton.ButtonChecked += (sender, args) =>
				{
					NewObjectButtonSelected(null);
				};

				// Enabled state is computed now from the current system configuration and then
				// updated on each configuration change.
				exclusiveToggleButton.UpdateEnabled(this,
					new SystemConfigurationChangedEventArgs(_systemConfiguration));
				// SystemConfigurationChanged is reached through the type, so it is static; the
				// Disposed handler unsubscribes so that it does not keep a disposed button
				// referenced.
				SystemConfigurationWindow.SystemConfigurationChanged += exclusiveToggleButton.UpdateEnabled;
				exclusiveToggleButton.Disposed += (sender, args) =>
				{
					SystemConfigurationWindow.SystemConfigurationChanged -=
						exclusiveToggleButton.UpdateEnabled;
				};
			}

			var toolStripCanvasCanvasButtonsMisc = new ToolStrip
			{
				Name  = "toolStripCanvasCanvasButtonsMisc"
			};
			toolStripCanvasCanvasButtonsMisc.Items.AddRange(toolStripCanvasObjectsMisc);

			toolStripCanvasCanvasButtonsMisc.ImageScalingSize = sizeObject;

			return toolStripCanvasCanvasButtonsMisc;
		}

		private ToolStrip InitializeToolStripCanvasCanvasButtonsControls()
		{
			var buttonFactory = new ExclusiveToggleLcmElementToolStripButtonFactory();
			var buttonModels = new List<ButtonModel>();
			// Each model pairs an LcmElement type with its icon; the factory creates one exclusive
			// toggle button per model.
			buttonModels.Add(new ButtonModel(typeof(BasicTouch), ToolIcons.Touch24x24));
			buttonModels.Add(new ButtonModel(typeof(SetValue), ToolIcons.SetValue24x24));
			buttonModels.Add(new ButtonModel(typeof(TouchStatus), ToolIcons.TouchStatus24x24));
			buttonModels.Add(new ButtonModel(typeof(NumericInput), ToolIcons.NumericInput24x24));
			buttonModels.Add(new ButtonModel(typeof(TextInput), ToolIcons.TextInput24x24));
			buttonModels.Add(new ButtonModel(typeof(IncrementalInput), ToolIcons.Incremental24x24));
			buttonModels.Add(new ButtonModel(typeof(SliderInput), ToolIcons.SliderInput24x24));
			buttonModels.Add(new ButtonModel(typeof(RtcInput), ToolIcons.RTCInput24x24));
			buttonModels.Add(new ButtonModel(typeof(Popup), ToolIcons.Popup24x24));

			var buttonsControls = new List<ToolStripItem>();
			buttonModels.ForEach(x =>
			{
				var button = buttonFactory.CreateButton(x.ObjectType,
					"btnDynamicIcon",
					x.IconBitmap,
					ToolStripItemImageScaling.None);
				buttonsControls.Add(button);

				// Checking a creation button enters creation mode for that button's ObjectType.
				button.ButtonChecked += (sender, args) =>
				{
					NewObjectButtonSelected(button.ObjectType);
				};

				button.UpdateEnabled(this, new SystemConfigurationChangedEventArgs(_systemConfiguration));
				SystemConfigurationWindow.SystemConfigurationChanged += button.UpdateEnabled;
				button.Disposed += (sender, args) =>
				{
					SystemConfigurationWindow.SystemConfigurationChanged -= button.UpdateEnabled;
				};
			});

			// Both creation strips use ToolBarIconSize1, while the layout strip uses
			// ToolBarIconSize2.
			var width      = Settings.Default.ToolBarIconSize1.Width;
			var height     = Settings.Default.ToolBarIconSize1.Height;
			var sizeObject = new Size(width, height);

			var toolStripCanvasCanvasButtonsControls = new ToolStrip
			{
				Name        = "toolStripCanvasCanvasButtonsControls",
				BackColor   = Color.Gold,
				ImageScalingSize = sizeObject
			};
			toolStripCanvasCanvasButtonsControls.Items.AddRange(buttonsControls.ToArray());

			return toolStripCanvasCanvasButtonsControls;
		}

		private ToolStrip InitializeToolStripCanvasCanvasButtonsDisplayVariables()
		{
			var buttonFactory = new ExclusiveToggleLcmElementToolStripButtonFactory();
			var buttonModels = new List<ButtonModel>();

			buttonModels.Add(new ButtonModel(typeof(DynamicIcon), ToolIcons.DynamicIcon24x24));
			buttonModels.Add(new ButtonModel(typeof(AnimatedIcon), ToolIcons.Animationicon24x24));
			buttonModels.Add(new ButtonModel(typeof(SliderDisplay), ToolIcons.Slider24x24));
			buttonModels.Add(new ButtonModel(typeof(NumericArt), ToolIcons.NumericArt24x24));
			buttonModels.Add(new ButtonModel(typeof(ImageAnimation), ToolIcons.ImageAnimation24x24));
			buttonModels.Add(new ButtonModel(typeof(RotatingIcon), ToolIcons.RotationIcon24x24));
			buttonModels.Add(new ButtonModel(typeof(BitwiseIcon), ToolIcons.Bitwise24x24));
			buttonModels.Add(new ButtonModel(typeof(NumericDisplay), ToolIcons.NumericDisplay24x24));
			buttonModels.Add(new ButtonModel(typeof(TextDisplay), ToolIcons.TextDisplay24x24));
			buttonModels.Add(new ButtonModel(typeof(RtcDisplay), ToolIcons.Rtc24x24));
			buttonModels.Add(new ButtonModel(typeof(AnalogClock), ToolIcons.AnalogClock24x24));
			buttonModels.Add(new ButtonModel(typeof(HexDisplay), ToolIcons.HEX24x24));
			buttonModels.Add(new ButtonModel(typeof(TrendCurveDisplay), ToolIcons.TrendCurve24x24));
			buttonModels.Add(new ButtonModel(typeof(CyclicCurveDisplay), ToolIcons.CyclicCurve24x24));
			buttonModels.Add(new ButtonModel(typeof(GraphicPrimitivesDisplay), ToolIcons.GraphicPrimitives24x24));
			buttonModels.Add(new ButtonModel(typeof(TableDisplay), ToolIcons.TableDisplay24x24));
			buttonModels.Add(new ButtonModel(typeof(QrCodeDisplay), ToolIcons.QRcode24x24));

			var buttonsDisplayVariables = new List<ToolStripItem>();
			buttonModels.ForEach(x =>
			{
				var button = buttonFactory.CreateButton(x.ObjectType,
					"btnDynamicIcon",
					x.IconBitmap,
					ToolStripItemImageScaling.None);
				buttonsDisplayVariables.Add(button);

				button.ButtonChecked += (sender, args) =>
				{
					NewObjectButtonSelected(button.ObjectType);
				};

				button.UpdateEnabled(this, new SystemConfigurationChangedEventArgs(_systemConfiguration));
				SystemConfigurationWindow.SystemConfigurationChanged += button.UpdateEnabled;
				button.Disposed += (sender, args) =>
				{
					SystemConfigurationWindow.SystemConfigurationChanged -= button.UpdateEnabled;
				};
			});

			var width      = Settings.Default.ToolBarIconSize1.Width;
			var height     = Settings.Default.ToolBarIconSize1.Height;
			var sizeObject = new Size(width, height);

			var toolStripCanvasCanvasButtonsDisplayVariables = new ToolStrip
			{
				Name        = "toolStripCanvasCanvasButtonsDisplayVariables",
				BackColor   = Color.CornflowerBlue,
				ImageScalingSize = sizeObject
			};
			toolStripCanvasCanvasButtonsDisplayVariables.Items.AddRange(buttonsDisplayVariables.ToArray());

			return toolStripCanvasCanvasButtonsDisplayVariables;
		}

		private Point GetLocation(ClientSettingsSection clientSettingsSection)
		{
			var settings = clientSettingsSection.Settings;
			foreach(SettingElement setting in settings)
			{
				if(setting.Name == "Location")
				{
					// The Location value is "x,y" text parsed with the invariant culture, e.g.
					// "120,25" gives (120, 25); a value without two integer parts raises an
					// exception.
					var xy = setting.Value.ValueXml.InnerText
					                .Split(',').Select(x => Convert.ToInt32(x, CultureInfo.InvariantCulture))
					                .ToArray();
					return new Point(xy[0], xy[1]);
				}
			}

			// A section without a Location setting puts the strip at (0, 0).
			return new Point(0, 0);
		}

		/// <remarks>
		///     This is not exactly positions of TSs.
		///     It's just the same value from different place.
		///     Locations are ordered by Y and then by X.
		/// </remarks>
		private IOrderedEnumerable<Tuple<ToolStrip, Point>> GetToolStripPositions()
		{
			// Reads the per-user configuration and walks the sections of its userSettings group.
			var file                    = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
			var currentConfig           = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
			var applicationSectionGroup = currentConfig.RootSectionGroup.SectionGroups["userSettings"];
			var tuples = new List<Tuple<ToolStrip, Point>>();
			foreach(ConfigurationSection configurationSection in applicationSectionGroup.Sections)
			{
				var lowerCaseName        = configurationSection.SectionInformation.Name.ToLowerInvariant();
				var clientSettingsSection = configurationSection as ClientSettingsSection;
				// Matching is a case-insensitive substring test on the section name; the else-if
				// chain assigns each section to at most one strip, checked in this fixed order.
				if(lowerCaseName.Contains("canvaspanel." + _toolStripCanvasCanvasLayout.Name.ToLowerInvariant()))
				{
					var location = GetLocation(clientSettingsSection);
					tuples.Add(new Tuple<ToolStrip, Point>(_toolStripCanvasCanvasLayout, location));
				}
				else if(lowerCaseName.Contains("canvaspanel."+ toolStripCanvasGeneral.Name.ToLowerInvariant()))
				{
					var location = GetLocation(clientSettingsSection);
					tuples.Add(new Tuple<ToolStrip, Point>(toolStripCanvasGeneral, location));
				}
				else if(lowerCaseName.Contains("canvaspanel." + _toolStripCanvasCanvasButtonsDisplayVariables.Name.ToLowerInvariant()))
				{
					var location = GetLocation(clientSettingsSection);
					tuples.Add(new Tuple<ToolStrip, Point>(_toolStripCanvasCanvasButtonsDisplayVariables, location));
				}
				else if(lowerCaseName.Contains("canvaspanel." + _toolStripCanvasCanvasButtonsControls.Name.ToLowerInvariant()))
				{
					var location = GetLocation(clientSettingsSection);
					tuples.Add(new Tuple<ToolStrip, Point>(_toolStripCanvasCanvasButtonsControls, location));
				}
				else if(lowerCaseName.Contains("canvaspanel." + _toolStripCanvasCanvasButtonsMisc.Name.ToLowerInvariant()))
				{
					var location = GetLocation(clientSettingsSection);
					tuples.Add(new Tuple<ToolStrip, Point>(_toolStripCanvasCanvasButtonsMisc, location));
				}
			}

			// Sorting by Y then X yields the order in which InsertToolStrips must join the strips,
			// row by row from left to right.
			return tuples.OrderBy(tuple => tuple.Item2.Y).ThenBy(tuple => tuple.Item2.X);
		}

		private IOrderedEnumerable<Tuple<ToolStrip, Point>> GetToolStripDefaultPositions()
		{
			var configuration = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
			var tuples        = new List<Tuple<ToolStrip, Point>>();
			var location      = new Point(0, 0);
			// Point is a value type: each tuple keeps the point as it was added. The strips of a
			// row stand side by side, each past the widths (as laid out) of those before it; the
			// second row starts one general-strip height lower.
			tuples.Add(new Tuple<ToolStrip, Point>(_toolStripCanvasCanvasLayout, location));
			location.X += _toolStripCanvasCanvasLayout.PreferredSize.Width;
			tuples.Add(new Tuple<ToolStrip, Point>(toolStripCanvasGeneral, location));
			location = new Point(0, toolStripCanvasGeneral.Height);
			tuples.Add(new Tuple<ToolStrip, Point>(_toolStripCanvasCanvasButtonsDisplayVariables, location));
			location.X += _toolStripCanvasCanvasButtonsDisplayVariables.PreferredSize.Width;
			tuples.Add(new Tuple<ToolStrip, Point>(_toolStripCanvasCanvasButtonsControls, location));
			location.X += _toolStripCanvasCanvasButtonsControls.PreferredSize.Width;
			tuples.Add(new Tuple<ToolStrip, Point>(_toolStripCanvasCanvasButtonsMisc, location));
			// E.g. with a layout strip 600 wide, a display variable strip 400 wide and a general
			// strip 25 high, the points are (0,0), (600,0), (0,25), (400,25) and (400 plus the
			// controls width, 25).
			return tuples.OrderBy(tuple => tuple.Item2.Y).ThenBy(tuple => tuple.Item2.X);
		}

		private void InsertToolStrips(IEnumerable<Tuple<ToolStrip, Point>> positionTuples)
		{
			// The form is widened to 2000 pixels before joining, giving the top panel room for the
			// computed X offsets.
			Size = new Size(2000, Size.Height);
			foreach(var positionTuple in positionTuples)
			{
				// Each strip is joined inside its own suspend and resume pair, in the order given,
				// so strips joined earlier are laid out before the next one is placed.
				toolStripContainer1.TopToolStripPanel.SuspendLayout();
				// Mono's Join takes no location, and its strip keeps the place it had when joined.
				positionTuple.Item1.Location = positionTuple.Item2;
				toolStripContainer1.TopToolStripPanel.Join(positionTuple.Item1, positionTuple.Item2);
				toolStripContainer1.TopToolStripPanel.ResumeLayout();
			}
		}

		private Bitmap GetSizedBitmap<T>(ResourceManager resourceManager,
		                                 Expression<Func<T>> resourceExpression,
		                                 string sizeString)
		{
			// The expression is never compiled or evaluated; only the name of the accessed member
			// is taken, e.g. ToolIcons.ObjectType16x16 gives "ObjectType16x16". A body that isn't
			// a member access returns null.
			var designerBitmapName = resourceExpression.Body as MemberExpression;
			if(designerBitmapName == null)
			{
				return null;
			}

			var resourceName       = designerBitmapName.Member.Name;
			return GetSizedBitmap(resourceManager, resourceName, sizeString);
		}

		private Bitmap GetSizedBitmap(ResourceManager resourceManager,
		                              string resourceName,
		                              string sizeString)
		{
			// The first "digits x digits" part of the name marks the size: "ObjectType16x16" with
			// sizeString "24x24" looks up "ObjectType24x24". Anything after the matched size is
			// dropped.
			var regex      = new Regex(@"\d+x\d+");
			var match      = regex.Match(resourceName);
			Bitmap sizedBitmap;
			if(match.Success)
			{
				var nameWithoutSize = resourceName.Substring(0, match.Index);
				try
				{
					sizedBitmap = (Bitmap)resourceManager.GetObject(nameWithoutSize + sizeString);
				}
				catch(Exception)
				{
					// If the sized lookup or its cast throws, the resource is fetched under its
					// original name.
					sizedBitmap = (Bitmap)resourceManager.GetObject(resourceName);
				}
			}
			else
			{
				// Names with no size part, such as "LockOpen", are looked up as they are, so
				// sizeString has no effect on them.
				sizedBitmap = (Bitmap)resourceManager.GetObject(resourceName);
			}

			return sizedBitmap;
		}

		#region Toolstrips

		private void NewObjectButtonSelected(Type objectType)
		{
			// A null type ends creation mode and drops the element being drawn; a non-null type
			// starts creation mode for that type.
			_creatingNewCanvasElement = objectType != null;
			_newCanvasElementType     = objectType;
			if(objectType == null)
			{
				_temporaryCanvasElement = null;
			}

			// Runs for every button change, so a half-drawn element disappears from the Screen
			// whenever the tool changes.
			Screen.ClearTemporaryCanvasElement();
		}

		private void SelectCursorObject()
		{
			// Clicks the hidden cursor button, whose ButtonChecked handler ends creation mode.
			_cursorObject.PerformClick();
		}

		#endregion

		#region ContextMenu

		private void InitializeContextMenu(ContextMenuStrip contextMenuStrip)
		{
			var tsmiContextCut = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.Cut_16x,
				Text = "Cut selected objects",
				ShortcutKeys = Keys.X | Keys.Control,
				ShowShortcutKeys = true
			};
			var tsmiContextCopy = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.Copy_16x,
				Text = "Copy selected objects",
				ShortcutKeys = Keys.C | Keys.Control,
				ShowShortcutKeys = true
			};
			var tsmiPaste = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.Paste_16x,
				Text = "Paste objects",
				ShortcutKeys = Keys.V | Keys.Control,
				ShowShortcutKeys = true,
				Enabled = true
			};
			var tsmiSelectAllCanvasElements = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.Select_16x,
				Text = "Select all objects",
				ShortcutKeys = Keys.A | Keys.Control,
				ShowShortcutKeys = true,
				Enabled = true
			};


			var tsmiSelectAllSameTypeCanvasElements = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.SelectAll_16x,
				Text = "Select all objects of the selected types",
				ShortcutKeys = Keys.T | Keys.Control,
				ShowShortcutKeys = true,
				Enabled = true
			};
			
			var tsmiEditUndo = new Menu.CommandStackContextMenuStripItem
			{
				Image = MenuIcons.ArrowUndo,
				Text = "Undo",
				ShortcutKeys = Keys.Z | Keys.Control,
				ShowShortcutKeys = true
			};
			var tsmiEditRedo = new Menu.CommandStackContextMenuStripItem
			{
				Image = MenuIcons.ArrowRedo,
				Text = "Redo",
				ShortcutKeys = Keys.R | Keys.Control,
				ShowShortcutKeys = true
			};
			var tsmiBringForeward = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.BringForward,
				Text = "Bring forward"
			};
			var tsmiBringToFront = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.BringToFront,
				Text = "Bring to front"
			};
			var tsmiSendBack = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.SendBackward,
				Text = "Send backward"
			};
			var tsmiSendToBack = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.SendToBack,
				Text = "Send to back"
			};
			
			var tsmiLockMovementByMouse = new Menu.SelectedLcmElementsContextMenuStripMenuItem
			{
				Image = MenuIcons.LockOpen,
				Text = "Lock movement by mouse",
				Enabled = true,
				CheckOnClick = true
			};
			// Stored for the lock handlers, which keep this item and the toolbar button in the
			// same state.
			lockMouseMovementTsmi = tsmiLockMovementByMouse;

			contextMenuStrip.Items.AddRange(new ToolStripItem[]
			{
				tsmiContextCut,
				tsmiContextCopy,
				tsmiPaste,
				tsmiSelectAllCanvasElements,
				tsmiSelectAllSameTypeCanvasElements,
				new ToolStripSeparator(),
				tsmiEditUndo,
				tsmiEditRedo,
				new ToolStripSeparator(),
				tsmiBringForeward,
				tsmiBringToFront,
				tsmiSendBack,
				tsmiSendToBack,
				new ToolStripSeparator(),
				tsmiLockMovementByMouse
			});

			SelectedLcmElementsCollectionChanged += tsmiContextCut.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsmiContextCopy.ChangeEnabledProperty;
			// Paste availability is decided each time the menu opens: it is enabled only when the
			// clipboard holds at least one CanvasElement, and a null clipboard result disables it.
			contextMenuStrip.Opening += (sender, args) =>
			{
				var clipboardElements = ClipboardManager.ReadClipboard();
				tsmiPaste.Enabled = clipboardElements?.Any(x => x is CanvasElement) ?? false;
			};
			SelectedLcmElementsCollectionChanged += tsmiSelectAllSameTypeCanvasElements.ChangeEnabledProperty;
			// Undo and redo items follow the command stack's change events rather than the
			// selection.
			_commandStackManager.UndoStackChanged += tsmiEditUndo.UpdateEnabled;
			_commandStackManager.RedoStackChanged += tsmiEditRedo.UpdateEnabled;
			SelectedLcmElementsCollectionChanged += tsmiBringForeward.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsmiBringToFront.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsmiSendBack.ChangeEnabledProperty;
			SelectedLcmElementsCollectionChanged += tsmiSendToBack.ChangeEnabledProperty;

			// Context menu names go to the same dispatcher as the toolbar; no menu item registers
			// "repeat" or "remove".
			_contextMenuStripMenuItemCommandSender.Register(tsmiContextCut, "cut");
			_contextMenuStripMenuItemCommandSender.Register(tsmiContextCopy, "copy");
			_contextMenuStripMenuItemCommandSender.Register(tsmiPaste, "paste");
			_contextMenuStripMenuItemCommandSender.Register(tsmiSelectAllCanvasElements, "SelectAll");
			_contextMenuStripMenuItemCommandSender.Register(tsmiSelectAllSameTypeCanvasElements, "SelectAllSameType");
			_contextMenuStripMenuItemCommandSender.Register(tsmiEditUndo, "undo");
			_contextMenuStripMenuItemCommandSender.Register(tsmiEditRedo, "redo");
			_contextMenuStripMenuItemCommandSender.Register(tsmiBringForeward, "bringfoward");
			_contextMenuStripMenuItemCommandSender.Register(tsmiBringToFront, "bringtofront");
			_contextMenuStripMenuItemCommandSender.Register(tsmiSendBack, "sendback");
			_contextMenuStripMenuItemCommandSender.Register(tsmiSendToBack, "sendtoback");
			tsmiLockMovementByMouse.CheckedChanged += TsmiLockMovementByMouse_CheckedChanged;
			_contextMenuStripMenuItemCommandSender.MenuItemCommandRequested += HandleContextButtonStripItemCommandRequested;
		}

		private void TsmiLockMovementByMouse_CheckedChanged(object sender, EventArgs e)
		{
			// Besides the flag, the item's text and icon switch between lock and unlock wording.
			if(lockMouseMovementTsmi.CheckState == CheckState.Checked)
			{
				IsObjectsMouseMovementLocked = true;
				lockMouseMovementTsmi.Text = "Unlock movement by mouse";
				lockMouseMovementTsmi.Image = MenuIcons.LockClosed;
				
				// Setting the button's CheckState raises its handler, which only sets this item to
				// the state it already has.
				lockMouseMovementToolStripButton.CheckState = CheckState.Checked;
				lockMouseMovementToolStripButton.ToolTipText = "Unlock movement by mouse";
				lockMouseMovementToolStripButton.Image = MenuIcons.LockClosed;
			}
			else
			{
				IsObjectsMouseMovementLocked = false;
				lockMouseMovementTsmi.Text = "Lock movement by mouse";
				lockMouseMovementTsmi.Image = MenuIcons.LockOpen;
				
				lockMouseMovementToolStripButton.CheckState = CheckState.Unchecked;
				lockMouseMovementToolStripButton.ToolTipText = "Lock movement by mouse";
				lockMouseMovementToolStripButton.Image = MenuIcons.LockOpen;
			}
		}

		#endregion

		private void InvalidateCanvas(object sender, EventArgs eventArgs)
		{
			// With no Screen, a leftover image is removed so that nothing stale is shown.
			if(Screen == null && Canvas.Image != null)
			{
				Canvas.Image = null;
			}

			if(Screen != null)
			{
				Canvas.ColorizingColor = Screen.ColorizingColor;
				Canvas.ColorizingAlpha = Screen.ColorizingAlpha;
			}

			// A non-null but empty SelectedLcmElements list clears the reference element; null
			// leaves it as it is.
			if(SelectedLcmElements != null && SelectedLcmElements.Count == 0)
			{
				ReferenceCanvasElement = null;
			}
			// Invalidating triggers Render, which starts _renderTimer, whose Tick calls this
			// method again.
			Canvas.Invalidate();
		}

		private void Render(object sender, PaintEventArgs eventArgs)
		{
			if(Screen != null)
			{
				// The shade covers the whole form area, using the Screen's colorizing alpha and
				// color.
				var area = Rectangle.FromLTRB(0, 0, Width, Height);
				using(var shade = new SolidBrush(Color.FromArgb(Screen.ColorizingAlpha,
				                                                Screen.ColorizingColor.R,
				                                                Screen.ColorizingColor.G,
				                                                Screen.ColorizingColor.B)))
				{
					eventArgs.Graphics.FillRectangle(shade, area);
				}
			}

			if(_drawSelectionBox)
			{
				// The selection box is drawn with two pens and then filled, all in on-screen
				// pixels.
				eventArgs.Graphics.DrawRectangle(GlobalApplicationVariables.Pen1ForSelectionBox, _selectionBox);
				eventArgs.Graphics.DrawRectangle(GlobalApplicationVariables.Pen2ForSelectionBox, _selectionBox);
				eventArgs.Graphics.FillRectangle(GlobalApplicationVariables.Brush1ForSelectionBox, _selectionBox);
			}

			// Subscribers draw the elements themselves from these arguments: the zoom factor, the
			// type filter, the four show flags, and the icon and font resource managers with their
			// allocation reports, split by resource type.
			RenderingGdi?.Invoke(this,
				new CanvasPaintEventArgs(eventArgs, Canvas.ZoomFactor, ObjectsToShow.ToArray())
				{
					ShowType      = ShowObjectTypes,
					ShowName      = ShowObjectNames,
					ShowOrder     = ShowObjectOrder,
					ShowPreview   = ShowObjectPreview,
					ProjectIconResourcesManager = _project.ProjectIconResourcesManager,
					IconResourceAllocationReports = _project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Icon).Cast<IconResourceAllocationReport>().ToList(),
					ProjectFontResourcesManager = _project.ProjectFontResourcesManager,
					FontResourceAllocationReports = _project.ResourceAllocationReports.Where(x => x.ResourceType == ResourceAllocationReport.ResourceTypes.Font).Cast<FontResourceAllocationReport>().ToList()
				});

			// Restarting the timer here keeps the repaint cycle going.
			_renderTimer.Start();
		}

		/// <remarks>
		///     Call this everytime any property Or canvasElement selection is manipulated
		/// </remarks>
		public void UpdateSelectedLcmElementsList()
		{
			// Requires a Screen and a PropertyWindow; these are read fresh from the Screen before
			// its cached array is refreshed.
			var selectedCanvasElement = Screen.GetSelectedCanvasElements();
			// The event argument is true when nothing is selected, letting subscribers disable
			// their selection-dependent items.
			SelectedLcmElementsCollectionChanged?.Invoke(this, new SelectedLcmElementsCollectionChangedEventArgs(!selectedCanvasElement.Any()));
			Screen.UpdateSelectedCanvasElementsArray();
			// The property window is filled after the Screen refreshes its selected array, so it
			// sees the current selection.
			PropertyWindow.Populate(Screen.SelectedCanvasElements.Select(x => x.LcmElement).ToArray());
			var selectedControlCount =
				Screen.SelectedCanvasElements.Count(x => x.LcmElement is Control);
			var selectedDVCount = Screen.SelectedCanvasElements.Count(x => x.LcmElement is DisplayVariable);
			// Status text counts selected controls and display variables, adding an "s" above one:
			// e.g. "2 Controls, 1 Display Variable", or "None" when both are zero.
			var withS = string.Format("{0} {1}{2}",
			                          selectedControlCount,
			                          "Control",
			                          selectedControlCount > 1 ? "s" : string.Empty);
			var controlStatusString                             = selectedControlCount > 0 ? withS : null;
			var withSDV = string.Format("{0} {1}{2}",
			                            selectedDVCount,
			                            "Display Variable",
			                            selectedDVCount > 1 ? "s" : string.Empty);
			var displayVariableStatusString = selectedDVCount > 0 ? withSDV : null;
			var statusString = string.Join(", ",
			                               new[] {controlStatusString, displayVariableStatusString}
				                               .Where(s => !string.IsNullOrEmpty(s)));
			labelSelectedObjects.Text = string.IsNullOrEmpty(statusString) ? "None" : statusString;

			// A selection without a reference element gets its first selected element as
			// reference.
			if(selectedCanvasElement != null && selectedCanvasElement.Any() && ReferenceCanvasElement == null)
			{
				ReferenceCanvasElement = selectedCanvasElement.First();
			}
			// Runs last, so every caller ends with the working areas equal to the committed ones.
			UpdateCanvasElements();
		}

		public void UpdateCanvasElements()
		{
			var canvasElements = Screen.GetCanvasElements();
			foreach(var canvasElement in canvasElements)
			{
				// Each CanvasElement gets its own copy of its LcmElement's area, so mouse drags
				// can change the working area without touching the committed one until a command
				// runs; any uncommitted drag geometry is discarded here.
				canvasElement.Area = Area.CopyByValue(canvasElement.LcmElement.Area);
			}
		}

		private Point GetZoomedPoint(MouseEventArgs e,
		                             ZoomFactor   zoomFactor)
		{
			/*
			 * If the canvas is zoomed we have to recalculate mouse x,y position
			 * Mouse position semantics is as follows:
			 * When you hand over the left edge of the first pixel of zoomed image and press down,
			 * the mouse position will 0,0.
			 *
			 *
			 * F.e if your zoom factor is 50%, to get an original value of ([4,6]) you have to ask for point ([8,12])
			 */
			var unzoomed = ResolutionResizer.MultiplyPair(e.Location.X, e.Location.Y, zoomFactor.GetInverse());

			// All mouse handlers convert through here, so hit tests, clamping against Resolution
			// and stored points are in unzoomed canvas pixels, while e.Location stays in on-screen
			// pixels.
			return new Point(unzoomed[0], unzoomed[1]);
		}

		private void Canvas_MouseDown(object sender, MouseEventArgs e)
		{
			if(Screen == null)
			{
				return;
			}

			if(e.Button != MouseButtons.Left)
			{
				return;
			}

			_lmbIsDown = true;

			// The press point is stored three ways: as _lmbDownPoint for move increments and in
			// _deltaX and _deltaY for the rubber band origin and MouseUp displacement.
			var newMousePosition = GetZoomedPoint(e, Canvas.ZoomFactor);

			_deltaX     = newMousePosition.X;
			_deltaY     = newMousePosition.Y;
			_lmbDownPoint = newMousePosition;

			// Handle hit testing is done on each selected element at zoom 1 against the unzoomed
			// point; the first element with a handle under the pointer decides the node.
			_draggingNode = RectangleHandles.NodePositions.None;
			foreach(var element in Screen.SelectedCanvasElements)
			{
				var originalArea = element.GetArea(new ZoomFactor(1M)).ToRectangle();
				_draggingNode = RectangleHandles.GetNodeSelectable(originalArea, _lmbDownPoint);

				if(_draggingNode != RectangleHandles.NodePositions.None)
				{
					break;
				}
			}

			// In creation mode a temporary element of minimum size is placed at the press point,
			// clamped so that it fits inside the canvas.
			if(_creatingNewCanvasElement)
			{
				var coordinates = new Coordinates(newMousePosition.X, newMousePosition.Y);
				// When Compare ranks the point below the origin, creation starts at (0, 0).
				if(coordinates.Compare(new Coordinates(0, 0)) < 0)
				{
					coordinates = new Coordinates(0, 0);
				}

				// E.g. resolution width 800 and minimum width 10: a press at X 795 exceeds 790, so
				// X becomes 789 and the element's end is at X 799, the last column.
				if(coordinates.X > Resolution.Width - CanvasElement.MinimumSize.Width)
				{
					coordinates = new Coordinates(Resolution.Width - 1 - CanvasElement.MinimumSize.Width,
					                              coordinates.Y);
				}

				if(coordinates.Y > Resolution.Height - CanvasElement.MinimumSize.Height)
				{
					coordinates = new Coordinates(coordinates.X,
					                              Resolution.Height - 1 - CanvasElement.MinimumSize.Height);
				}

				var newCanvasElementType = (ILcmElement)Activator.CreateInstance(_newCanvasElementType);

				// Id -1 marks the element as temporary; a registered id is assigned when MouseUp
				// commits it.
				_temporaryCanvasElement = new CanvasElement(-1,
				                                            Screen.PicId,
				                                            new Area(coordinates.X,
				                                                     coordinates.Y,
				                                                     coordinates.X
				                                                     + CanvasElement.MinimumSize.Width,
				                                                     coordinates.Y
				                                                     + CanvasElement.MinimumSize.Height),
				                                            Resolution,
				                                            newCanvasElementType);
				Screen.CreateTemporaryCanvasElement(_temporaryCanvasElement);
			}
			else
			{
				// Only elements of a type in ObjectsToShow can be hit.
				var clickedCanvasElement = Screen.GetCanvasElement(newMousePosition, ObjectsToShow);

				if(_draggingNode == RectangleHandles.NodePositions.None)
				{
					// A press on empty space starts a rubber band; without Shift the current
					// selection and reference are dropped first.
					if(clickedCanvasElement == null)
					{
						_canMove         = false;
						_drawSelectionBox = true;

						if(!_canMove && ModifierKeys != Keys.Shift)
						{
							Screen.DeselectAllCanvasElements();
							ReferenceCanvasElement = null;
						}

						UpdateSelectedLcmElementsList();

						// The first box is a 1x1 rectangle at the on-screen press point; MouseMove
						// replaces it on the first drag.
						_selectionBox = new Rectangle(e.Location.X, e.Location.Y, 1, 1);
						return;
					}

					// Pressing an already selected element arms a move; Alt makes it the
					// reference, Shift deselects it instead.
					if(clickedCanvasElement.IsSelected)
					{
						_canMove         = true;
						_drawSelectionBox = false;

						if(ModifierKeys == Keys.Alt)
						{
							ReferenceCanvasElement = clickedCanvasElement;
						}

						if(ModifierKeys == Keys.Shift)
						{
							clickedCanvasElement.IsSelected = !clickedCanvasElement.IsSelected;
						}
					}
					else
					{
						// Pressing an unselected element clears the others unless Shift is held or
						// a move is armed.
						if(!_canMove && ModifierKeys != Keys.Shift)
						{
							Screen.DeselectAllCanvasElements();
						}

						// _deltaX and _deltaY were set to this same point above, so both become 0
						// and the click branch is always taken here.
						_deltaX = newMousePosition.X - _deltaX;
						_deltaY = newMousePosition.Y - _deltaY;
						if(Math.Abs(_deltaX) < MouseClickDeltaTolerance && Math.Abs(_deltaY) < MouseClickDeltaTolerance)
						{
							// Outside a drag, a plain click selects the element and Shift+click
							// toggles it.
							if(!_isMoving)
							{
								if(ModifierKeys != Keys.Shift)
								{
									clickedCanvasElement.IsSelected = true;
								}

								if(ModifierKeys == Keys.Shift)
								{
									clickedCanvasElement.IsSelected = !clickedCanvasElement.IsSelected;
								}
							}

							_canMove         = true;
							_drawSelectionBox = false;
						}
					}

					//Reference
					var selectedCanvasElements = Screen.GetCanvasElements().Where(x => x.IsSelected);
					// The reference must stay among the selected elements: it is cleared when
					// deselected and defaulted to the first selected element otherwise.
					if(!selectedCanvasElements.Contains(ReferenceCanvasElement))
					{
						ReferenceCanvasElement = null;
					}

					if(selectedCanvasElements.Count() == 0)
					{
						ReferenceCanvasElement = null;
					}
					else if(ReferenceCanvasElement == null)
					{
						ReferenceCanvasElement = selectedCanvasElements.First();
					}

					UpdateSelectedLcmElementsList();
				}
				else
				{
					// A press on a resize handle arms resizing without changing the selection.
					_canMove         = true;
					_drawSelectionBox = false;
				}
			}
		}

		private void Canvas_MouseMove(object sender, MouseEventArgs e)
		{
			if(Screen == null)
			{
				return;
			}

			// Coordinates are shown twice, as "{x,y}" in the status strip and as "X: x, Y: y" in
			// the label below the canvas.
			var newMousePosition = GetZoomedPoint(e, Canvas.ZoomFactor);

			labelCoordinates.Text = string.Format(CultureInfo.InvariantCulture, "{{{0},{1}}}",
			                                      newMousePosition.X, newMousePosition.Y);
			CursorPosition.Text = string.Format("X: {0}, Y: {1}", newMousePosition.X, newMousePosition.Y);

			var cursor = Cursors.Default;
			if(_creatingNewCanvasElement)
			{
				cursor = Cursors.Cross;
			}

			// A resize cursor is shown when the pointer is over a handle of any selected element;
			// the first such element wins, else the cross of creation mode or the default cursor.
			foreach(var element in Screen.SelectedCanvasElements)
			{
				Cursor newCursor = RectangleHandles.CursorChangeRequested(
				                                                          element.GetArea(Canvas.ZoomFactor)
				                                                                 .ToRectangle(),
				                                                          newMousePosition,
				                                                          Canvas.ZoomFactor);
				if(newCursor != Cursors.Default)
				{
					cursor = newCursor;
					break;
				}
			}

			Canvas.SetCursor(cursor);

			// Everything below only runs while the left button is held.
			if(e.Button != MouseButtons.Left)
			{
				return;
			}

			// Increments since the previous move event, because _lmbDownPoint is updated at the
			// end of each move.
			var dX = newMousePosition.X - _lmbDownPoint.X;
			var dY = newMousePosition.Y - _lmbDownPoint.Y;

			_isMoving |= dX != 0 || dY != 0;

			if(_creatingNewCanvasElement)
			{
				// The end corner of the element being drawn follows the pointer, clamped to the
				// canvas.
				var coordinates = new Coordinates(newMousePosition.X, newMousePosition.Y);
				if(coordinates.X >= Resolution.Width)
				{
					coordinates.X = Resolution.Width - 1;
				}

				if(coordinates.Y >= Resolution.Height)
				{
					coordinates.Y = Resolution.Height - 1;
				}

				// The end can't come closer to the start than the minimum size: start X 100,
				// minimum width 10 and pointer at X 104 give end X 110, so dragging above or left
				// of the start doesn't flip the element.
				if(coordinates.X - _temporaryCanvasElement.Area.StartCoordinates.X < CanvasElement.MinimumSize.Width)
				{
					coordinates.X = _temporaryCanvasElement.Area.StartCoordinates.X
					                + CanvasElement.MinimumSize.Width;
				}

				if(coordinates.Y - _temporaryCanvasElement.Area.StartCoordinates.Y < CanvasElement.MinimumSize.Height)
				{
					coordinates.Y = _temporaryCanvasElement.Area.StartCoordinates.Y
					                + CanvasElement.MinimumSize.Height;
				}

				_temporaryCanvasElement.Area.EndCoordinates = coordinates;
			}
			else
			{
				// During a rubber band drag only the box is updated; without a rubber band or an
				// armed move, nothing else happens.
				if(!_canMove)
				{
					if(!_drawSelectionBox)
					{
						return;
					}

					// The box spans from the press point to the pointer in unzoomed pixels and is
					// then scaled with Canvas.ZoomFactor for drawing and MouseUp; e.g. origin
					// (10,10), pointer (30,20) at zoom 2 gives (20,20,40,20).
					var rawSelectionBox = new Rectangle(Math.Min(_deltaX, newMousePosition.X),
					                                    Math.Min(_deltaY, newMousePosition.Y),
					                                    System.Math.Abs(newMousePosition.X - _deltaX),
					                                    System.Math.Abs(newMousePosition.Y - _deltaY));
					var resizedSelectionBox = ResolutionResizer.MultiplyTwoPairs(rawSelectionBox.X,
					                                                             rawSelectionBox.Y,
					                                                             rawSelectionBox.Width,
					                                                             rawSelectionBox.Height,
					                                                             Canvas.ZoomFactor);
					_selectionBox = new Rectangle(resizedSelectionBox[0],
					                              resizedSelectionBox[1],
					                              resizedSelectionBox[2],
					                              resizedSelectionBox[3]);
				}

				if(_draggingNode == RectangleHandles.NodePositions.None)
				{
					if(_canMove)
					{
						// The first pass only shrinks dX and dY so that no selected element leaves
						// 0..Resolution-1; the group then moves by the same clamped delta,
						// stopping as soon as any member reaches an edge.
						foreach(var element in Screen.SelectedCanvasElements)
						{
							if(_lmbIsDown)
							{
								var translatedArea = Area.CopyByValue(element.Area.TranslateArea(dX, dY));
								// E.g. an element starting at X 2 with dX -5 would start at -3, so
								// dX becomes -5 + 3 = -2 and the element stops at X 0.
								if(translatedArea.StartCoordinates.X < 0)
								{
									dX -= translatedArea.StartCoordinates.X;
								}

								if(translatedArea.StartCoordinates.Y < 0)
								{
									dY -= translatedArea.StartCoordinates.Y;
								}

								if(translatedArea.EndCoordinates.X > Resolution.Width - 1)
								{
									dX -= translatedArea.EndCoordinates.X - (Resolution.Width - 1);
								}

								if(translatedArea.EndCoordinates.Y > Resolution.Height - 1)
								{
									dY -= translatedArea.EndCoordinates.Y - (Resolution.Height - 1);
								}
							}
						}

						// Returning here also skips the update of _lmbDownPoint at the end of the
						// method.
						if(IsObjectsMouseMovementLocked)
						{
							return;
						}
						// Only the working areas move; MouseUp turns the difference from the
						// LcmElement areas into a command.
						foreach(var element in Screen.SelectedCanvasElements)
						{
							element.Area = Area.CopyByValue(element.Area.TranslateArea(dX, dY));
						}
					}
				}
				else
				{
					// Each handle bit lets one edge follow the pointer. Top and left deltas are
					// negated because they are subtracted from the start: a top handle dragged
					// down by 4 gives ut -4, so start Y grows by 4.
					var ut = ((byte)_draggingNode & (byte)RectangleHandles.NodePositions.Top) > 0 ? -dY : 0;
					var lt = ((byte)_draggingNode & (byte)RectangleHandles.NodePositions.Left) > 0 ? -dX : 0;
					var dt = ((byte)_draggingNode & (byte)RectangleHandles.NodePositions.Bottom) > 0 ? dY : 0;
					var rt = ((byte)_draggingNode & (byte)RectangleHandles.NodePositions.Right) > 0 ? dX : 0;

					foreach(var element in Screen.SelectedCanvasElements)
					{
						if(_lmbIsDown)
						{
							// Each selected element is tried on a copy; any that would cross the
							// canvas edge or get smaller than the minimum size shrinks the shared
							// deltas, which then apply to all selected elements alike.
							var tmp = Area.CopyByValue(element.Area);
							tmp.StartCoordinates.Y -= ut;
							tmp.EndCoordinates.Y += dt;
							tmp.StartCoordinates.X -= lt;
							tmp.EndCoordinates.X += rt;

							if(tmp.StartCoordinates.Y < 0)
							{
								ut += tmp.StartCoordinates.Y;
							}

							if(tmp.EndCoordinates.Y > Resolution.Height - 1)
							{
								dt -= tmp.EndCoordinates.Y - (Resolution.Height - 1);
							}

							if(tmp.StartCoordinates.X < 0)
							{
								lt += tmp.StartCoordinates.X;
							}

							if(tmp.EndCoordinates.X > Resolution.Width - 1)
							{
								rt -= tmp.EndCoordinates.X - (Resolution.Width - 1);
							}

							// E.g. X 0..20, minimum width 10, right edge dragged by -15: rt -15
							// gives end X 5, so rt grows by -5 + 0 + 9 to -11 and the end stops at
							// X 9, an inclusive width of 10.
							if(tmp.EndCoordinates.X - tmp.StartCoordinates.X < CanvasElement.MinimumSize.Width)
							{
								if(lt != 0)
								{
									lt +=
										tmp.StartCoordinates.X - (tmp.EndCoordinates.X
										                          - (CanvasElement.MinimumSize.Width
										                             - 1));
								}

								if(rt != 0)
								{
									rt += -tmp.EndCoordinates.X + tmp.StartCoordinates.X
									                            + (CanvasElement.MinimumSize.Width - 1);
								}
							}

							if(tmp.EndCoordinates.Y - tmp.StartCoordinates.Y < CanvasElement.MinimumSize.Height)
							{
								if(ut != 0)
								{
									ut +=
										tmp.StartCoordinates.Y - (tmp.EndCoordinates.Y
										                          - (CanvasElement.MinimumSize.Height
										                             - 1));
								}

								if(dt != 0)
								{
									dt += -tmp.EndCoordinates.Y + tmp.StartCoordinates.Y
									                            + (CanvasElement.MinimumSize.Height - 1);
								}
							}
						}
					}

					// The shared, clamped deltas are applied to each selected working area in
					// place.
					foreach(var element in Screen.SelectedCanvasElements)
					{
						element.Area.StartCoordinates.Y -= ut;
						element.Area.EndCoordinates.Y   += dt;
						element.Area.StartCoordinates.X -= lt;
						element.Area.EndCoordinates.X   += rt;
					}
				}
			}

			// The stored point is the real pointer even when the deltas were clamped, so movement
			// lost at an edge is not carried into later moves.
			_lmbDownPoint.X = newMousePosition.X;
			_lmbDownPoint.Y = newMousePosition.Y;
		}

		private void Canvas_MouseUp(object sender, MouseEventArgs e)
		{
			if(Screen == null)
			{
				return;
			}

			// Cleared before the button check, so releasing any button stops the clamping loops in
			// MouseMove.
			_lmbIsDown = false;

			if(e.Button != MouseButtons.Left)
			{
				return;
			}

			if(_creatingNewCanvasElement)
			{
				// The committed element gets a registered unique id and a copy of the drawn area
				// and reuses the temporary element's LcmElement instance.
				var temporaryCanvasElementNow = new CanvasElement(_project.UniqueIdMngr.GetAndRegisterId(),
				                                                  Screen.PicId,
				                                                  Area.CopyByValue(_temporaryCanvasElement
					                                                                   .Area),
				                                                  Resolution,
				                                                  _temporaryCanvasElement.LcmElement);
				TaskCreate(new[] {new Tuple<CanvasElement, Screen>(temporaryCanvasElementNow, Screen)});
				_temporaryCanvasElement = null;
				Screen.ClearTemporaryCanvasElement();

				// With Shift held, creation mode stays on for the next element; otherwise the
				// cursor tool is selected again.
				if(ModifierKeys != Keys.Shift)
				{
					SelectCursorObject();
				}

				_isMoving = false;
			}
			else
			{
				// Releasing without an armed move clears the selection unless Shift is held.
				if(!_canMove && ModifierKeys != Keys.Shift)
				{
					Screen.DeselectAllCanvasElements();
				}

				var newMousePosition = GetZoomedPoint(e, Canvas.ZoomFactor);

				// When MouseDown started a rubber band, _deltaX and _deltaY still hold the press
				// point, so these become the total displacement of the drag.
				_deltaX = newMousePosition.X - _deltaX;
				_deltaY = newMousePosition.Y - _deltaY;
				var isDelta = Math.Abs(_deltaX) >= MouseClickDeltaTolerance
				              || Math.Abs(_deltaY) >= MouseClickDeltaTolerance;
				if(isDelta)
				{
					if(_drawSelectionBox)
					{
						// A rubber band of at least the click tolerance selects every shown
						// element whose zoomed area intersects the box, adding to any selection
						// kept with Shift.
						foreach(var canvasElement in Screen.GetCanvasElementsOfTypes(ObjectsToShow)
						                                   .Where(x =>
						                                          {
							                                          var areaList =
								                                          new List<Area>
								                                          {
									                                          x.GetArea(Canvas.ZoomFactor),
									                                          new Area(_selectionBox.X,
										                                          _selectionBox.Y,
										                                          _selectionBox.X
										                                          + _selectionBox.Width,
										                                          _selectionBox.Y
										                                          + _selectionBox.Height)
								                                          };

							                                          return Area.CheckIntersections(areaList).Any();
						                                          }))
						{
							canvasElement.IsSelected = true;
						}
					}
				}

				if(_draggingNode == RectangleHandles.NodePositions.None)
				{
					// The difference between working and committed start gives each element's
					// move. The first element with a nonzero delta triggers one TaskMove for the
					// whole selection, whose resync makes the remaining elements' deltas zero,
					// since all moved by the same clamped delta.
					foreach(var canvasElement in Screen.GetCanvasElements().Where(x => x.IsSelected))
					{
						_deltaX = -canvasElement.LcmElement.Area.StartCoordinates.X
						          + canvasElement.Area.StartCoordinates.X;
						_deltaY = -canvasElement.LcmElement.Area.StartCoordinates.Y
						          + canvasElement.Area.StartCoordinates.Y;

						if(_deltaX != 0 || _deltaY != 0)
						{
							TaskMove(_deltaX, _deltaY);
						}
					}
				}
				else
				{
					foreach(var canvasElement in Screen.GetCanvasElements().Where(x => x.IsSelected))
					{
						// leftDelta and rightDelta hold the change of start and end Y, topDelta
						// and bottomDelta that of start and end X, so the call below passes top =
						// -start Y change, bottom = end Y change, left = -start X change, right =
						// end X change.
						var leftDelta   = -canvasElement.LcmElement.Area.StartCoordinates.Y
						                  + canvasElement.Area.StartCoordinates.Y;
						var rightDelta  = -canvasElement.LcmElement.Area.EndCoordinates.Y
						                  + canvasElement.Area.EndCoordinates.Y;
						var topDelta    = -canvasElement.LcmElement.Area.StartCoordinates.X
						                  + canvasElement.Area.StartCoordinates.X;
						var bottomDelta = -canvasElement.LcmElement.Area.EndCoordinates.X
						                  + canvasElement.Area.EndCoordinates.X;
						if(_deltaX != 0 || _deltaY != 0)
						{
							// E.g. a top handle dragged down by 4 gives leftDelta 4 and passes -4
							// as top expansion. TaskStretch stretches every selected element by
							// these edges.
							TaskStretch(-leftDelta, rightDelta, -topDelta, bottomDelta);
						}
					}
				}

				// Gesture state is reset here so that the next press starts clean.
				_isMoving = false;
				_canMove  = false;

				_drawSelectionBox = false;

				// The reference is kept among the selected elements, or defaulted to the first of
				// them, as in MouseDown.
				var selectedCanvasElements = Screen.GetCanvasElements().Where(x => x.IsSelected);
				if(!selectedCanvasElements.Contains(ReferenceCanvasElement))
				{
					ReferenceCanvasElement = null;
				}

				if(selectedCanvasElements.Count() == 0)
				{
					ReferenceCanvasElement = null;
				}
				else if(ReferenceCanvasElement == null)
				{
					ReferenceCanvasElement = selectedCanvasElements.First();
				}

				Screen.SetReferenceCanvasElement(ReferenceCanvasElement);

				// Resyncs the working areas, which also discards any drag geometry no command
				// committed.
				UpdateSelectedLcmElementsList();
			}
		}

		private void HandleContextButtonStripItemCommandRequested(object sender, string command)
		{
			// Names come from the toolbar and context menu senders; an unknown name does nothing.
			switch(command)
			{
				case "cut":
					TaskCut();
					break;
				case "copy":
					TaskCopy();
					break;
				case "paste":
					TaskPaste();
					break;
				case "SelectAll":
					// Select All selects only elements of the shown types.
					Screen.SelectAllCanvasElements(ObjectsToShow);
					UpdateSelectedLcmElementsList();
					break;
				case "SelectAllSameType":
				{
					// Collects the runtime types of the selected LcmElements, then selects every
					// element of the Screen with one of those types, without filtering by
					// ObjectsToShow.
					var types = new List<Type>();
					foreach(var canvasElement in Screen.SelectedCanvasElements)
					{
						types.Add(canvasElement.LcmElement.GetType());
					}

					Screen.SelectSomeCanvasElements(Screen.CanvasElements.Where(x => types.Contains(x.LcmElement.GetType())).ToList());
					UpdateSelectedLcmElementsList();
					break;
				}
				case "undo":
					TaskUndo();
					break;
				case "redo":
					TaskRedo();
					break;
				case "repeat":
					TaskRepeat();
					break;
				case "bringfoward":
					TaskBringForward();
					break;
				case "bringtofront":
					TaskBringToFront();
					break;
				case "sendback":
					TaskSendBack();
					break;
				case "sendtoback":
					TaskSendToBack();
					break;
				case "alignleft":
					TaskAlign(AlignmentOptions.Left);
					break;
				case "alignright":
					TaskAlign(AlignmentOptions.Right);
					break;
				case "aligntop":
					TaskAlign(AlignmentOptions.Top);
					break;
				case "alignbottom":
					TaskAlign(AlignmentOptions.Bottom);
					break;
				case "alignhorizontal":
					TaskAlign(AlignmentOptions.HorizontalCenter);
					break;
				case "alignvertical":
					TaskAlign(AlignmentOptions.VerticalCenter);
					break;
				case "distributehorizontal":
					TaskDistribute(DistributionOptions.DistributeHorizontal);
					break;
				case "distributevertical":
					TaskDistribute(DistributionOptions.DistributeVertical);
					break;
				case "samewidth":
					TaskMakeSameSize(MakeSameSizeOptions.Width);
					break;
				case "sameheight":
					TaskMakeSameSize(MakeSameSizeOptions.Height);
					break;
				case "samesize":
					TaskMakeSameSize(MakeSameSizeOptions.Both);
					break;
				case "remove":
					TaskRemove();
					break;
			}
		}

		private void toolStripComboBoxResolution_SelectedIndexChanged(object sender,
		                                                              EventArgs e)
		{
			// Index -1, when no item is selected, is ignored.
			if(toolStripComboBoxResolution.SelectedIndex < 0)
			{
				return;
			}

			var newResolution = ResolutionItemToSize(toolStripComboBoxResolution.Items[toolStripComboBoxResolution.SelectedIndex]);
			// Raised while Resolution still holds the old size, so the arguments carry both sizes.
			ResolutionChanged?.Invoke(this, new ResolutionChangedEventArgs(Resolution, newResolution));
			if(Screen != null)
			{
				// The resolution change is only pushed as a command when a Screen is set.
				_commandStackManager.ExecuteCommand(new ChangeResolutionCommand(this, newResolution, Screen.PicId));
			}

			Resolution = newResolution;
			// The area editor and converter keep the canvas size statically, so they follow the
			// new resolution too.
			AreaQuickUiEditor.CanvasSize = newResolution;
			AreaConverter.CanvasSize     = newResolution;
			// The canvas control is sized to resolution times zoom, truncated: 800x480 at zoom 1.5
			// gives 1200x720.
			var sizeWithZoom = new Size((int)(newResolution.Width * Canvas.ZoomFactor.X), (int)(newResolution.Height * Canvas.ZoomFactor.Y));
			Canvas.Size = sizeWithZoom;
		}

		// There's no way to distinct if drop down changed has been performed by user manually OR
		// defined by the program. This is probably the simplest way to acomplish it.
		// It's just plain copy paste without commiting the command.
		private void toolStripComboBoxResolution_SelectedIndexChangedWithoutCommand(object sender,
		                                                                            EventArgs e)
		{
			if(toolStripComboBoxResolution.SelectedIndex < 0)
			{
				return;
			}

			// Unlike the handler above, this runs no command and leaves AreaQuickUiEditor and
			// AreaConverter at their sizes.
			var newResolution = ResolutionItemToSize(toolStripComboBoxResolution.Items[toolStripComboBoxResolution.SelectedIndex]);
			ResolutionChanged?.Invoke(this, new ResolutionChangedEventArgs(Resolution, newResolution));
			Resolution = newResolution;
			var sizeWithZoom = new Size((int)(newResolution.Width * Canvas.ZoomFactor.X), (int)(newResolution.Height * Canvas.ZoomFactor.Y));
			Canvas.Size = sizeWithZoom;
		}

		private Size ResolutionItemToSize(object item)
		{
			// Items are "WxH" text: "800x480" gives Size(800, 480); non-numeric parts make Convert
			// throw.
			var widthAndHeight = item.ToString()
			                         .Split('x')
			                         .Select(x => Convert.ToInt32(x, CultureInfo.InvariantCulture))
			                         .ToArray();
			return new Size(widthAndHeight[0], widthAndHeight[1]);
		}
		
		private string ResolutionSizeToString(Size resolution)
		{
			return resolution.Width.ToString() + "x" + resolution.Height;
		}

		private object ResolutionStringToItem(string resolutionString)
		{
			// FindString is a case-insensitive prefix search, returning the first item whose text
			// starts with the string; no match gives null.
			var index = toolStripComboBoxResolution.FindString(resolutionString);
				return index > -1 ? toolStripComboBoxResolution.Items[index] : null;
		}

		private void toolStripComboBoxZoom_SelectedIndexChanged(object sender,
		                                                        EventArgs e)
		{
			// The percent sign of the current culture is trimmed and the number parsed
			// invariantly: "150%" gives 1.5.
			var zoom = decimal.Parse(toolStripComboBoxZoom.Items[toolStripComboBoxZoom.SelectedIndex]
				                         .ToString()
				                         .TrimEnd(CultureInfo.CurrentCulture.NumberFormat.PercentSymbol.ToCharArray()),
			                         CultureInfo.InvariantCulture) / 100M;
			Canvas.ZoomFactor = new ZoomFactor(zoom);
			// Reuses the resolution handler to resize the canvas for the new zoom; when a Screen
			// is set, that also executes a ChangeResolutionCommand for the unchanged resolution
			// and raises ResolutionChanged with equal sizes.
			toolStripComboBoxResolution_SelectedIndexChanged(this, EventArgs.Empty);
		}

		private void cmdLine_PreviewKeyDown(object sender,
		                                    PreviewKeyDownEventArgs e)
		{
			if(e.KeyCode != Keys.Return)
			{
				return;
			}

			// Return hands the space-separated words of the command line to the script
			// interpreter.
			var cmdLineParameters = cmdLine.Text.Split(' ');
			ScriptInterpreter.Interpret(this, cmdLineParameters);
		}

		private void Canvas_PreviewKeyDown(object sender,
		                                   PreviewKeyDownEventArgs e)
		{
			// Registered on both the form and the canvas; each shortcut maps to one Task method or
			// selection change.
			var shortcut = KeyboardShortcutParser.GetShortcut(e);
			switch(shortcut)
			{
				case KeyboardShortcutParser.Shortcuts.Delete:
					TaskRemove();
					break;

				case KeyboardShortcutParser.Shortcuts.Escape:
					// Escape first leaves creation mode; only outside creation mode does it clear
					// the selection and reference.
					if(_creatingNewCanvasElement)
					{
						SelectCursorObject();
					}
					else
					{
						Screen.DeselectAllCanvasElements();
						ReferenceCanvasElement = null;
						UpdateSelectedLcmElementsList();
					}

					break;

				case KeyboardShortcutParser.Shortcuts.Up:
					TaskMove(0, -KeyboardSmallMovementValue);
					break;

				case KeyboardShortcutParser.Shortcuts.Down:
					TaskMove(0, KeyboardSmallMovementValue);
					break;

				case KeyboardShortcutParser.Shortcuts.Left:
					TaskMove(-KeyboardSmallMovementValue, 0);
					break;

				case KeyboardShortcutParser.Shortcuts.Right:
					TaskMove(KeyboardSmallMovementValue, 0);
					break;

				case KeyboardShortcutParser.Shortcuts.ControlUp:
					TaskMove(0, -KeyboardBigMovementValue);
					break;

				case KeyboardShortcutParser.Shortcuts.ControlDown:
					TaskMove(0, KeyboardBigMovementValue);
					break;

				case KeyboardShortcutParser.Shortcuts.ControlLeft:
					TaskMove(-KeyboardBigMovementValue, 0);
					break;

				case KeyboardShortcutParser.Shortcuts.ControlRight:
					TaskMove(KeyboardBigMovementValue, 0);
					break;

				case KeyboardShortcutParser.Shortcuts.ShiftUp:
					// Shift+Up and Shift+Down change only the bottom expansion, Shift+Left and
					// Shift+Right only the right one, so these keys resize from the bottom-right
					// corner.
					TaskStretch(0, -KeyboardSmallMovementValue, 0, 0);
					break;

				case KeyboardShortcutParser.Shortcuts.ShiftDown:
					TaskStretch(0, KeyboardSmallMovementValue, 0, 0);
					break;

				case KeyboardShortcutParser.Shortcuts.ShiftLeft:
					TaskStretch(0, 0, 0, -KeyboardSmallMovementValue);
					break;

				case KeyboardShortcutParser.Shortcuts.ShiftRight:
					TaskStretch(0, 0, 0, KeyboardSmallMovementValue);
					break;

				case KeyboardShortcutParser.Shortcuts.ShiftControlUp:
					TaskStretch(0, -KeyboardBigMovementValue, 0, 0);
					break;

				case KeyboardShortcutParser.Shortcuts.ShiftControlDown:
					TaskStretch(0, KeyboardBigMovementValue, 0, 0);
					break;

				case KeyboardShortcutParser.Shortcuts.ShiftControlLeft:
					TaskStretch(0, 0, 0, -KeyboardBigMovementValue);
					break;

				case KeyboardShortcutParser.Shortcuts.ShiftControlRight:
					TaskStretch(0, 0, 0, KeyboardBigMovementValue);
					break;

				// Tab variants step through the Screen's elements, the Control forms through those
				// intersecting the selection, and resync after each step.
				case KeyboardShortcutParser.Shortcuts.Tab:
					Screen.SelectNextCanvasElement();
					UpdateSelectedLcmElementsList();
					break;

				case KeyboardShortcutParser.Shortcuts.ShiftTab:
					Screen.SelectPreviousCanvasElement();
					UpdateSelectedLcmElementsList();
					break;

				case KeyboardShortcutParser.Shortcuts.ControlTab:
					Screen.SelectNextIntersectingCanvasElement();
					UpdateSelectedLcmElementsList();
					break;

				case KeyboardShortcutParser.Shortcuts.ControlShiftTab:
					Screen.SelectPreviousIntersectingCanvasElement();
					UpdateSelectedLcmElementsList();
					break;
			}
		}

		#region Constructor,Dispose

		private void OnLoad(object sender, EventArgs eventArgs)
		{
			// On load the computed default positions are always used, not the saved ones.
			var positionTuples = GetToolStripDefaultPositions();
			InsertToolStrips(positionTuples);
			// Marks in the settings that a project has been opened.
			Settings.Default.ProjectHasBeenOpened = true;
		}

		#endregion

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The show flags are written to the settings object before the base closing handler
			// runs.
			Settings.Default.ShowCanvasObjectsTypes = ShowObjectTypes;
			Settings.Default.ShowCanvasObjectsNames = ShowObjectNames;
			Settings.Default.ShowCanvasObjectsOrder = ShowObjectOrder;
			Settings.Default.ShowCanvasObjectsPreview = ShowObjectPreview;
			base.OnFormClosing(e);
		}

		public CanvasWindow(Project project)
		{
			// Designer controls must exist before anything below touches them.
			InitializeComponent();

			if(!_showCommandLine)
			{
				tableLayoutCommandLine.Visible = false;
			}

			FormBorderStyle = FormBorderStyle.Sizable;
			DoubleBuffered  = true;
			_project         = project;
			_systemConfiguration = _project.SystemConfiguration;
			_commandStackManager = _project.CommandStackManager;
			// The project is subscribed before the resolution combo box is filled below, so it
			// receives the initial ResolutionChanged event.
			ResolutionChanged += _project.OnResolutionChanged;

			// The timer is created before the toolbars, and Render needs it to exist once painting
			// starts.
			_renderTimer = new Timer {Interval = 40};

			// _project, _systemConfiguration and _commandStackManager must already be set, since
			// the builders subscribe to the command stack and read the system configuration.
			_toolStripCanvasCanvasLayout = InitializeToolStripCanvasGeneral();
			_toolStripCanvasCanvasButtonsMisc = InitializeToolStripCanvasCanvasButtonsMisc();
			// The cursor strip stays hidden; its button is only clicked from code through
			// SelectCursorObject.
			_toolStripCanvasCanvasButtonsMisc.Visible = false;
			
			_toolStripCanvasCanvasButtonsControls     = InitializeToolStripCanvasCanvasButtonsControls();
			_toolStripCanvasCanvasButtonsDisplayVariables = InitializeToolStripCanvasCanvasButtonsDisplayVariables();

			// Doesn't have text yet
			_cursorObject = _toolStripCanvasCanvasButtonsMisc.Items[0];

			// Removes the designer-placed general strip; OnLoad joins all five strips back at
			// computed positions.
			toolStripContainer1.TopToolStripPanel.Controls.Clear();

			Load += OnLoad;

			InitializeContextMenu(contextMenuStripCanvas);

			// Resolution is still at its default here; the resolution combo box below sets the
			// real canvas size.
			Canvas.Size = Resolution;

			Canvas.Paint += Render;
			Canvas.MouseWheel += OnMouseWheel;
			// The tick stops the timer before invalidating, so only one invalidate is pending per
			// paint.
			_renderTimer.Tick += (sender, args) =>
			{
				_renderTimer.Stop();
				InvalidateCanvas(this, EventArgs.Empty);
			};
			_renderTimer.Start();

			PreviewKeyDown += Canvas_PreviewKeyDown;
			// Zoom is selected before the resolution combo box is filled: its handler then calls
			// the resolution handler, which returns early on index -1, and the resolution
			// selection below sizes the canvas with the chosen zoom.
			toolStripComboBoxZoom.Items.AddRange(Settings.Default.ZoomFactors.Cast<object>().ToArray());
			toolStripComboBoxZoom.SelectedIndex = toolStripComboBoxZoom.FindStringExact("100%");

			// Selecting the project's resolution here runs the command-pushing handler, but Screen
			// is not set yet, so no command is executed.
			toolStripComboBoxResolution.Items.AddRange(Settings.Default.Resolutions.Cast<object>().ToArray());
			toolStripComboBoxResolution.SelectedIndex =
				toolStripComboBoxResolution.FindStringExact(_project.Resolution.GetResolutionString());

			// The static editors receive the project's size and the configured minimum element
			// size.
			AreaQuickUiEditor.CanvasSize         = _project.Resolution;
			AreaQuickUiEditor.MinimumOBjectSize  = Settings.Default.MinimumCanvasElementSize;
			AreaConverter.CanvasSize             = _project.Resolution;
			AreaConverter.MinimumOBjectSize      = Settings.Default.MinimumCanvasElementSize;
		}

		private void OnMouseWheel(object sender,
		                          MouseEventArgs mouseEventArgs)
		{
			if(ModifierKeys != Keys.Control)
			{
				return;
			}

			// Only Control alone enables wheel zoom; a wheel-up notch (positive delta) selects the
			// previous zoom item and wheel-down the next, in list order.
			var zoomFactor = -Math.Sign(mouseEventArgs.Delta);
			var numberOfZoomFactors = toolStripComboBoxZoom.Items.Count;
			//Argument must be in [0,items.Count-1]
			if(toolStripComboBoxZoom.SelectedIndex + zoomFactor > numberOfZoomFactors - 1
			   || toolStripComboBoxZoom.SelectedIndex + zoomFactor < 0)
			{
				return;
			}

			// The new index stays within 0..Count-1 because of the check above; changing it runs
			// the zoom handler.
			toolStripComboBoxZoom.SelectedIndex += zoomFactor;
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer components container when disposing explicitly.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private IContainer                                components;
		private ToolTip                                   toolTip;
		private ContextMenuStrip                          contextMenuStripCanvas;
		private CultureManager                            cultureManager;
		private StatusStrip                               statusStrip1;
		private ToolStripStatusLabel                      labelCoordinatesCaption;
		private ToolStripStatusLabel                      labelCoordinates;
		private ToolStripStatusLabel                      labelSeparator1;
		private ToolStripStatusLabel                      labelSelectedObjectCaption;
		private ToolStripStatusLabel                      labelSelectedObjects;
		private TableLayoutDoubleBuffered                 tableLayoutPanel1;
		private Dorrador.Lib.ControlLibrary1.CustomPanel  scrollingContainer;
		private Canvas                                    Canvas;
		private TableLayoutDoubleBuffered                 tableLayoutCommandLine;
		private Label                                     labelCommandLineCaption;
		private TextBox                                   cmdLine;
		private ToolStripContainer                        toolStripContainer1;
		/// <summary>
		/// Holds the resolution and zoom combo boxes; it is one of the five strips placed by
		/// InsertToolStrips and matched by GetToolStripPositions.
		/// </summary>
		private ToolStrip                                 toolStripCanvasGeneral;
		private ToolStripLabel                            labelResolutionCaption;
		private ToolStripComboBox                         toolStripComboBoxResolution;
		private ToolStripLabel                            labelZoomCaption;
		private ToolStripComboBox                         toolStripComboBoxZoom;
		private Label                                     CursorPosition;

		/// <summary>
		/// Designer layout; it also wires the canvas mouse and key handlers and the resolution and
		/// zoom change handlers, so filling and selecting those combo boxes later in the
		/// constructor already runs them.
		/// </summary>
		private void InitializeComponent()
		{
			components                   = new Container();
			var resources                = new ComponentResourceManager(typeof(CanvasWindow));
			toolStripContainer1          = new ToolStripContainer();
			statusStrip1                 = new StatusStrip();
			labelCoordinatesCaption      = new ToolStripStatusLabel();
			labelCoordinates             = new ToolStripStatusLabel();
			labelSeparator1              = new ToolStripStatusLabel();
			labelSelectedObjectCaption   = new ToolStripStatusLabel();
			labelSelectedObjects         = new ToolStripStatusLabel();
			tableLayoutPanel1            = new TableLayoutDoubleBuffered(components);
			scrollingContainer           = new Lib.ControlLibrary1.CustomPanel();
			CursorPosition               = new Label();
			Canvas                       = new Canvas();
			contextMenuStripCanvas       = new ContextMenuStrip(components);
			tableLayoutCommandLine       = new TableLayoutDoubleBuffered(components);
			labelCommandLineCaption      = new Label();
			cmdLine                      = new TextBox();
			toolStripCanvasGeneral       = new ToolStrip();
			labelResolutionCaption       = new ToolStripLabel();
			toolStripComboBoxResolution  = new ToolStripComboBox();
			labelZoomCaption             = new ToolStripLabel();
			toolStripComboBoxZoom        = new ToolStripComboBox();
			toolTip                      = new ToolTip(components);
			cultureManager               = new CultureManager(components);
			toolStripContainer1.BottomToolStripPanel.SuspendLayout();
			toolStripContainer1.ContentPanel.SuspendLayout();
			toolStripContainer1.TopToolStripPanel.SuspendLayout();
			toolStripContainer1.SuspendLayout();
			statusStrip1.SuspendLayout();
			tableLayoutPanel1.SuspendLayout();
			scrollingContainer.SuspendLayout();
			((ISupportInitialize)Canvas).BeginInit();
			tableLayoutCommandLine.SuspendLayout();
			toolStripCanvasGeneral.SuspendLayout();
			SuspendLayout();
			//
			// toolStripContainer1.BottomToolStripPanel
			//
			toolStripContainer1.BottomToolStripPanel.Controls.Add(statusStrip1);
			toolStripContainer1.BottomToolStripPanelVisible = false;
			//
			// toolStripContainer1.ContentPanel
			//
			resources.ApplyResources(toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
			toolStripContainer1.ContentPanel.Controls.Add(tableLayoutPanel1);
			resources.ApplyResources(toolStripContainer1, "toolStripContainer1");
			toolStripContainer1.LeftToolStripPanelVisible  = false;
			toolStripContainer1.Name                       = "toolStripContainer1";
			toolStripContainer1.RightToolStripPanelVisible = false;
			//
			// toolStripContainer1.TopToolStripPanel
			//
			toolStripContainer1.TopToolStripPanel.Controls.Add(toolStripCanvasGeneral);
			//
			// statusStrip1
			//
			resources.ApplyResources(statusStrip1, "statusStrip1");
			statusStrip1.Items.AddRange(new ToolStripItem[]
			{
				labelCoordinatesCaption,
				labelCoordinates,
				labelSeparator1,
				labelSelectedObjectCaption,
				labelSelectedObjects
			});
			statusStrip1.Name = "statusStrip1";
			//
			// labelCoordinatesCaption
			//
			labelCoordinatesCaption.Name = "labelCoordinatesCaption";
			resources.ApplyResources(labelCoordinatesCaption, "labelCoordinatesCaption");
			//
			// labelCoordinates
			//
			labelCoordinates.Name = "labelCoordinates";
			resources.ApplyResources(labelCoordinates, "labelCoordinates");
			//
			// labelSeparator1
			//
			labelSeparator1.Name = "labelSeparator1";
			resources.ApplyResources(labelSeparator1, "labelSeparator1");
			//
			// labelSelectedObjectCaption
			//
			labelSelectedObjectCaption.Name = "labelSelectedObjectCaption";
			resources.ApplyResources(labelSelectedObjectCaption, "labelSelectedObjectCaption");
			//
			// labelSelectedObjects
			//
			labelSelectedObjects.Name = "labelSelectedObjects";
			resources.ApplyResources(labelSelectedObjects, "labelSelectedObjects");
			//
			// tableLayoutPanel1
			//
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));
			tableLayoutPanel1.Controls.Add(scrollingContainer, 0, 0);
			tableLayoutPanel1.Controls.Add(tableLayoutCommandLine, 0, 2);
			tableLayoutPanel1.Controls.Add(CursorPosition, 0, 3);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			//
			// scrollingContainer
			//
			resources.ApplyResources(scrollingContainer, "scrollingContainer");
			scrollingContainer.BorderStyle = BorderStyle.FixedSingle;
			tableLayoutPanel1.SetColumnSpan(scrollingContainer, 2);
			scrollingContainer.Controls.Add(Canvas);
			scrollingContainer.Name = "scrollingContainer";
			tableLayoutPanel1.SetRowSpan(scrollingContainer, 2);
			//
			// CursorPosition
			//
			resources.ApplyResources(CursorPosition, "CursorPosition");
			CursorPosition.Name = "CursorPosition";
			//
			// Canvas
			//
			Canvas.ColorizingAlpha = 0;
			Canvas.ColorizingColor = Color.Empty;
			Canvas.ContextMenuStrip = contextMenuStripCanvas;
			resources.ApplyResources(Canvas, "Canvas");
			Canvas.Name     = "Canvas";
			Canvas.TabStop  = false;
			Canvas.MouseDown    += Canvas_MouseDown;
			Canvas.MouseMove    += Canvas_MouseMove;
			Canvas.MouseUp      += Canvas_MouseUp;
			Canvas.PreviewKeyDown += Canvas_PreviewKeyDown;
			//
			// contextMenuStrip
			//
			contextMenuStripCanvas.Name = "contextMenuStrip";
			resources.ApplyResources(contextMenuStripCanvas, "contextMenuStripCanvas");
			//
			// tableLayoutCommandLine
			//
			resources.ApplyResources(tableLayoutCommandLine, "tableLayoutCommandLine");
			tableLayoutPanel1.SetColumnSpan(tableLayoutCommandLine, 2);
			tableLayoutCommandLine.Controls.Add(labelCommandLineCaption, 0, 0);
			tableLayoutCommandLine.Controls.Add(cmdLine, 1, 0);
			tableLayoutCommandLine.Name = "tableLayoutCommandLine";
			//
			// labelCommandLine
			//
			resources.ApplyResources(labelCommandLineCaption, "labelCommandLineCaption");
			labelCommandLineCaption.Name = "labelCommandLineCaption";
			//
			// cmdLine
			//
			resources.ApplyResources(cmdLine, "cmdLine");
			cmdLine.Name = "cmdLine";
			cmdLine.PreviewKeyDown += cmdLine_PreviewKeyDown;
			//
			// toolStripCanvasGeneral
			//
			resources.ApplyResources(toolStripCanvasGeneral, "toolStripCanvasGeneral");
			toolStripCanvasGeneral.Items.AddRange(new ToolStripItem[]
			{
				labelResolutionCaption,
				toolStripComboBoxResolution,
				labelZoomCaption,
				toolStripComboBoxZoom
			});
			toolStripCanvasGeneral.Name = "toolStripCanvasGeneral";
			//
			// labelResolutionCaption
			//
			labelResolutionCaption.Image = Images.ResolutionSmall;
			labelResolutionCaption.Name = "labelResolutionCaption";
			resources.ApplyResources(labelResolutionCaption, "labelResolutionCaption");
			//
			// toolStripComboBoxResolution
			//
			toolStripComboBoxResolution.DropDownStyle = ComboBoxStyle.DropDownList;
			toolStripComboBoxResolution.Name          = "toolStripComboBoxResolution";
			resources.ApplyResources(toolStripComboBoxResolution, "toolStripComboBoxResolution");
			toolStripComboBoxResolution.SelectedIndexChanged += toolStripComboBoxResolution_SelectedIndexChanged;
			//
			// labelZoomCaption
			//
			labelZoomCaption.Image = Images.MagnifierSmall;
			labelZoomCaption.Name  = "labelZoomCaption";
			resources.ApplyResources(labelZoomCaption, "labelZoomCaption");
			//
			// toolStripComboBoxZoom
			//
			toolStripComboBoxZoom.DropDownStyle = ComboBoxStyle.DropDownList;
			toolStripComboBoxZoom.Name          = "toolStripComboBoxZoom";
			resources.ApplyResources(toolStripComboBoxZoom, "toolStripComboBoxZoom");
			toolStripComboBoxZoom.SelectedIndexChanged += toolStripComboBoxZoom_SelectedIndexChanged;
			//
			// cultureManager
			//
			cultureManager.ManagedControl = this;
			//
			// $this
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Dpi;
			ControlBox    = false;
			Controls.Add(toolStripContainer1);
			DoubleBuffered  = true;
			Name            = "CanvasWindow";
			ShowIcon        = false;
			toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
			toolStripContainer1.BottomToolStripPanel.PerformLayout();
			toolStripContainer1.ContentPanel.ResumeLayout(false);
			toolStripContainer1.ContentPanel.PerformLayout();
			toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
			toolStripContainer1.TopToolStripPanel.PerformLayout();
			toolStripContainer1.ResumeLayout(false);
			toolStripContainer1.PerformLayout();
			statusStrip1.ResumeLayout(false);
			statusStrip1.PerformLayout();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			scrollingContainer.ResumeLayout(false);
			((ISupportInitialize)Canvas).EndInit();
			tableLayoutCommandLine.ResumeLayout(false);
			tableLayoutCommandLine.PerformLayout();
			toolStripCanvasGeneral.ResumeLayout(false);
			toolStripCanvasGeneral.PerformLayout();
			ResumeLayout(false);
		}

		#endregion
	}
}
