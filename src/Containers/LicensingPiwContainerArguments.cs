/*
 * Holds the service factories that the post-installation wizard's licensing container needs, on
 * top of those kept by LicensingContainerArguments. Each service is stored as a Func, so it is
 * only resolved when a consumer invokes it, not when these arguments are built. The base
 * constructor receives the container and resource provider, plus GetEmptyProxySettings as its
 * proxy settings source.
 */
using System;
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Enterprise.Common.Threading;
using Enterprise.Containers;
using Enterprise.Containers.Licensing;
using Enterprise.Eka.Interfaces;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;

namespace Enterprise.Installation.PostInstallationWizard.Containers
{
    public sealed class LicensingPiwContainerArguments : LicensingContainerArguments
    {   
        public LicensingPiwContainerArguments(LiteContainerScope container,
                                              Func<IResourceProvider> resourceProvider,
                                              Func<IDialogPresenter> dialogPresenter,
                                              Func<ISynchronizationContext> synchronizationContext,
                                              Func<IConfirmationRequester> confirmationRequester,
                                              Func<IUserNotifier> userNotifier,
                                              Func<ITrackableAsyncOperationPerformer> trackableAsyncOperationPerformer)
            : base(container, resourceProvider, GetEmptyProxySettings)
        {
            // These five properties are assigned only here, since their setters are private, so
            // they keep whatever factories the caller passed.
            DialogPresenter = dialogPresenter;
            SynchronizationContext = synchronizationContext;
            ConfirmationRequester = confirmationRequester;
            UserNotifier = userNotifier;
            TrackableAsyncOperationPerformer = trackableAsyncOperationPerformer;
        }

        public Func<IDialogPresenter> DialogPresenter { get; private set; }
        public Func<ISynchronizationContext> SynchronizationContext { get; private set; }
        public Func<IConfirmationRequester> ConfirmationRequester { get; private set; }
        public Func<IUserNotifier> UserNotifier { get; private set; }
        public Func<ITrackableAsyncOperationPerformer> TrackableAsyncOperationPerformer { get; private set; }

        /// <summary>
        /// Each call returns a new default ProxySettings, so every consumer of the proxy factory
        /// gets its own fresh instance.
        /// </summary>
        private static ProxySettings GetEmptyProxySettings()
        {
            return new ProxySettings();
        }
    }
}
