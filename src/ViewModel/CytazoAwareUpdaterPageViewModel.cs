/*
 * Extends a wizard page's validation with a proxy rule. ValidationInformation yields all base
 * messages first, then adds a localized error when a proxy server is enabled but its address is
 * null or empty. A new result is built on each read, so it always reflects the current proxy
 * settings.
 */
using System.Collections.Generic;
using System.Linq;
using Enterprise.Common.Localizing;
using Enterprise.Ui.Mmc.Presentation.Navigation.ViewModel;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
	public class CytazoAwareUpdaterPageViewModel : PageViewModel
	{
		private readonly IResourceProvider _resourceProvider;

		public CytazoAwareUpdaterPageViewModel(CytazoAwareProxySettingViewModel proxySettings, IResourceProvider resourceProvider)
		{
			ProxySettings = proxySettings;
			_resourceProvider = resourceProvider;
		}

		public override Configuration.Validation.ValidationResult ValidationInformation
		{
			get
			{
				return new Configuration.Validation.ValidationResult(GetErrorMessages().ToArray());
			}
		}

		public CytazoAwareProxySettingViewModel ProxySettings { get; }

		private IEnumerable<string> GetErrorMessages()
		{
			foreach (string errorMessage in base.ValidationInformation.ErrorMessages)
			{
				yield return errorMessage;
			}
			// For example, UseProxyServer true with an address of "" adds one message, while
			// UseProxyServer false adds none whatever the address is.
			if (ProxySettings.UseProxyServer && string.IsNullOrEmpty(ProxySettings.ProxyServerAddress.Value))
			{
				yield return _resourceProvider.GetString_PostInstallationWizard_SpecifyProxyNameOrIp();
			}
		}
	}
}
