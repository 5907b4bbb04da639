/*
 * Final wizard page that runs an asynchronous save. The base class gets an EmptyAsyncCommand ahead
 * of the supplied save command, plus a presenter and the view models for the initial, success and
 * error states.
 */
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Presenters;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
	public sealed class FinishViewModel : AsyncOperationPageViewModel
	{
		public FinishViewModel(IAsyncCommandExecuter saveCommand,
			ViewPresenter presenter,
			ViewModelBase initViewModel,
			ViewModelBase successViewModel,
			NavigationErrorViewModel errorViewModel)
			: base(new EmptyAsyncCommand(),
				saveCommand,
				presenter,
				initViewModel,
				successViewModel,
				errorViewModel)
		{
		}
	}
}
