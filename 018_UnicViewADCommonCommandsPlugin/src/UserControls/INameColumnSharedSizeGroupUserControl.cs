namespace UnicViewADCommonCommandsPlugin.UserControls
{
	/// <summary>
	/// A panel whose name column joins a shared size group, so the panels' names line up.
	/// </summary>
	public interface INameColumnSharedSizeGroupUserControl
	{
		string NameColumnSharedSizeGroup { get; set; }
	}
}
