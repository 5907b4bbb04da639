/*
 * Holds off closing the main window while the wizard initializes. From construction, each Closing
 * event is cancelled and remembered. CloseIfClosingEventRaised removes the handler and closes the
 * window if a close was attempted in the meantime.
 */
using System.ComponentModel;
using System.Windows;
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.Dialogs;

namespace Enterprise.Installation.PostInstallationWizard
{
	public sealed class PostInstallationWizardCloser : IPostInstallationWizardCloser
	{
		private readonly Window _mainWindow;

		public PostInstallationWizardCloser(Application application)
		{
			_mainWindow = Guard.GetNotNull(application.MainWindow, "application.MainWindow");
			_mainWindow.Closing += RejectClosing;
		}

		public void CloseIfClosingEventRaised()
		{
			_mainWindow.Closing -= RejectClosing;
			if (ClosingEventRaised)
			{
				 _mainWindow.Close();
			}
		}

		private bool ClosingEventRaised { get; set; }

		private void RejectClosing(object unused, CancelEventArgs eventArgs)
		{
			ClosingEventRaised = true;
			eventArgs.RejectClosing();
		}
	}
}
