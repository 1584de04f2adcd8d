/*
 * Builds a "Serial" group of toolbar items for the serial terminal plugin and links each one to
 * the plugin instance held in a static property. Registration does nothing unless that property
 * was set beforehand. The plugin's PortNamesChanged and PortStatusChanged events keep the port
 * list and the port button in step with the plugin's state. The download button is also kept in a
 * static field, so the enabled state can be switched after registration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using Dorrador.Lib.IPlugUnicViewAd;

namespace Dorrador.App.UnicView.AD.UnicViewAD.Plugins
{
    public class SerialTerminalPluginManager
    {
        /// <summary>
        /// Shared by every handler below. When it is null at registration time, no toolbar items
        /// are built.
        /// </summary>
        public static IPluginUnicViewAdSerialTerminal SerialTerminalPluginInstance { get; set; }
        /// <summary>
        /// Assigned only by RegisterSerialTerminalPlugin. Until then it stays null, and enabling or
        /// disabling the download button has no effect.
        /// </summary>
        private static ToolStripButton SerialProjectDownloadButton;

        public static void RegisterSerialTerminalPlugin([NotNull] Action downloadFilesViaSerialMethod)
        {
            // Returning here adds no toolbar items and subscribes no handlers.
            if (SerialTerminalPluginInstance == null) return;

            // Configure the Serial Terminal Plugin Instance
            SerialTerminalPluginInstance.SetConfigurationFileNames(GlobalApplicationVariables.FileConfigTxt, "13Touch_Control_Config.bin", "14Variable_Config.bin", "22_Config.bin", GlobalApplicationVariables.FileEthConfigBin);
            // Each call to this method adds another handler here and another item group below, so
            // calling it twice duplicates both.
            SystemConfigurationClasses.SystemConfigurationWindow.SystemConfigurationChanged += (sender, eventArgs) => SerialTerminalPluginInstance.SetFrameHeader(eventArgs.SystemConfiguration.FrameHeader);

            var tsiCollection = new List<ToolStripItem>();

            // Generate the "Serial" Label
            var labelName = new ToolStripLabel("Serial");

            // Generate the "OPEN" terminal button
            var toolStripButtonOpenTerminal = new ToolStripButton("", ToolIcons.OpenTerminal24x24, (c, e) => SerialTerminalPluginInstance.OpenPlugin())
            {
                ToolTipText = "Open Terminal",
                ImageScaling = ToolStripItemImageScaling.SizeToFit
            };
            
            // Generate the "Download" button
            var toolStripButtonDownload = new ToolStripButton("", ToolIcons.Download24x24, (sender, args) => downloadFilesViaSerialMethod())
            {
                ToolTipText = "Download Files",
                ImageScaling = ToolStripItemImageScaling.SizeToFit,
                Enabled = false
            };

            // Generate the "Open/Close" button
            var btnOpenPort = new ToolStripButton("Open Port", ToolIcons.Openport24x24, (sender, args) =>
            {
                // The cast works because this handler is attached only to the port button.
                var openCloseButton = (ToolStripButton)sender;
                // The label follows whatever OpenCurrentPort returns. The icon is left unchanged
                // here and is updated only by the PortStatusChanged handler.
                if (SerialTerminalPluginInstance.OpenCurrentPort())
                {
                    openCloseButton.Text = @"Close Port";
                    openCloseButton.ToolTipText = @"Close Port";
                }
                else
                {
                    openCloseButton.Text = @"Open Port";
                    openCloseButton.ToolTipText = @"Open Port";
                }
            })
            {
                ToolTipText = "Open Port",
                ImageScaling = ToolStripItemImageScaling.SizeToFit
            };

            // Generate the ComboBox with the Port Names
            var cBoxPortNames = new ToolStripComboBox() { DropDownStyle = ComboBoxStyle.DropDownList };
            
            SerialTerminalPluginInstance.PortNamesChanged += (sender, args) =>
            {
                // The list is rebuilt from scratch on every change, so ports that are no longer
                // present disappear.
                cBoxPortNames.Items.Clear();
                cBoxPortNames.Items.AddRange(SerialTerminalPluginInstance.GetPorts());
                // FindString returns -1 when the current port is not in the list, which clears the
                // selection. Any change of index here raises SelectedIndexChanged, which hands the
                // same name back to SetCurrentPort.
                cBoxPortNames.SelectedIndex = cBoxPortNames.FindString(SerialTerminalPluginInstance.GetCurrentPort());
            };
            // Clicking only asks for a refresh. The new list arrives later through
            // PortNamesChanged.
            cBoxPortNames.Click += (sender, args) => { SerialTerminalPluginInstance.UpdatePorts(); };
            cBoxPortNames.SelectedIndexChanged += (sender, args) =>
            {
                // This guard handles a cleared selection (index -1), for example after Items.Clear
                // or a failed FindString.
                if (cBoxPortNames.SelectedItem == null) return;
                SerialTerminalPluginInstance.SetCurrentPort(cBoxPortNames.SelectedItem.ToString());
            };

            // Sets both the text and the icon from the port's actual open state, but not the
            // tooltip.
            SerialTerminalPluginInstance.PortStatusChanged += (sender, args) =>
            {
                if (SerialTerminalPluginInstance.GetCurrentPortIsOpen())
                {
                    btnOpenPort.Text = @"Close Port";
                    btnOpenPort.Image = ToolIcons.Closeport24x24;
                }
                else
                {
                    btnOpenPort.Text = @"Open Port";
                    btnOpenPort.Image = ToolIcons.Openport24x24;
                }
            };
            
            SerialProjectDownloadButton = toolStripButtonDownload;

            // Insert the created items into the Collection
            tsiCollection.Add(labelName);
            tsiCollection.Add(toolStripButtonOpenTerminal);
            tsiCollection.Add(toolStripButtonDownload);
            tsiCollection.Add(btnOpenPort);
            tsiCollection.Add(cBoxPortNames);
            // Add the Item-Collection to the list of the others
            PluginManager.ToolStripProjectPluginItemCollections.Add(tsiCollection.ToArray());
        }

        /// <summary>
        /// Before registration, or when no plugin was present, the null field makes this call do
        /// nothing.
        /// </summary>
        public static void SetSerialProjectDownloadEanbled(bool enabled)
        {
            if (SerialProjectDownloadButton == null) return;
            SerialProjectDownloadButton.Enabled = enabled;
            SerialProjectDownloadButton.ToolTipText = enabled
                ? "Download Files"
                : "Download Files (disabled on the selected Firwmare series)";
        }
    }
}
