/*
 * Hosts the post-installation wizard as a WPF application that derived products customize.
 * OnStartup parses the single installer argument, reloads resources for the requested culture and
 * then either shuts down in silent mode or opens the navigation window. In interactive mode, the
 * product's navigation view model is built on a thread-pool thread and then handed to the UI
 * thread through the dispatcher. Any exception on either thread is logged, reported in a message
 * box and ends the process with exit code -1. Window closing is held back by
 * PostInstallationWizardCloser until initialization completes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Enterprise.Common;
using Enterprise.Common.ExtensionAlgorithms;
using Enterprise.Common.Interop;
using Enterprise.Common.Localizing;
using Enterprise.Common.Logging;
using Enterprise.Common.Threading;
using Enterprise.Installation.PostInstallationWizard.ViewModel;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard
{
	/// <summary>
	/// Wizard mode for resolving exceptions customization. Usually the product may throw some exceptions.
	/// In that cases the application must show a message with information about exceptions and should exit with a code
	///  to allow the installer to roll back the installation.
	/// </summary>
	/// <typeparam name="TFeatures">The features that you want to install. Usually it is enums.</typeparam>
	public abstract class PostInstallationWizardApplicationBase<TFeatures> : System.Windows.Application where TFeatures : struct
	{
		private IResourceProvider _resourceProvider;
		private IPostInstallationWizardCloser _postInstallationWizardCloser;
		private ISynchronizationContext _synchronizationContext;
		private readonly IResourceProviderFactory _resourceProviderFactory;
		private readonly IComponentLogger<PostInstallationWizardLifeCycleEvents> _logger;

		protected PostInstallationWizardParameters<TFeatures> Parameters { get; private set; }

		protected PostInstallationWizardApplicationBase(IResourceProviderFactory resourceProviderFactory, IComponentLogger<PostInstallationWizardLifeCycleEvents> logger)
		{
			DebugHelper.AttachDebuggerIfEnabled();
			_resourceProviderFactory = resourceProviderFactory;
			_logger = logger;
			// The invariant-culture provider lets error messages be shown before the arguments are
			// parsed, for example when the argument count is wrong.
			_resourceProvider = _resourceProviderFactory.CreateResourceProvider(System.Globalization.CultureInfo.InvariantCulture);
		}

		protected override void OnStartup(StartupEventArgs eventArgs)
		{
			base.OnStartup(eventArgs);
			// Captured on the UI thread during startup, so the derived view model can later
			// marshal work back to it.
			_synchronizationContext = CurrentSynchronizationContext.Instance;
			Parameters = ParseParameters(eventArgs.Args);

			// Replaced once the culture is known, so all later texts use the installer's language.
			_resourceProvider = _resourceProviderFactory.CreateResourceProvider(Parameters.CultureInfo);

			switch (Parameters.InstallationType)
			{
				case InstallationType.Silent:
					RunInSilentMode();
					break;
				case InstallationType.Interactive:
					RunInInteractiveMode();
					break;
				default:
					throw new NotSupportedException(string.Format("Installation type={0} not supported", Parameters.InstallationType));
			}
		}

		protected override void OnExit(ExitEventArgs args)
		{
			_logger.Write(PostInstallationWizardLifeCycleEvents.Closed);
		}

		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Exit", Justification = "Exit is good FW defined name")]
		private void ShowErrorAndTerminate(string errorMessage)
		{
			MessageBox.Show(errorMessage, _resourceProvider.GetString_Common_ProductName(), MessageBoxButton.OK, MessageBoxImage.Error);
			Win32Imports.ExitProcess(-1);
		}

		protected abstract NavigationWindowViewModel CreateNavigationViewModel(ISynchronizationContext synchronizationContext, Ui.Mmc.Presentation.Dialogs.Closers.IDialogCloser closer);
		protected abstract void BeforeForceCloseApplication();
		protected abstract string GetProductAdministratorSecurityGroupName();

		#region Run modes methods

		/// <summary>
		/// Silent mode shows no UI and only shuts the application down.
		/// </summary>
		private void RunInSilentMode()
		{
			Shutdown();
		}

		private void RunInInteractiveMode()
		{
			// The window first shows a StartNavigationViewModel while the real view model is built
			// in the background.
			var navigationWindow = new NavigationWindow()
			{
				DataContext = new StartNavigationViewModel(_resourceProvider),
				Title = _resourceProvider.GetString_PostInstallationWizard_MainWindowTitle()
			};
			MainWindow = navigationWindow;

			// MainWindow must already be assigned, because the closer reads it and starts
			// rejecting close attempts immediately.
			_postInstallationWizardCloser = new PostInstallationWizardCloser(this);
			Action initializeAction = () =>
			                          {
				                          RunActionAndCatchAllExceptions(() =>
				                          {
					                          NavigationWindowViewModel navigationViewModel = Guard.GetNotNull(CreateNavigationViewModel(_synchronizationContext,
						                          navigationWindow.DialogCloser),
						                          () => new ContractViolationException("CreateNavigationViewModel() return null"));
					                          navigationWindow.SetCancelController(navigationViewModel);
					                          // BeginInvoke is asynchronous, so the outer catch
					                          // cannot see exceptions from this UI-thread work;
					                          // the inner RunActionAndCatchAllExceptions covers
					                          // them.
					                          RunActionSynchronizedWithMainApplicationThread(() =>
					                          {
						                          RunActionAndCatchAllExceptions(() =>
						                          {
							                          MainWindow.DataContext = navigationViewModel;
							                          navigationViewModel.MoveToFirstPage();
							                          // Runs after the first page is shown. If the user
							                          // tried to close the window during initialization,
							                          // that close is carried out now.
							                          _postInstallationWizardCloser.CloseIfClosingEventRaised();
						                          });
					                          });
					                          _logger.Write(PostInstallationWizardLifeCycleEvents.Initialized);
				                          });

			                          };
			ThreadPool.QueueUserWorkItem(_ => initializeAction());

			// ShowDialog blocks OnStartup until the window closes, while the queued initialization
			// runs in parallel.
			MainWindow.ShowDialog();
		}

		#endregion

		#region Catch exceptions and show messages

		/// <summary>
		/// By default, the error handling (product cleanup, message box and termination) is posted
		/// to the UI thread.
		/// </summary>
		private void RunActionAndCatchAllExceptions(Action action)
		{
			RunActionAndCatchAllExceptions(action, RunActionSynchronizedWithMainApplicationThread);
		}

		private void RunActionAndCatchAllExceptions(Action action, Action<Action> executeInUiThread)
		{
			try
			{
				action();
			}
			catch (Exception exception)
			{
				_logger.WriteException(exception);
				executeInUiThread(() =>
				                  {
					                  BeforeForceCloseApplication();
					                  ShowErrorAndTerminate(GetExceptionMessage(exception));
				                  });
			}
		}

		private string GetExceptionMessage(Exception exception)
		{
			string messageError;
			// Access-denied faults get a localized text naming the administrator group, and
			// human-readable WCF faults show only their detail message. Anything else shows the
			// full exception text, including its stack trace.
			if (exception.IsWcfPassedSecurityAccessDeniedError())
			{
				messageError = _resourceProvider.GetString_PostInstallationWizard_AccessToServerConfigurationDenied(GetProductAdministratorSecurityGroupName());
			}
			else if (exception.IsWcfPassedHumanReadableException())
			{
				var faultException = (FaultException<ExceptionDetail>)exception;
				messageError = faultException.Detail.Message;
			}
			else
			{
				messageError = exception.ToString();
			}
			return messageError;
		}

		private void RunActionSynchronizedWithMainApplicationThread(Action action)
		{
			// When Dispatcher is null, the action is silently dropped.
			Dispatcher dispatcher = Dispatcher;
			if (dispatcher != null)
				dispatcher.BeginInvoke(action);
		}

		#endregion

		#region Parameters Validation

		private PostInstallationWizardParameters<TFeatures> ParseParameters(ICollection<string> arguments)
		{
			// The installer passes exactly one argument. Any other count, including zero, shows a
			// localized error and ends the process.
			if (arguments.Count != 1)
			{
				ShowErrorAndTerminate(_resourceProvider.GetString_PostInstallationWizard_NeedRunningFromInstaller());
			}
			try
			{
				return ParametersParser.ParseParameters<TFeatures>(arguments);
			}
			catch (Exception exception)
			{
				_logger.WriteException(exception);
				ShowErrorAndTerminate(exception.ToString());
				// The throw satisfies the compiler's rule that every path must return or throw.
				throw;
			}
		}
		#endregion

	}
}
