// Stand-in for the maker's wizard navigation framework (Enterprise.Ui.Mmc.Presentation): pages, the
// presenter that shows one view model at a time, and a plain navigation window view model that shows
// the pages it is given in order in the same window.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Enterprise.Common.Localizing;
using Enterprise.Configuration.Validation;
using Enterprise.Ui.Mmc.Presentation.Commands;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.Dialogs.Closers;
using Enterprise.Ui.Mmc.Presentation.Navigation;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;
using Enterprise.Ui.Mmc.Presentation.Presenters;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Navigation
{
	public interface ISwitchableView
	{
		FrameworkElement CurrentControl { get; }
	}

	public interface IWithPageView
	{
		ISwitchableView PageView { get; }
	}

	/// <summary>
	/// What the navigation window binds to.
	/// </summary>
	public interface INavigationWindowViewModel : IWithPageView
	{
		IRaisableCommand BackCommand { get; }
		IRaisableCommand NextCommand { get; }
		IRaisableCommand CancelCommand { get; }
		Cursor Cursor { get; }
		string BackButtonText { get; }
		string NextButtonText { get; }
		string CancelButtonText { get; }
	}

	public interface IHelpExecuter
	{
	}

	public sealed class EmptyHelpExecutor : IHelpExecuter
	{
		public static readonly EmptyHelpExecutor Instance = new EmptyHelpExecutor();

		private EmptyHelpExecutor()
		{
		}
	}
}

namespace Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel
{
	public class PageViewModel : ViewModelBase
	{
		public virtual ValidationResult ValidationInformation
		{
			get { return new ValidationResult(new string[0]); }
		}

		/// <summary>
		/// Called when the page is shown; the task ends when the page's own work does.
		/// </summary>
		public virtual Task Show()
		{
			return Task.CompletedTask;
		}

		/// <summary>
		/// Called on every page when the wizard finishes.
		/// </summary>
		public virtual void Finish()
		{
		}
	}

	public sealed class NavigationErrorViewModel : ViewModelBase
	{
		private string _message;

		public string Message
		{
			get { return _message; }
			set
			{
				_message = value;
				InvokePropertyChanged(() => Message);
			}
		}
	}

	/// <summary>
	/// Shows the pages in the order given, each with the view its factory makes on the UI thread;
	/// Next on the last page finishes the wizard, and finishing or Cancel closes it through the closer.
	/// </summary>
	public class NavigationWindowViewModel : ViewModelBase, INavigationWindowViewModel, ICancelableViewModel
	{
		private readonly IResourceProvider _resourceProvider;
		private readonly IDialogCloser _closer;
		private readonly (PageViewModel Page, Func<FrameworkElement> View)[] _pages;
		private readonly PageSwitcher _pageView = new PageSwitcher();
		private int _currentPage;

		public NavigationWindowViewModel(IResourceProvider resourceProvider, IDialogCloser closer, params (PageViewModel Page, Func<FrameworkElement> View)[] pages)
		{
			_resourceProvider = resourceProvider;
			_closer = closer;
			_pages = pages;
			BackCommand = new CommandSkeleton(() => MoveTo(_currentPage - 1), () => _currentPage > 0);
			NextCommand = new CommandSkeleton(MoveNextOrFinish);
			CancelCommand = new CommandSkeleton(closer.Close);
		}

		public IRaisableCommand BackCommand { get; private set; }
		public IRaisableCommand NextCommand { get; private set; }
		public IRaisableCommand CancelCommand { get; private set; }

		ICommand ICancelableViewModel.CancelCommand
		{
			get { return CancelCommand; }
		}

		public Cursor Cursor
		{
			get { return Cursors.Arrow; }
		}

		public ISwitchableView PageView
		{
			get { return _pageView; }
		}

		public string BackButtonText
		{
			get { return _resourceProvider.GetString_Common_Back(); }
		}

		public string NextButtonText
		{
			get { return _resourceProvider.GetString_Common_Next(); }
		}

		public string CancelButtonText
		{
			get { return _resourceProvider.GetString_Common_Cancel(); }
		}

		public void MoveToFirstPage()
		{
			MoveTo(0);
		}

		private void MoveNextOrFinish()
		{
			if (_currentPage < _pages.Length - 1)
			{
				MoveTo(_currentPage + 1);
				return;
			}
			foreach (var page in _pages)
				page.Page.Finish();
			_closer.Close();
		}

		private void MoveTo(int pageIndex)
		{
			_currentPage = pageIndex;
			_pageView.CurrentControl = _pages[pageIndex].View();
			BackCommand.RaiseCanExecuteChanged();
			_pages[pageIndex].Page.Show();
		}

		private sealed class PageSwitcher : ViewModelBase, ISwitchableView
		{
			private FrameworkElement _currentControl;

			public FrameworkElement CurrentControl
			{
				get { return _currentControl; }
				set
				{
					_currentControl = value;
					InvokePropertyChanged(() => CurrentControl);
				}
			}
		}
	}
}

namespace Enterprise.Ui.Mmc.Presentation.Presenters
{
	/// <summary>
	/// Shows one view model at a time: a view binds to CurrentViewModel.
	/// </summary>
	public sealed class ViewPresenter : ViewModelBase
	{
		private ViewModelBase _currentViewModel;

		public ViewModelBase CurrentViewModel
		{
			get { return _currentViewModel; }
		}

		public void Present(ViewModelBase viewModel)
		{
			_currentViewModel = viewModel;
			InvokePropertyChanged(() => CurrentViewModel);
		}
	}
}

namespace Enterprise.Ui.Mmc.Presentation.AsyncOperations
{
	public interface IAsyncCommandExecuter
	{
		void Execute();
	}

	public sealed class EmptyAsyncCommand : IAsyncCommandExecuter
	{
		public void Execute()
		{
		}
	}

	public interface ITrackableAsyncOperationPerformer
	{
	}

	/// <summary>
	/// A page that, when shown, presents its initial view model, runs its init command off the UI
	/// thread and then presents its success or error view model; it runs its save command when the
	/// wizard finishes.
	/// </summary>
	public class AsyncOperationPageViewModel : PageViewModel
	{
		private readonly IAsyncCommandExecuter _init;
		private readonly IAsyncCommandExecuter _save;
		private readonly ViewPresenter _presenter;
		private readonly ViewModelBase _initViewModel;
		private readonly ViewModelBase _successViewModel;
		private readonly NavigationErrorViewModel _errorViewModel;

		public AsyncOperationPageViewModel(IAsyncCommandExecuter init, IAsyncCommandExecuter save, ViewPresenter presenter,
			ViewModelBase initViewModel, ViewModelBase successViewModel, NavigationErrorViewModel errorViewModel)
		{
			_init = init;
			_save = save;
			_presenter = presenter;
			_initViewModel = initViewModel;
			_successViewModel = successViewModel;
			_errorViewModel = errorViewModel;
		}

		public override Task Show()
		{
			_presenter.Present(_initViewModel);
			return Task.Run(() =>
			{
				try
				{
					_init.Execute();
					_presenter.Present(_successViewModel);
				}
				catch (Exception exception)
				{
					_errorViewModel.Message = exception.Message;
					_presenter.Present(_errorViewModel);
				}
			});
		}

		public override void Finish()
		{
			_save.Execute();
		}
	}
}
