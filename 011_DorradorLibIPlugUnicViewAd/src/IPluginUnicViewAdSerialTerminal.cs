/*
 * Extends the base plugin contract with serial-terminal members for choosing, listing, opening and
 * closing a port and checking whether it is open. It also covers sending raw bytes or lists of
 * string-and-number pairs, with an optional high-speed flag for image lists, and setting a frame
 * header, firmware and output paths and configuration file names.
 */
using System;
using System.Collections.Generic;

namespace Dorrador.Lib.IPlugUnicViewAd
{
    public interface IPluginUnicViewAdSerialTerminal : IPluginUnicViewAd
    {
        string FrameHeader { get; set; }
        string FirmwareFilePath { get; set; }
        string OutputFolderPath { get; set; }
        string ConfigFileName { get; set; }
        string Controls13FileName { get; set; }
        string Variables14FileName { get; set; }
        string RamInit22FileName { get; set; }
        string OsCodeFileName { get; set; }

        /// <summary>
        /// All three events use the plain EventHandler signature, so subscribers get no typed
        /// payload and must query the plugin for the new state.
        /// </summary>
        event EventHandler DataReceived;
        event EventHandler PortStatusChanged;
        event EventHandler PortNamesChanged;

        bool OpenCurrentPort();
        bool CloseCurrentPort();
        bool GetCurrentPortIsOpen();
        
        string[] GetPorts();
        void UpdatePorts();
    
        string GetCurrentPort();
        bool SetCurrentPort(string portname);

        bool SendData(byte[] dataBytes);
        bool SendConfigurationFiles(List<Tuple<string,int>> list);
        bool SendImageFiles(List<Tuple<string, int>> list, bool useHighSpeed);

        void SetFrameHeader(string frameHeader);
        void SetConfigurationFileNames(string configFileName, string controls13FileName, string variables14FileName, string ramInit22FileName, string osCodeFileName);
        void SetFirmwareFilePath(string firmwareFilePath);
        void SetOutputFolderPath(string outputFolderPath);
    }
}
