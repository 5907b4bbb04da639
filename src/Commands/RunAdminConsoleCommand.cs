/*
 * When the finish page's RunAdminConsole flag is set, starts the admin console bootstrapper
 * executable; otherwise it does nothing.
 */
using System;
using System.Diagnostics;
using System.IO;
using Enterprise.Installation.PostInstallationWizard.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Commands;

namespace Enterprise.Installation.PostInstallationWizard.Commands
{
    public sealed class RunAdminConsoleCommand : UnconditionalCommandBase
    {
        private const string AdminConsoleBootstrapperName = "Enterprise.AdminConsoleBootstrapper.exe";
        private readonly FinishMessageViewModel _viewModel;

        public RunAdminConsoleCommand(FinishMessageViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        protected override void Execute()
        {
            if (_viewModel.RunAdminConsole)
            {
                // The path is built from the current application's base directory, so the
                // bootstrapper must sit in the same folder as the running wizard.
                Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AdminConsoleBootstrapperName));
            }
        }
    }
}
