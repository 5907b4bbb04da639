/*
 * Tests two parts of the wizard against their side effects. The first checks that
 * LicensingDataLoader defers applying the provider's status until the UI job executer runs the
 * job. The second checks that RunAdminConsoleCommand does nothing when not chosen, and otherwise
 * starts a bootstrapper found in the application's base directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Input;
using Enterprise.Common.Threading;
using Enterprise.Eka.Interfaces.Licensing;
using Enterprise.Installation.PostInstallationWizard.Commands;
using Enterprise.Installation.PostInstallationWizard.ViewModel;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.Controls.Licensing.ViewModel;
using Xunit;

namespace Enterprise.Installation.PostInstallationWizard.Tests
{
	public class LicensingAndFinishTests
	{
		/// <summary>
		/// Queues jobs instead of running them, so a test can inspect the state before and after
		/// the applier runs.
		/// </summary>
		private sealed class QueueingExecuter : IUiJobExecuter
		{
			public readonly Queue<Action> Jobs = new Queue<Action>();

			public void Execute(Action job)
			{
				Jobs.Enqueue(job);
			}
		}

		private sealed class StatusProvider : ILicensingProvider
		{
			public readonly LicensingStatusInfo Status = new LicensingStatusInfo(false);

			public LicensingStatusInfo GetLicensingStatusInfo()
			{
				return Status;
			}
		}

		[Fact]
		public void LoadingPutsTheStatusIntoTheViewModelThroughTheExecuter()
		{
			var executer = new QueueingExecuter();
			var provider = new StatusProvider();
			var licensing = new LicensingViewModel(null, () => { }, null);

			new LicensingDataLoader(executer, provider, licensing).Load();
			// Load alone must leave the status unset, since the applier is still waiting in the
			// queue.
			Assert.Null(licensing.Status);

			executer.Jobs.Dequeue()();
			// Same, not Equal: the view model must hold the provider's very object.
			Assert.Same(provider.Status, licensing.Status);
		}

		[Fact]
		public void AdminConsoleStartsBesideTheApplicationOnlyWhenChosen()
		{
			string bootstrapper = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Enterprise.AdminConsoleBootstrapper.exe");
			string startedMarker = bootstrapper + ".started";
			var finishMessage = new FinishMessageViewModel { RunAdminConsole = false };
			ICommand runAdminConsole = new RunAdminConsoleCommand(finishMessage);
			string currentDirectory = Environment.CurrentDirectory;
			// Not the base directory, so a bootstrapper looked up in the current one is not found.
			Environment.CurrentDirectory = Path.GetTempPath();
			try
			{
				// No bootstrapper is there yet, so a start would throw.
				runAdminConsole.Execute();

				// A shell script with a shebang that marks its own start, so this test needs a
				// Unix-like system where the script can run and the mode can be set.
				File.WriteAllText(bootstrapper, "#!/bin/sh\ntouch \"$0.started\"\n");
				File.SetUnixFileMode(bootstrapper, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
				finishMessage.RunAdminConsole = true;
				runAdminConsole.Execute();

				// The started process writes the marker on its own schedule, so the test polls for
				// up to 10000 ms rather than checking once.
				Assert.True(SpinWait.SpinUntil(() => File.Exists(startedMarker), 10000));
			}
			finally
			{
				// Restores the directory and deletes both files. File.Delete does not throw when a
				// file is absent, so cleanup also works after an early failure.
				Environment.CurrentDirectory = currentDirectory;
				File.Delete(bootstrapper);
				File.Delete(startedMarker);
			}
		}
	}
}
