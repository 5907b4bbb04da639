/*
 * Wraps the LicensingViewModel so the wizard's licensing control binds to it through its Licensing
 * property.
 */
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
    public sealed class PiwLicensingViewModel : ViewModelBase
    {
        public PiwLicensingViewModel(LicensingViewModel licensing)
        {
            Licensing = licensing;
        }

        public LicensingViewModel Licensing { get; private set; }
    }
}
