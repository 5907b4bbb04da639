/*
 * Defines the wizard's start page as an async operation page driven by the supplied load command.
 * It supplies an EmptyAsyncCommand for the base's second command argument, so callers provide only
 * the load command, the presenter and the init, success and error view models.
 */
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Presenters;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
    public sealed class StartViewModel : AsyncOperationPageViewModel
    {
        public StartViewModel(IAsyncCommandExecuter loadCommand, ViewPresenter presenter,
                              ViewModelBase initViewModel, ViewModelBase successViewModel,
                              NavigationErrorViewModel errorViewModel)
            : base(loadCommand, new EmptyAsyncCommand(), presenter, initViewModel, successViewModel, errorViewModel)
        {
        }
    }
}
