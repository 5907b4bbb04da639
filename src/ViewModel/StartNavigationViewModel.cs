/*
 * Supplies the navigation window shown while the wizard loads: a page showing the welcome message,
 * with every navigation command disabled. The cursor is always the wait cursor and help is always
 * the empty executor. The page view is built once in the constructor and returned on every read.
 * Button captions are looked up from the resource provider on each read rather than cached, so
 * they follow whatever that provider returns at the time.
 */
using System.Windows.Input;
using Enterprise.Common.Localizing;
using Enterprise.Installation.PostInstallationWizard.View;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Navigation;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Presenters;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
    public sealed class StartNavigationViewModel : ViewModelBase, INavigationWindowViewModel, IWithPageView
    {
        private readonly StartPageView _pageView;
        private readonly IResourceProvider _resourceProvider;

        public StartNavigationViewModel(IResourceProvider resourceProvider)
        {
            _resourceProvider = resourceProvider;
            _pageView = new StartPageView(resourceProvider);

            // The Back, Next and Cancel commands are all disabled, and nothing in this class
            // re-enables them, so this window offers no navigation.
            BackCommand = CommandSkeleton.Disabled;
            NextCommand = CommandSkeleton.Disabled;
            CancelCommand = CommandSkeleton.Disabled;
        }

        public IRaisableCommand BackCommand { get; private set; }
        public IRaisableCommand NextCommand { get; private set; }
        public IRaisableCommand CancelCommand { get; private set; }

        public IHelpExecuter HelpExecuter
        {
            get { return EmptyHelpExecutor.Instance; }
        }

        public Cursor Cursor
        {
            // Always reports a wait cursor, which signals that loading is still in progress while
            // this window is shown.
            get { return Cursors.Wait; }
        }

        public ISwitchableView PageView
        {
            get { return _pageView; }
        }

        public string BackButtonText
        {
            get { return _resourceProvider.GetString_Common_Back(); }
        }

        public string NextButtonText
        {
            get { return _resourceProvider.GetString_Common_Next(); }
        }

        public string CancelButtonText
        {
            get { return _resourceProvider.GetString_Common_Cancel(); }
        }

        /// <summary>
        /// A fixed view whose CurrentControl never changes after construction, since its setter is
        /// private and only the constructor assigns it.
        /// </summary>
        private sealed class StartPageView : ISwitchableView
        {
            public System.Windows.FrameworkElement CurrentControl { get; private set; }

            public StartPageView(IResourceProvider resourceProvider)
            {
                // Nests an EdgeStepControl around a Message control, which in turn holds a
                // MessageViewModel. The only text shown is the localized welcome message.
                CurrentControl = new EdgeStepControl
                                     {
                                         DataContext =
                                             new Message
                                                 {
                                                     DataContext =
                                                         new MessageViewModel
                                                             {
                                                                 Message =
                                                                     resourceProvider
                                                                         .GetString_PostInstallationWizard_LoadWelcomeMessage
                                                                         ()
                                                             }
                                                 }
                                     };
            }
        }
    }
}
