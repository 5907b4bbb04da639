/*
 * Code-behind for the message view; the constructor just initializes its XAML.
 */
namespace Enterprise.Installation.PostInstallationWizard.View
{
	public partial class Message
	{
		public Message()
		{
			InitializeComponent();
		}
	}
}
