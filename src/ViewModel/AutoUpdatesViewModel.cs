/*
 * Binds an automatic-updates checkbox to an antivirus updater task's settings. Setting
 * AntivirusSettings or toggling IsChecked copies the period type and times-per-period from
 * DefaultAntivirusUpdateSchedule. The schedule type is set to Periodical when checked and Manual
 * when unchecked. RunUpdatesIfEnabled invokes the supplied update action only while the box is
 * checked.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Configuration.Subsets.Updates;
using Enterprise.Ui.Mmc.Presentation;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.ViewModel;
using System.Linq.Expressions;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
	public class AutoUpdatesViewModel<TAntivirusUpdaterTaskSubset> : ViewModelBase where TAntivirusUpdaterTaskSubset : class, IUpdaterTaskSettings
	{
		private TAntivirusUpdaterTaskSubset _antivirusSettings;

		private bool _isChecked = true;

		protected AutoUpdatesViewModel(Action updateAction)
		{
			// IsChecked is read when the command executes, not when it is created.
			RunUpdatesIfEnabled = new CommandSkeleton(() => { if (IsChecked) updateAction(); });
		}

		public TAntivirusUpdaterTaskSubset DefaultAntivirusUpdateSchedule
		{
			private get;
			set;
		}

		public ICommand RunUpdatesIfEnabled
		{
			get;
			private set;
		}

		public bool IsChecked
		{
			get
			{
				return _isChecked;
			}
			set
			{
				// Setting the same value returns early, with no settings change and no
				// notification.
				if (IsChecked == value)
					return;

				_isChecked = value;
				ChangeUpdaterSettings();
				InvokePropertyChanged(() => IsChecked);
			}
		}

		public TAntivirusUpdaterTaskSubset AntivirusSettings
		{
			get
			{
				return _antivirusSettings;
			}
			// DefaultAntivirusUpdateSchedule must be set before this setter, because
			// ChangeAntivirusSettings checks it for null straight away.
			set
			{
				_antivirusSettings = value;
				ChangeAntivirusSettings();
			}
		}

		/// <summary>
		/// Derived classes can override this to update further settings when IsChecked changes.
		/// </summary>
		protected virtual void ChangeUpdaterSettings()
		{
			ChangeAntivirusSettings();
		}

		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "Verified by CheckNotNull()")]
		private void ChangeAntivirusSettings()
		{
			DefaultAntivirusUpdateSchedule.CheckNotNull("DefaultAntivirusUpdateSchedule");
			AntivirusSettings.PeriodicalSchedule.PeriodType = DefaultAntivirusUpdateSchedule.PeriodicalSchedule.PeriodType;
			AntivirusSettings.PeriodicalSchedule.TimesPerPeriod = DefaultAntivirusUpdateSchedule.PeriodicalSchedule.TimesPerPeriod;
			AntivirusSettings.ScheduleType = IsChecked ? FrequentScheduleType.Periodical : FrequentScheduleType.Manual;
		}
	}
}
