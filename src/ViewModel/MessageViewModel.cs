/*
 * Bindable holder for a single text message shown by the wizard's message views.
 */
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
    public class MessageViewModel : ViewModelBase
    {
        public string Message { get; set; }
    }
}
