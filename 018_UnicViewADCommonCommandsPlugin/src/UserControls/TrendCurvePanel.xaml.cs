/*
 * Code-behind that only loads the panel's XAML-defined components.
 */
using System.Windows.Controls;

namespace UnicViewADCommonCommandsPlugin.UserControls
{
	public partial class TrendCurvePanel
	{
		public TrendCurvePanel()
		{
			InitializeComponent();
		}
	}
}
