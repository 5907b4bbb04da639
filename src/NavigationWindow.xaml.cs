using System.ComponentModel;
using System.Windows;
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;

namespace Enterprise.Installation.PostInstallationWizard
{
	public sealed partial class NavigationWindow : Window
	{
		/// <summary>
		/// Starts as a stub whose cancel command does nothing, so closing before
		/// SetCancelController is called never dereferences null.
		/// </summary>
		private ICancelableViewModel _cancelableViewModel = new CancelableViewModelStub();

		public CancelableDialogCloser DialogCloser { get; private set; }

		public NavigationWindow()
		{
			InitializeComponent();
			// Cancel requests go to whichever view model is current when the window is closed, not
			// the one present at construction.
			DialogCloser = new CancelableDialogCloser(Close, Actions.DoNothing, () => _cancelableViewModel.CancelCommand.Execute());
		}

		public void SetCancelController(ICancelableViewModel cancelableViewModel)
		{
			_cancelableViewModel = cancelableViewModel;
		}

		protected override void OnClosing(CancelEventArgs cancelEventArgs)
		{
			// Every close attempt goes through the closer, which may cancel the close and route it
			// to the cancel command instead; the Closing event is raised after it.
			DialogCloser.ProcessFormClosingEvent(cancelEventArgs);
			base.OnClosing(cancelEventArgs);
		}
	}
}
