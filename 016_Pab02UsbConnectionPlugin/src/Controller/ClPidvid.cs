/*
 * Serializable vendor and product ID pair; ToString joins both with labels and a tab.
 */
using System;
using System.Xml.Serialization;

namespace Pab02UsbConnectionPlugin.Controller
{
    [Serializable]
    internal class ClPidvid
    {
        public string Pid { get; set; }
        public string Vid { get; set; }

        public override string ToString()
        {
            return "CommunicationVid" + Vid + "\tPID" + Pid;
        }
    }
}
