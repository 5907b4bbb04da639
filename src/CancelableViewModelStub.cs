/*
 * Supplies a cancel command that does nothing. Each read of CancelCommand creates a new command,
 * so the navigation window has something to call before a real cancelable view model is set.
 */
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Dialogs;

namespace Enterprise.Installation.PostInstallationWizard
{
	public sealed class CancelableViewModelStub : ICancelableViewModel
	{
		public ICommand CancelCommand
		{
			get
			{
				return new CommandSkeleton(Actions.DoNothing<object>);
			}
		}
	}
}
