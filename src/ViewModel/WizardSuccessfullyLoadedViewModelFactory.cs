/*
 * Builds the message shown once the wizard has loaded: the welcome text, a blank gap, then the
 * additional welcome text.
 */
using Enterprise.Common.Localizing;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
    public static class WizardSuccessfullyLoadedViewModelFactory
    {
        /// <summary>
        /// Five newline characters. Joining "A" and "B" gives "A\n\n\n\n\nB", which leaves four
        /// empty lines between the two texts.
        /// </summary>
        private static readonly string MessageSeparator = new string('\n', 5);

        public static MessageViewModel Create(IResourceProvider resourceProvider)
        {
            return new MessageViewModel
                       {
                           Message =
                               string.Format("{0}{1}{2}",
                                             resourceProvider.GetString_PostInstallationWizard_LoadWelcomeMessage(),
                                             MessageSeparator,
                                             resourceProvider.
                                                 GetString_PostInstallationWizard_LoadAdditionalWelcomeMessage())
                       };
        }
    }
}
