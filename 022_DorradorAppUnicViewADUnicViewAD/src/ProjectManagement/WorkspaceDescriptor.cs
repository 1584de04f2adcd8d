/*
 * Metadata for a project opened into a working folder: it carries over the version and dates of
 * another descriptor and records the path of the project file it came from.
 */
using System;

namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
	public class WorkspaceDescriptor : IWorkspaceDescriptor, IProjectFileDescriptor
	{
		public string ApplicationVersion { get; private set; }
		public DateTime CreatedOn { get; private set; }
		public DateTime LastModifiedOn { get; private set; }
		public string Checksum { get; private set; }
		public string ProjectFileOriginPath { get; private set; }
		public string ProjectFileDescriptorClass { get; } = "WorkspaceDescriptor";

		public WorkspaceDescriptor()
		{

		}

		/// <summary>
		/// Checksum is not copied and stays unset.
		/// </summary>
		public WorkspaceDescriptor(IProjectFileDescriptor iProjectFileDescriptor, string projectFileOriginPath)
		{
			ApplicationVersion = iProjectFileDescriptor.ApplicationVersion;
			CreatedOn = iProjectFileDescriptor.CreatedOn;
			LastModifiedOn = iProjectFileDescriptor.LastModifiedOn;
			ProjectFileOriginPath = projectFileOriginPath;
		}
	}
}
