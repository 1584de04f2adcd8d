/*
 * Metadata record for a project archive, holding the application version, creation and
 * last-modified times, and a checksum; StoragespaceHelper reads it from the archive's JSON
 * descriptor entry.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
	public class StoragespaceDescriptor : IStoragespaceDescriptor, IProjectFileDescriptor
	{
		public string ApplicationVersion { get; private set; }
		public DateTime CreatedOn { get; private set; }
		public DateTime LastModifiedOn { get; private set; }
		public string Checksum { get; private set; }
		public string ProjectFileDescriptorClass { get; } = "StoragespaceDescriptor";

		public StoragespaceDescriptor() { }
		public StoragespaceDescriptor(string applicationVersion, DateTime createdOn, DateTime lastModifiedOn)
		{
			ApplicationVersion = applicationVersion;
			CreatedOn = createdOn;
			LastModifiedOn = lastModifiedOn;
		}

		public static StoragespaceDescriptor FromIWorkspaceDescriptor(IWorkspaceDescriptor workspaceDescriptor)
		{
			// Keeps the version and creation time and stamps LastModifiedOn with the current local
			// time; Checksum is left unset.
			return new StoragespaceDescriptor(workspaceDescriptor.ApplicationVersion, workspaceDescriptor.CreatedOn, DateTime.Now);
		}
	}
}
