/*
 * Finish-page message that also carries a RunAdminConsole choice, true by default, with change
 * notification only on real changes.
 */
using System.Linq.Expressions;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
	public sealed class FinishMessageViewModel : MessageViewModel
	{
		private bool _runAdminConsole = true;

		public bool RunAdminConsole
		{
			get
			{
				return _runAdminConsole;
			}
			set
			{
				if (_runAdminConsole == value)
					return;

				_runAdminConsole = value;
				InvokePropertyChanged(() => RunAdminConsole);
			}
		}
	}
}
