/*
 * Names the wizard lifecycle points: initialized and closed.
 */
namespace Enterprise.Installation.PostInstallationWizard
{
    public enum PostInstallationWizardLifeCycleEvents
    {
        Initialized,
        Closed,
    }
}
