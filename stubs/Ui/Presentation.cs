// Stand-in for the maker's Enterprise.Ui.Mmc presentation library: view model and command bases,
// dialog closing, and the UI services that are handed on to the licensing control.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;
using System.Windows.Threading;
using Enterprise.Common;

namespace Enterprise.Ui.Mmc
{
	public interface IDialogPresenter
	{
	}
}

namespace Enterprise.Ui.Mmc.InputServices
{
	public interface IConfirmationRequester
	{
	}

	public interface IUserNotifier
	{
	}
}

namespace Enterprise.Ui.Mmc.Presentation
{
	public static class CommandExtensions
	{
		public static void Execute(this ICommand command)
		{
			command.Execute(null);
		}
	}
}

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	public abstract class ViewModelBase : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void InvokePropertyChanged<T>(Expression<Func<T>> property)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(((MemberExpression)property.Body).Member.Name));
		}
	}
}

namespace Enterprise.Ui.Mmc.Presentation.Commands
{
	public interface IRaisableCommand : ICommand
	{
		void RaiseCanExecuteChanged();
	}

	public sealed class CommandSkeleton : IRaisableCommand
	{
		public static readonly IRaisableCommand Disabled = new CommandSkeleton(Actions.DoNothing, () => false);

		private readonly Action<object> _execute;
		private readonly Func<bool> _canExecute = () => true;

		public CommandSkeleton(Action execute) : this(_ => execute())
		{
		}

		public CommandSkeleton(Action<object> execute)
		{
			_execute = execute;
		}

		public CommandSkeleton(Action execute, Func<bool> canExecute) : this(execute)
		{
			_canExecute = canExecute;
		}

		public event EventHandler CanExecuteChanged;

		public bool CanExecute(object parameter)
		{
			return _canExecute();
		}

		public void Execute(object parameter)
		{
			_execute(parameter);
		}

		public void RaiseCanExecuteChanged()
		{
			CanExecuteChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// A command that can always be executed; subclasses say what it does.
	/// </summary>
	public abstract class UnconditionalCommandBase : ICommand
	{
		public event EventHandler CanExecuteChanged
		{
			add { }
			remove { }
		}

		public bool CanExecute(object parameter)
		{
			return true;
		}

		void ICommand.Execute(object parameter)
		{
			Execute();
		}

		protected abstract void Execute();
	}
}

namespace Enterprise.Ui.Mmc.Presentation.Dialogs
{
	public interface ICancelableViewModel
	{
		ICommand CancelCommand { get; }
	}
}

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.Closers
{
	public interface IDialogCloser
	{
		void Close();
	}

	/// <summary>
	/// Lets through only a close that it asked for itself; any other close is cancelled and handed
	/// to the cancel action instead.
	/// </summary>
	public sealed class CancelableDialogCloser : IDialogCloser
	{
		private readonly Action _close;
		private readonly Action _closing;
		private readonly Action _cancel;
		private bool _closeRequested;

		public CancelableDialogCloser(Action close, Action closing, Action cancel)
		{
			_close = close;
			_closing = closing;
			_cancel = cancel;
		}

		public void Close()
		{
			_closeRequested = true;
			_close();
		}

		public void ProcessFormClosingEvent(CancelEventArgs eventArgs)
		{
			if (_closeRequested)
			{
				_closing();
				return;
			}
			eventArgs.Cancel = true;
			// Handed on after the closing event, because a window cannot be closed while it closes.
			Dispatcher.CurrentDispatcher.BeginInvoke(_cancel);
		}
	}
}
