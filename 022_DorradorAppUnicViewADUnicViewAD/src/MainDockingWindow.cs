/*
 * Holds the state of the main docking form, one part of a partial class: its docked tool windows,
 * the project, persistence and recent-project managers, per-series button and menu lists, launched
 * terminal processes and named-pipe servers. It also imports the Win32 call that brings a window
 * to the front, and its Dispose releases the component container before calling the base form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Infralution.Localization;
using Newtonsoft.Json.Linq;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;
using Dorrador.App.UnicView.AD.UnicViewAD.NamedPipes;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement;
using Dorrador.App.UnicView.AD.UnicViewAD.ProjectTree;
using Dorrador.App.UnicView.AD.UnicViewAD.StatusReporting;
using Dorrador.App.UnicView.AD.UnicViewAD.SystemConfigurationClasses;
using Dorrador.Lib.ControlLibrary1;
using Dorrador.Lib.Forms;
using Dorrador.Lib.HelperClasses;
using Dorrador.Lib.ModbusInterface;
using WpfNewsPageLibrary;
// ReSharper disable LocalizableElement

namespace Dorrador.App.UnicView.AD.UnicViewAD
{
    public partial class MainDockingWindow : BaseForm
    {
        private readonly SystemConfigurationWindow _systemConfigurationWindow;
        /// <summary>
        /// Static, so every instance of this form shares one project rather than each window
        /// holding its own.
        /// </summary>
        private static Project _project;
        private readonly PersistenceManager _persistenceManager;
        private ToolStripStatus _toolStripStatus;
        private readonly MdiContainerForDocking2 _mainPanel;
        private CanvasWindow _canvasWindow;
        private ProjectTreeWindow _projectTreeWindow;
        private PropertyWindow _propertyWindow;
        private OutputWindow _outputWindow;
        private readonly RecentProjectsManager _recentProjectsManager;
        private LcmElementTableWindow _lcmElementTableWindow;
        private ResourceAllocationTableWindow _resourceAllocationTableWindow;
        private ModbusCommandTable _modbusCommandTable;
        private DriveComboBox _driveSelectionComboBox;
        /// <summary>
        /// These four lists hold plain objects, so items of any type can be stored in them.
        /// </summary>
        private List<object> _buttonsForDSeries;
        private List<object> _buttonsForVSeries;
        private List<object> _menuItemsForDSeries;
        private List<object> _menuItemsForVSeries;
        private WpfNewsPageHostForWinForms _newsPageHostForWinForms;
        private bool _handleFirstClickOnActivated;
        private readonly List<Process> _activeTerminalProcesses;
        private readonly List<INamedPipeServer<JObject>> _pipes;

        /// <summary>
        /// Imported from user32; it returns true when the window was brought to the foreground.
        /// </summary>
        [DllImport("USER32.DLL", EntryPoint = "SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);

        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on explicit disposal; during finalization, when
            // disposing is false, managed objects are left alone.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs in both cases so the base form can release its own resources.
            base.Dispose(disposing);
        }
    }
}
