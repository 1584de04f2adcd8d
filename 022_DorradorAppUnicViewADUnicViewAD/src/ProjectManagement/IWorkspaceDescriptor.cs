/*
 * Project file descriptor for a workspace, adding the origin path serialized as
 * projectFileOriginPath.
 */
using Newtonsoft.Json;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public interface IWorkspaceDescriptor : IProjectFileDescriptor
    {
        [JsonProperty("projectFileOriginPath")]
        string ProjectFileOriginPath { get; }
    }
}
