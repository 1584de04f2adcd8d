/*
 * Common project file metadata: the descriptor class name, application version, creation and
 * modification times, and a checksum. Json.NET attributes map each one to a camelCase JSON
 * property name.
 */
using System;
using Newtonsoft.Json;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public interface IProjectFileDescriptor
    {
        [JsonProperty("projectFileDescriptorClass")]
        string ProjectFileDescriptorClass { get; }

        [JsonProperty("applicationVersion")]
        string ApplicationVersion { get; }

        [JsonProperty("createdOn")]
        DateTime CreatedOn { get; }

        [JsonProperty("lastModifiedOn")]
        DateTime LastModifiedOn { get; }

        [JsonProperty("checksum")]
        string Checksum { get; }
    }
}
