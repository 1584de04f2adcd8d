/*
 * Records the application version and a saved flag, and implements ISerializable by reflecting
 * over its own public properties. Every public property is written and read by name.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    [Serializable]
    public class ProjectInfoFile : ISerializable
    {
        public string ApplicationVersion { get; set; }
        public bool Saved { get; set; }

        public ProjectInfoFile()
        {
            // A new instance carries the version of the running application.
            ApplicationVersion = Application.ProductVersion;
        }

        /// <summary>
        /// Sets each public property from the value stored under its name. A missing or mistyped
        /// value is traced and skipped, so that property keeps its default, e.g. ApplicationVersion
        /// stays null.
        /// </summary>
        public ProjectInfoFile(SerializationInfo info, StreamingContext context)
        {
            foreach (var property in GetType().GetProperties())
            {
                try
                {
                    property.SetValue(this, info.GetValue(property.Name, property.PropertyType));
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }
        }
        /// <summary>
        /// Writes every public property under its own name, which the constructor above reads back.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            foreach (var property in GetType().GetProperties())
            {
                try
                {
                    info.AddValue(property.Name, property.GetValue(this, null));
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(ex.Message);
                }
            }
        }
    }
}
