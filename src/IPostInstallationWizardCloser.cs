/*
 * Lets a caller ask the wizard to close when a closing event has been raised.
 */
namespace Enterprise.Installation.PostInstallationWizard
{
    public interface IPostInstallationWizardCloser
    {
        void CloseIfClosingEventRaised();
    }
}
