// Stand-in for the maker's licensing control (Enterprise.Ui.Mmc.Presentation.Controls.Licensing):
// its view model holds the licensing status it is given, and the control shows it.
using System;
using System.Windows.Controls;
using System.Windows.Data;
using Enterprise.Common.Localizing;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel
{
	/// <summary>
	/// The UI services handed to the licensing control; the stand-in control asks nothing of them.
	/// </summary>
	public sealed class LicensingUiServices
	{
		public LicensingUiServices(IDialogPresenter dialogPresenter, IConfirmationRequester confirmationRequester,
			IUserNotifier userNotifier, ITrackableAsyncOperationPerformer trackableAsyncOperationPerformer)
		{
		}
	}

	public sealed class LicensingViewModel : ViewModelBase
	{
		private readonly Action _statusUpdated;

		public LicensingViewModel(IResourceProvider resourceProvider, Action statusUpdated, LicensingUiServices uiServices)
		{
			_statusUpdated = statusUpdated;
		}

		public LicensingStatusInfo Status { get; private set; }

		public void UpdateLicensingStatus(LicensingStatusInfo status)
		{
			Status = status;
			InvokePropertyChanged(() => Status);
			_statusUpdated();
		}
	}
}

namespace Enterprise.Ui.Mmc.Presentation.Controls.Licensing.View
{
	/// <summary>
	/// Shows whether a licence key is installed; its DataContext has a Licensing view model.
	/// </summary>
	public sealed class LicensingSettings : UserControl
	{
		public LicensingSettings()
		{
			var status = new TextBlock();
			status.SetBinding(TextBlock.TextProperty, new Binding("Licensing.Status.IsKeyInstalled") { StringFormat = "Licence key installed: {0}" });
			Content = status;
		}
	}
}
