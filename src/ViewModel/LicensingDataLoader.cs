/*
 * Loads licensing status for the wizard's licensing page and then applies it to a
 * LicensingViewModel. The base loader, which runs on the supplied UI job executer, obtains an
 * apply action from GetDataApplier.
 */
using Enterprise.Common.Licensing;
using Enterprise.Common.Threading;
using Enterprise.Configuration.Persistence;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
    internal class LicensingDataLoader : AsyncDataLoaderBase
    {
        private readonly ILicensingProvider _licensingProvider;
        private readonly LicensingViewModel _target;

        public LicensingDataLoader(IUiJobExecuter uiJobExecuter, ILicensingProvider licensingProvider,
                                   LicensingViewModel target)
            : base(uiJobExecuter)
        {
            _licensingProvider = licensingProvider;
            _target = target;
        }

        protected override System.Action GetDataApplier()
        {
            // The provider is queried when GetDataApplier runs, not later. The returned action
            // only pushes the captured info into the target, so whoever invokes it does no
            // provider work.
            var info = _licensingProvider.GetLicensingStatusInfo();
            return () => _target.UpdateLicensingStatus(info);
        }
    }
}
