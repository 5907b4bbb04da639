/*
 * Distinguishes a silent installation from an interactive one.
 */
namespace Enterprise.Installation.PostInstallationWizard
{
    public enum InstallationType
    {
        Silent,
        Interactive,
    }
}
