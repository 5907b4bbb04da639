// Stand-in for the threading and container parts of the maker's Enterprise.Common library.
using System;
using System.Threading;

namespace Enterprise.Common.Threading
{
	public interface ISynchronizationContext
	{
		void Invoke(Action action);
	}

	public sealed class CurrentSynchronizationContext : ISynchronizationContext
	{
		private readonly SynchronizationContext _context;

		private CurrentSynchronizationContext(SynchronizationContext context)
		{
			_context = context;
		}

		/// <summary>
		/// The context of the thread that reads this property, captured at that read.
		/// </summary>
		public static ISynchronizationContext Instance
		{
			get { return new CurrentSynchronizationContext(SynchronizationContext.Current); }
		}

		/// <summary>
		/// Runs the action on the captured context and waits for it; a thread that had no context
		/// leaves the action to the calling thread.
		/// </summary>
		public void Invoke(Action action)
		{
			if (_context == null)
				action();
			else
				_context.Send(_ => action(), null);
		}
	}

	public interface IUiJobExecuter
	{
		void Execute(Action job);
	}

	public sealed class JobExecuterWithSynchronizationContext : IUiJobExecuter
	{
		private readonly ISynchronizationContext _synchronizationContext;

		public JobExecuterWithSynchronizationContext(ISynchronizationContext synchronizationContext)
		{
			_synchronizationContext = synchronizationContext;
		}

		public void Execute(Action job)
		{
			_synchronizationContext.Invoke(job);
		}
	}
}

namespace Enterprise.Common.LiteContainer
{
	/// <summary>
	/// The scope that the containers built for one wizard are created in.
	/// </summary>
	public sealed class LiteContainerScope
	{
	}

	public abstract class LiteContainerBase
	{
		protected LiteContainerBase(LiteContainerScope container)
		{
		}

		/// <summary>
		/// The returned factory builds the object on its first call and then returns that object.
		/// </summary>
		protected Func<T> RegisterSingleton<T>(Func<T> factory)
		{
			var instance = new Lazy<T>(factory);
			return () => instance.Value;
		}
	}
}
