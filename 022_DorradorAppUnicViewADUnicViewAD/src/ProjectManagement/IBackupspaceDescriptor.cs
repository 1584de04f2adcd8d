/*
 * Project file descriptor for a backup, adding the origin path serialized as
 * projectFileOriginPath.
 */
using Newtonsoft.Json;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{   

    public interface IBackupspaceDescriptor : IProjectFileDescriptor
    {
        [JsonProperty("projectFileOriginPath")]
        string ProjectFileOriginPath { get; }
    }
}
