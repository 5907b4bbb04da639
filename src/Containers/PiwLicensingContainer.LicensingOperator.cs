/*
 * Builds the licensing control's UI services by calling each of the container arguments' four
 * service factories once: dialog presenter, confirmation requester, user notifier, then async
 * operation performer.
 */
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.Containers
{
    public partial class PiwLicensingContainer
    {
        private LicensingUiServices CreateLicensingOperator()
        {
            return new LicensingUiServices(_arguments.DialogPresenter(),
                                           _arguments.ConfirmationRequester(),
                                           _arguments.UserNotifier(),
                                           _arguments.TrackableAsyncOperationPerformer());
        }
    }
}
