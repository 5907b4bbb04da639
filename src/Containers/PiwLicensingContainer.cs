/*
 * Builds the licensing step of the post-installation wizard on a lite container. The constructor
 * wraps the arguments in a LicensingInfrastructureContainer and a
 * LicensingSubsetStorageBasedContainer, then publishes factories for the step view, a settings
 * page model, the licensing operator and a data loader. The step view, the data loader and the
 * wizard view model all reach the same PiwLicensingViewModel through _licensingViewModel. Save
 * hands persistence to the storage-based licensing container.
 */
using System;
using System.Windows;
using Enterprise.Common;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Licensing;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Configuration;
using Enterprise.Containers.Licensing;
using Enterprise.Installation.PostInstallationWizard.View;
using Enterprise.Installation.PostInstallationWizard.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.View;
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.Containers
{
    public partial class PiwLicensingContainer : LiteContainerBase
    {
        private readonly LicensingPiwContainerArguments _arguments;
        private readonly LicensingSubsetStorageBasedContainer _licensingContainer;
        private readonly Func<PiwLicensingViewModel> _licensingViewModel;

        protected PiwLicensingContainer(LicensingPiwContainerArguments arguments) : base(arguments.Container)
        {
            _arguments = arguments;
            // The infrastructure container is built from the same arguments and is then passed to
            // the storage-based container, which supplies LicensingProvider and Save.
            var liteLicensingInfraContainer = new LicensingInfrastructureContainer(arguments);
            _licensingContainer = new LicensingSubsetStorageBasedContainer(arguments.Container, liteLicensingInfraContainer, arguments);

            // The view lambda registered here reads _licensingViewModel only when it runs. Because
            // that field is assigned just below, LicensingStepView must not be invoked before the
            // constructor has finished.
            RegisterLicensingStepView();
            RegisterLicensingSettingsViewModel();
            _licensingViewModel = RegisterSingleton(CreatePiwLicensingViewModel);

            // This is a plain method group rather than a registration, so each call to
            // LicensingDataLoader builds a new loader. Each new loader still targets the Licensing
            // object of the registered view model.
            LicensingDataLoader = CreateLicensingDataLoader;
            LicensingOperator = RegisterSingleton(CreateLicensingOperator);
        }

        public Func<FrameworkElement> LicensingStepView { get; private set; }
        public Func<PageViewModel> LicensingSettingsViewModel { get; private set; }
        public Func<LicensingUiServices> LicensingOperator { get; private set; }
        public Func<ILoader> LicensingDataLoader { get; private set; }

        /// <summary>
        /// Persists licensing through the storage-based container. It adds no steps of its own.
        /// </summary>
        public void Save()
        {
            _licensingContainer.Save();
        }

        private void RegisterLicensingStepView()
        {
            // Nests the LicensingSettings control, bound to the shared PiwLicensingViewModel,
            // inside an IntermediateControl whose step model carries the localized licensing
            // title.
            LicensingStepView = RegisterSingleton(() => new IntermediateControl
                                                            {
                                                                DataContext = new IntermediateStepViewModel
                                                                                  (
                                                                                  _arguments.ResourceProvider
                                                                                      ().
                                                                                      GetString_PostInstallationWizard_LicensingSettingsTitle(),
                                                                                  new LicensingSettings
                                                                                  {
                                                                                      DataContext =
                                                                                          _licensingViewModel(),
                                                                                  })
                                                            });
        }

        private void RegisterLicensingSettingsViewModel()
        {
            LicensingSettingsViewModel = RegisterSingleton<PageViewModel>(() => new PageViewModel());
        }

        /// <summary>
        /// Runs UI work through a JobExecuterWithSynchronizationContext created from the arguments'
        /// synchronization context. It reads status from the storage container's provider and
        /// writes it into the view model's Licensing.
        /// </summary>
        private LicensingDataLoader CreateLicensingDataLoader()
        {
            return new LicensingDataLoader(new JobExecuterWithSynchronizationContext(_arguments.SynchronizationContext()),
                                           _licensingContainer.LicensingProvider(),
                                           _licensingViewModel().Licensing);
        }

        private PiwLicensingViewModel CreatePiwLicensingViewModel()
        {
            // Actions.DoNothing fills the LicensingViewModel's action argument, so that callback
            // has no effect in this wizard.
            return new PiwLicensingViewModel(new LicensingViewModel(_arguments.ResourceProvider(),
                                                                    Actions.DoNothing,
                                                                    CreateLicensingOperator()));
        }
    }
}
