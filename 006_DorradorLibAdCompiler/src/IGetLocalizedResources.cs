/*
 * Supplies a display name and description, each localized, as strings.
 */
namespace Dorrador.Lib.AdCompiler
{
    public interface IGetLocalizedResources
    {
        string GetLocalizedDisplayName();
        string GetLocalizedDescription();
    }
}
