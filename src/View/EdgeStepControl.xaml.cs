/*
 * Code-behind that only loads the control's XAML through InitializeComponent.
 */
namespace Enterprise.Installation.PostInstallationWizard.View
{
	public partial class EdgeStepControl
	{
		public EdgeStepControl()
		{
			InitializeComponent();
		}
	}
}
