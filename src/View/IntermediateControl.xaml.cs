/*
 * Code-behind whose constructor only loads the XAML-defined content.
 */
namespace Enterprise.Installation.PostInstallationWizard.View
{
	public partial class IntermediateControl
	{
		public IntermediateControl()
		{
			InitializeComponent();
		}
	}
}
