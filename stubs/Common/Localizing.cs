// Stand-in for the maker's localizing library: each accessor reads its string by key, for the
// provider's culture, from Strings.resx beside this file.
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Enterprise.Common.Localizing
{
	public interface IResourceProvider
	{
		string GetString(string key);
	}

	public interface IResourceProviderFactory
	{
		IResourceProvider CreateResourceProvider(CultureInfo cultureInfo);
	}

	public sealed class ResourceProviderFactory : IResourceProviderFactory
	{
		public IResourceProvider CreateResourceProvider(CultureInfo cultureInfo)
		{
			return new ResourceProvider(cultureInfo);
		}

		private sealed class ResourceProvider : IResourceProvider
		{
			private static readonly ResourceManager Strings = new ResourceManager("Enterprise.Common.Strings", typeof(ResourceProvider).Assembly);
			private readonly CultureInfo _cultureInfo;

			public ResourceProvider(CultureInfo cultureInfo)
			{
				_cultureInfo = cultureInfo;
			}

			public string GetString(string key)
			{
				return Strings.GetString(key, _cultureInfo);
			}
		}
	}

	/// <summary>
	/// Each accessor's key is its name without the "GetString_" prefix.
	/// </summary>
	public static class ResourceProviderStrings
	{
		public static string GetString_Common_ProductName(this IResourceProvider provider) { return Get(provider); }
		public static string GetString_Common_Back(this IResourceProvider provider) { return Get(provider); }
		public static string GetString_Common_Next(this IResourceProvider provider) { return Get(provider); }
		public static string GetString_Common_Cancel(this IResourceProvider provider) { return Get(provider); }
		public static string GetString_PostInstallationWizard_MainWindowTitle(this IResourceProvider provider) { return Get(provider); }
		public static string GetString_PostInstallationWizard_NeedRunningFromInstaller(this IResourceProvider provider) { return Get(provider); }
		public static string GetString_PostInstallationWizard_LoadWelcomeMessage(this IResourceProvider provider) { return Get(provider); }
		public static string GetString_PostInstallationWizard_LoadAdditionalWelcomeMessage(this IResourceProvider provider) { return Get(provider); }
		public static string GetString_PostInstallationWizard_SpecifyProxyNameOrIp(this IResourceProvider provider) { return Get(provider); }
		public static string GetString_PostInstallationWizard_LicensingSettingsTitle(this IResourceProvider provider) { return Get(provider); }

		public static string GetString_PostInstallationWizard_AccessToServerConfigurationDenied(this IResourceProvider provider, string groupName)
		{
			return string.Format(Get(provider), groupName);
		}

		private static string Get(IResourceProvider provider, [CallerMemberName] string accessorName = null)
		{
			return provider.GetString(accessorName.Substring("GetString_".Length));
		}
	}
}
