using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
	/// <summary>
	/// The proxy choice of the updater page: whether a proxy server is used, and its address.
	/// </summary>
	public sealed class CytazoAwareProxySettingViewModel : ViewModelBase
	{
		public CytazoAwareProxySettingViewModel()
		{
			ProxyServerAddress = new TextValue();
		}

		public bool UseProxyServer { get; set; }

		public TextValue ProxyServerAddress { get; private set; }

		public sealed class TextValue
		{
			public string Value { get; set; }
		}
	}
}
