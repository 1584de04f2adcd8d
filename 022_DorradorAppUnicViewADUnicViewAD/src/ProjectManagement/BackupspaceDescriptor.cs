/*
 * Holds the metadata stored with a backup archive: application version, creation and last-modified
 * times, a checksum, and the path of the project file the backup came from. Instances come from
 * one of two sources. A constructor can copy the fields from another descriptor or take them as
 * explicit values. The static factory builds one from a workspace descriptor. The parameterless
 * constructor gives a deserializer a way to create an empty instance.
 */
using System;
using Ionic.Zip;
using Newtonsoft.Json;
using Dorrador.App.UnicView.AD.UnicViewAD.ExceptionHandler;
using Dorrador.App.UnicView.AD.UnicViewAD.Misc;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    public class BackupspaceDescriptor : IBackupspaceDescriptor, IProjectFileDescriptor
    {
        /// <summary>
        /// Always holds "BackupspaceDescriptor" via nameof, so the serialized JSON names the kind
        /// of descriptor it contains.
        /// </summary>
        public string ProjectFileDescriptorClass { get; } = nameof(BackupspaceDescriptor);
        public string ApplicationVersion { get; private set; }
        public DateTime CreatedOn { get; private set; }
        public DateTime LastModifiedOn { get; private set; }
        public string Checksum { get; private set; }
        public string ProjectFileOriginPath { get; private set; }

        public BackupspaceDescriptor()
        {
        }

        /// <summary>
        /// Copies the version and both timestamps from the given descriptor and takes the origin
        /// path from its own parameter.
        /// </summary>
        public BackupspaceDescriptor(IProjectFileDescriptor iProjectFileDescriptor, string projectFileOriginPath)
        {
            ApplicationVersion = iProjectFileDescriptor.ApplicationVersion;
            CreatedOn = iProjectFileDescriptor.CreatedOn;
            LastModifiedOn = iProjectFileDescriptor.LastModifiedOn;
            ProjectFileOriginPath = projectFileOriginPath;
        }

        public BackupspaceDescriptor(string applicationVersion, DateTime createdOn, DateTime lastModifiedOn, string projectFileOriginPath)
        {
            ApplicationVersion = applicationVersion;
            CreatedOn = createdOn;
            LastModifiedOn = lastModifiedOn;
            ProjectFileOriginPath = projectFileOriginPath;
        }

        /// <summary>
        /// Keeps the workspace's version, creation time and origin path, but stamps LastModifiedOn
        /// with DateTime.Now, so the backup records when it was taken.
        /// </summary>
        public static BackupspaceDescriptor FromIWorkspaceDescriptor(IWorkspaceDescriptor workspaceDescriptor)
        {
            return new BackupspaceDescriptor(workspaceDescriptor.ApplicationVersion, workspaceDescriptor.CreatedOn, DateTime.Now, workspaceDescriptor.ProjectFileOriginPath);
        }
    }
}
