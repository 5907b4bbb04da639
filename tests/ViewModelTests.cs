/*
 * Exercises the post-installation wizard's view models through small local implementations: an
 * updater settings type, a concrete subclass of the generic auto-update view model, and a command
 * that counts its executions. The tests check that auto-updates copy a default schedule into newly
 * assigned settings and switch the schedule type with the check box. They also check when the
 * proxy page reports a missing address, and that the start and finish pages run their commands
 * only at the expected moment.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Installation.PostInstallationWizard.ViewModel;
using Enterprise.Ui.Mmc.Presentation.AsyncOperations;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Presenters;
using Xunit;

namespace Enterprise.Installation.PostInstallationWizard.Tests
{
	public class ViewModelTests
	{
		/// <summary>
		/// Shared by the tests that build page view models, and used again to compute the expected
		/// texts, so comparisons do not depend on the machine's culture.
		/// </summary>
		private static readonly IResourceProvider Resources = new ResourceProviderFactory().CreateResourceProvider(CultureInfo.GetCultureInfo("en-US"));

		private sealed class UpdaterSettings : IUpdaterTaskSettings
		{
			public PeriodicalSchedule PeriodicalSchedule { get; } = new PeriodicalSchedule();
			public FrequentScheduleType ScheduleType { get; set; }
		}

		/// <summary>
		/// Closes the generic auto-update view model over the local settings type; the action given
		/// here is what RunUpdatesIfEnabled invokes.
		/// </summary>
		private sealed class ProductAutoUpdatesViewModel : AutoUpdatesViewModel<UpdaterSettings>
		{
			public ProductAutoUpdatesViewModel(Action updateAction) : base(updateAction)
			{
			}
		}

		/// <summary>
		/// Counts Execute calls so a test can assert whether a page triggered its load or save
		/// command, and how often.
		/// </summary>
		private sealed class RecordingCommand : IAsyncCommandExecuter
		{
			public int Executions { get; private set; }

			public void Execute()
			{
				Executions++;
			}
		}

		[Fact]
		public void AutoUpdatesCopyTheDefaultPeriodAndFollowTheCheck()
		{
			int updates = 0;
			var autoUpdates = new ProductAutoUpdatesViewModel(() => updates++);
			var defaults = new UpdaterSettings();
			defaults.PeriodicalSchedule.PeriodType = SchedulePeriodType.Week;
			defaults.PeriodicalSchedule.TimesPerPeriod = 3;
			// The default must be set before AntivirusSettings is assigned; the next test shows
			// that assigning without one throws ArgumentNullException.
			autoUpdates.DefaultAntivirusUpdateSchedule = defaults;

			var settings = new UpdaterSettings();
			// Assigning copies Week and 3 from the defaults into these settings and marks the
			// schedule Periodical.
			autoUpdates.AntivirusSettings = settings;
			Assert.Equal(SchedulePeriodType.Week, settings.PeriodicalSchedule.PeriodType);
			Assert.Equal(3, settings.PeriodicalSchedule.TimesPerPeriod);
			Assert.Equal(FrequentScheduleType.Periodical, settings.ScheduleType);
			autoUpdates.RunUpdatesIfEnabled.Execute();
			Assert.Equal(1, updates);

			// Unchecking only switches the type to Manual and keeps TimesPerPeriod at 3, and the
			// update action is no longer run, so the count stays at 1.
			autoUpdates.IsChecked = false;
			Assert.Equal(FrequentScheduleType.Manual, settings.ScheduleType);
			Assert.Equal(3, settings.PeriodicalSchedule.TimesPerPeriod);
			autoUpdates.RunUpdatesIfEnabled.Execute();
			Assert.Equal(1, updates);
		}

		[Fact]
		public void AutoUpdatesWithoutDefaultScheduleRefuseSettings()
		{
			var autoUpdates = new ProductAutoUpdatesViewModel(() => { });

			Assert.Throws<ArgumentNullException>(() => autoUpdates.AntivirusSettings = new UpdaterSettings());
		}

		[Fact]
		public void ProxyPageAsksForTheAddressOnlyWhenAProxyIsUsedWithoutOne()
		{
			var proxySettings = new CytazoAwareProxySettingViewModel();
			var page = new CytazoAwareUpdaterPageViewModel(proxySettings, Resources);
			// With no proxy in use, the address is not required.
			Assert.Empty(page.ValidationInformation.ErrorMessages);

			proxySettings.UseProxyServer = true;
			// An empty address while a proxy is in use yields exactly one message.
			proxySettings.ProxyServerAddress.Value = "";
			Assert.Equal(new[] { Resources.GetString_PostInstallationWizard_SpecifyProxyNameOrIp() }, page.ValidationInformation.ErrorMessages);

			// Any non-empty address clears the error.
			proxySettings.ProxyServerAddress.Value = "proxy.example.org";
			Assert.Empty(page.ValidationInformation.ErrorMessages);
		}

		[Fact]
		public async Task StartPageLoadsThenPresentsTheWelcome()
		{
			var load = new RecordingCommand();
			var presenter = new ViewPresenter();
			var welcome = WizardSuccessfullyLoadedViewModelFactory.Create(Resources);
			var start = new StartViewModel(load, presenter, new MessageViewModel(), welcome, new NavigationErrorViewModel());

			// Show runs the load command once, then makes the welcome view model current in the
			// presenter.
			await start.Show();

			Assert.Equal(1, load.Executions);
			Assert.Same(welcome, presenter.CurrentViewModel);
			// The expected message is the welcome text, five newlines, then the additional text.
			Assert.Equal(Resources.GetString_PostInstallationWizard_LoadWelcomeMessage() + "\n\n\n\n\n"
				+ Resources.GetString_PostInstallationWizard_LoadAdditionalWelcomeMessage(), welcome.Message);
		}

		[Fact]
		public async Task FinishPageSavesOnlyWhenTheWizardFinishes()
		{
			var save = new RecordingCommand();
			var finish = new FinishViewModel(save, new ViewPresenter(), new MessageViewModel(), new FinishMessageViewModel(), new NavigationErrorViewModel());

			// Showing the finish page alone must not save; only Finish triggers the save command.
			await finish.Show();
			Assert.Equal(0, save.Executions);

			finish.Finish();
			Assert.Equal(1, save.Executions);
		}
	}
}
