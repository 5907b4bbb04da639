// Stand-in for the maker's Enterprise.Configuration library: loading, validation results and the
// updater task settings the wizard's pages use.
using System;
using System.Threading.Tasks;
using Enterprise.Common.Threading;

namespace Enterprise.Configuration
{
	public interface ILoader
	{
		void Load();
	}
}

namespace Enterprise.Configuration.Validation
{
	public sealed class ValidationResult
	{
		public ValidationResult(string[] errorMessages)
		{
			ErrorMessages = errorMessages;
		}

		public string[] ErrorMessages { get; private set; }
	}
}

namespace Enterprise.Configuration.Persistence
{
	public abstract class AsyncDataLoaderBase : ILoader
	{
		private readonly IUiJobExecuter _uiJobExecuter;

		protected AsyncDataLoaderBase(IUiJobExecuter uiJobExecuter)
		{
			_uiJobExecuter = uiJobExecuter;
		}

		/// <summary>
		/// The data is read off the calling thread; only the applier runs through the job executer.
		/// </summary>
		public void Load()
		{
			_uiJobExecuter.Execute(Task.Run(GetDataApplier).GetAwaiter().GetResult());
		}

		protected abstract Action GetDataApplier();
	}
}

namespace Enterprise.Configuration.Subsets.Updates
{
	public interface IUpdaterTaskSettings
	{
		PeriodicalSchedule PeriodicalSchedule { get; }
		FrequentScheduleType ScheduleType { get; set; }
	}

	public sealed class PeriodicalSchedule
	{
		public SchedulePeriodType PeriodType { get; set; }
		public int TimesPerPeriod { get; set; }
	}

	public enum SchedulePeriodType
	{
		Hour,
		Day,
		Week,
	}

	public enum FrequentScheduleType
	{
		Manual,
		Periodical,
	}
}
