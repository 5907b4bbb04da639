// Stand-in for the maker's licensing libraries. The storage-based container is a plain stand-in of
// the product's licensing storage, a server-side store: it keeps the licensing subset, Save() stores
// it and the provider reports the status of what is stored. It never makes, holds or accepts a key,
// so that status always says that no key is installed.
using System;
using Enterprise.Common.Licensing;
using Enterprise.Common.LiteContainer;
using Enterprise.Common.Localizing;
using Enterprise.Eka.Interfaces.Licensing;

namespace Enterprise.Common.Licensing
{
	public sealed class ProxySettings
	{
	}
}

namespace Enterprise.Eka.Interfaces.Licensing
{
	public interface ILicensingProvider
	{
		LicensingStatusInfo GetLicensingStatusInfo();
	}

	public sealed class LicensingStatusInfo
	{
		public LicensingStatusInfo(bool isKeyInstalled)
		{
			IsKeyInstalled = isKeyInstalled;
		}

		public bool IsKeyInstalled { get; private set; }
	}
}

namespace Enterprise.Containers.Licensing
{
	public class LicensingContainerArguments
	{
		protected LicensingContainerArguments(LiteContainerScope container, Func<IResourceProvider> resourceProvider, Func<ProxySettings> proxySettings)
		{
			Container = container;
			ResourceProvider = resourceProvider;
		}

		public LiteContainerScope Container { get; private set; }
		public Func<IResourceProvider> ResourceProvider { get; private set; }
	}

	public sealed class LicensingInfrastructureContainer : LiteContainerBase
	{
		public LicensingInfrastructureContainer(LicensingContainerArguments arguments) : base(arguments.Container)
		{
		}
	}

	public sealed class LicensingSubsetStorageBasedContainer : LiteContainerBase, ILicensingProvider
	{
		private readonly LicensingStatusInfo _subset = new LicensingStatusInfo(false);
		private LicensingStatusInfo _storedSubset = new LicensingStatusInfo(false);

		public LicensingSubsetStorageBasedContainer(LiteContainerScope container, LicensingInfrastructureContainer infrastructure, LicensingContainerArguments arguments)
			: base(container)
		{
			LicensingProvider = () => this;
		}

		public Func<ILicensingProvider> LicensingProvider { get; private set; }

		public void Save()
		{
			_storedSubset = _subset;
		}

		LicensingStatusInfo ILicensingProvider.GetLicensingStatusInfo()
		{
			return _storedSubset;
		}
	}
}
