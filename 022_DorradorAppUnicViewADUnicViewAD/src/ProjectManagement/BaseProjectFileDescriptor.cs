/*
 * A plain, settable implementation of IProjectFileDescriptor. PersistenceManager.CreateProject
 * fills in the version and timestamps here before wrapping it in a workspace descriptor.
 * ProjectFileDescriptorClass has only a private setter.
 */
using System.Security.Cryptography;
using System.Windows.Forms;
using Newtonsoft.Json;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.Properties;
using Dorrador.Lib.HelperClasses;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public class BaseProjectFileDescriptor : IProjectFileDescriptor
    {
        public string ProjectFileDescriptorClass { get; private set; }
        public string ApplicationVersion { get; set; }
        public System.DateTime CreatedOn { get; set; }
        public System.DateTime LastModifiedOn { get; set; }
        public string Checksum { get; set; }
    }
}
