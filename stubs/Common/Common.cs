// Stand-in for the maker's Enterprise.Common library: the guards, helpers and small services the
// wizard calls, each doing the work its name says.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.ServiceModel;
using System.ServiceModel.Security;

namespace Enterprise.Common
{
	public static class Actions
	{
		public static void DoNothing()
		{
		}

		public static void DoNothing<T>(T unused)
		{
		}
	}

	public static class Guard
	{
		public static T GetNotNull<T>(T value, string name) where T : class
		{
			return value ?? throw new ArgumentNullException(name);
		}

		public static T GetNotNull<T>(T value, Func<Exception> createException) where T : class
		{
			return value ?? throw createException();
		}

		public static void CheckNotNull(this object value, string name)
		{
			GetNotNull(value, name);
		}
	}

	public class ContractViolationException : Exception
	{
		public ContractViolationException(string message) : base(message)
		{
		}
	}

	public static class DebugHelper
	{
		/// <summary>
		/// Launches a debugger only when the environment variable ENTERPRISE_ATTACH_DEBUGGER is 1.
		/// </summary>
		public static void AttachDebuggerIfEnabled()
		{
			if (Environment.GetEnvironmentVariable("ENTERPRISE_ATTACH_DEBUGGER") == "1")
				Debugger.Launch();
		}
	}

	public static class ExtensionsOfFrameworkTypes
	{
		public static void RejectClosing(this CancelEventArgs eventArgs)
		{
			eventArgs.Cancel = true;
		}

		/// <summary>
		/// The server refused the call because the user may not reach it.
		/// </summary>
		public static bool IsWcfPassedSecurityAccessDeniedError(this Exception exception)
		{
			return exception is SecurityAccessDeniedException;
		}

		/// <summary>
		/// The server passed on a fault whose detail is meant for the user; callers cast to
		/// FaultException&lt;ExceptionDetail&gt;.
		/// </summary>
		public static bool IsWcfPassedHumanReadableException(this Exception exception)
		{
			return exception is FaultException<ExceptionDetail>;
		}
	}
}

namespace Enterprise.Common.ExtensionAlgorithms
{
	public static class MultipleAlgorithm
	{
		/// <summary>
		/// Hands the i-th item to the i-th action, as far as both go.
		/// </summary>
		public static void GetMultiple<T>(IEnumerable<T> items, params Action<T>[] actions)
		{
			foreach (var (item, action) in items.Zip(actions))
				action(item);
		}
	}
}

namespace Enterprise.Common.Interop
{
	public static class Win32Imports
	{
		/// <summary>
		/// Ends the process at once with the given exit code.
		/// </summary>
		[DllImport("kernel32.dll")]
		public static extern void ExitProcess(int exitCode);
	}
}

namespace Enterprise.Common.Aop
{
	/// <summary>
	/// Marks a parameter that must not be empty; it adds no check of its own.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class NotEmptyAttribute : Attribute
	{
	}
}

namespace Enterprise.Common.Logging
{
	public interface IComponentLogger<TEvent>
	{
		void Write(TEvent lifeCycleEvent);
		void WriteException(Exception exception);
	}

	/// <summary>
	/// Writes the events and exceptions to the trace listeners.
	/// </summary>
	public sealed class TraceComponentLogger<TEvent> : IComponentLogger<TEvent>
	{
		public void Write(TEvent lifeCycleEvent)
		{
			Trace.TraceInformation("{0}", lifeCycleEvent);
		}

		public void WriteException(Exception exception)
		{
			Trace.TraceError("{0}", exception);
		}
	}
}
