namespace Dorrador.App.UnicView.AD.UnicViewAD.ProjectManagement
{
    /// <summary>
    /// Descriptor of a packed project file (.uvadprj); it adds nothing to the common descriptor.
    /// </summary>
    public interface IStoragespaceDescriptor : IProjectFileDescriptor
    {
    }
}
