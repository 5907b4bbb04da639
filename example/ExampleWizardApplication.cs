/*
 * Runnable example of the post-installation wizard. Main builds the application and runs it, and
 * the CreateNavigationViewModel override builds one licensing container and wires three pages
 * around it. The pages are a start page whose command loads the licensing data, the container's
 * own licensing step, and a finish page whose command saves the container and then runs the
 * admin-console command. The start and finish pages each own a ViewPresenter, and their views bind
 * to whatever view model that presenter currently holds.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Installation.PostInstallationWizard.Commands;
using Enterprise.Installation.PostInstallationWizard.Containers;
using Enterprise.Installation.PostInstallationWizard.View;
using Enterprise.Installation.PostInstallationWizard.ViewModel;
using Enterprise.Ui.Mmc;
using Enterprise.Ui.Mmc.InputServices;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Presenters;

namespace Enterprise.Installation.PostInstallationWizard.Example
{
	/// <summary>
	/// The feature type the base application is parameterized with; nothing in this file reads its
	/// values.
	/// </summary>
	public enum ExampleFeatures
	{
		Server,
		AdminConsole,
	}

	/// <summary>
	/// The library's example: a wizard with a start page that loads the licensing status, the
	/// licensing step and a finish page that saves and may start the administration console.
	/// </summary>
	public sealed class ExampleWizardApplication : PostInstallationWizardApplicationBase<ExampleFeatures>
	{
		/// <summary>
		/// Static because the constructor passes it to the base constructor, where instance members
		/// cannot be referenced. CreateNavigationViewModel reuses the same factory.
		/// </summary>
		private static readonly IResourceProviderFactory ResourceProviderFactory = new ResourceProviderFactory();

		private ExampleWizardApplication()
			: base(ResourceProviderFactory, new TraceComponentLogger<PostInstallationWizardLifeCycleEvents>())
		{
		}

		/// <summary>
		/// WPF needs the UI thread to be a single-threaded apartment.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			new ExampleWizardApplication().Run();
		}

		protected override NavigationWindowViewModel CreateNavigationViewModel(ISynchronizationContext synchronizationContext, IDialogCloser closer)
		{
			// A single provider, for the culture in Parameters, is captured by the lambdas below,
			// so every call to the resource factory returns that same instance.
			IResourceProvider resourceProvider = ResourceProviderFactory.CreateResourceProvider(Parameters.CultureInfo);
			// One object is passed for all four UI service factories of the container arguments.
			var uiServices = new ExampleUiServices();
			var container = new ExampleLicensingContainer(new LicensingPiwContainerArguments(new LiteContainerScope(),
				() => resourceProvider, () => uiServices, () => synchronizationContext, () => uiServices, () => uiServices, () => uiServices));

			var startPresenter = new ViewPresenter();
			// The command runs the container's licensing data loader on whichever thread executes
			// it; ActionCommand adds no thread switch.
			var start = new StartViewModel(new ActionCommand(() => container.LicensingDataLoader().Load()),
				startPresenter,
				new MessageViewModel { Message = resourceProvider.GetString_PostInstallationWizard_LoadWelcomeMessage() },
				WizardSuccessfullyLoadedViewModelFactory.Create(resourceProvider),
				new NavigationErrorViewModel());

			var finishPresenter = new ViewPresenter();
			// Shared by the finish page and the admin-console command, so the command reads the
			// choice made on the finish message at the moment it runs.
			var finishMessage = new FinishMessageViewModel();
			ICommand runAdminConsole = new RunAdminConsoleCommand(finishMessage);
			// Save comes first. If it throws, the admin-console command is never executed.
			var finish = new FinishViewModel(new ActionCommand(() =>
				{
					container.Save();
					runAdminConsole.Execute();
				}),
				finishPresenter, new MessageViewModel(), finishMessage, new NavigationErrorViewModel());

			// Pages are given in display order, each with a view factory, so a view is built only
			// when that factory is called. The licensing step uses the container's view model and
			// view method instead of a presenter.
			return new NavigationWindowViewModel(resourceProvider, closer,
				(start, () => CreatePresentedView(startPresenter)),
				(container.LicensingSettingsViewModel(), container.LicensingStepView),
				(finish, () => CreatePresentedView(finishPresenter)));
		}

		protected override void BeforeForceCloseApplication()
		{
		}

		protected override string GetProductAdministratorSecurityGroupName()
		{
			return "Administrators";
		}

		/// <summary>
		/// A framed message control that shows the view model the presenter shows.
		/// </summary>
		private static FrameworkElement CreatePresentedView(ViewPresenter presenter)
		{
			var message = new Message();
			// Bound with the presenter as source, so the message's DataContext follows each view
			// model the presenter presents and notifies.
			message.SetBinding(FrameworkElement.DataContextProperty, new Binding("CurrentViewModel") { Source = presenter });
			return new EdgeStepControl { DataContext = message };
		}

		/// <summary>
		/// Adds nothing to PiwLicensingContainer; it only passes the arguments on.
		/// </summary>
		private sealed class ExampleLicensingContainer : PiwLicensingContainer
		{
			public ExampleLicensingContainer(LicensingPiwContainerArguments arguments) : base(arguments)
			{
			}
		}

		/// <summary>
		/// Adapts a plain Action to IAsyncCommandExecuter. Execute runs it synchronously, and any
		/// exception reaches the caller.
		/// </summary>
		private sealed class ActionCommand : IAsyncCommandExecuter
		{
			private readonly Action _action;

			public ActionCommand(Action action)
			{
				_action = action;
			}

			public void Execute()
			{
				_action();
			}
		}

		/// <summary>
		/// The UI services handed to the licensing control, which asks nothing of them.
		/// </summary>
		private sealed class ExampleUiServices : IDialogPresenter, IConfirmationRequester, IUserNotifier, ITrackableAsyncOperationPerformer
		{
		}
	}
}
