/*
 * Abstract wizard page that subclasses extend with a read-write flag for agreeing to the Cytazo
 * agreement and using the cloud.
 */
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
    public abstract class CytazoSettingsViewModelBase : PageViewModel
    {
        public abstract bool AgreeToCytazoAgreementAndUseCloud { get; set; }
    }
}
