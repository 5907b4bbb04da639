/*
 * Holds the parsed wizard arguments: the culture for resources, the features to install and the
 * installation type. All properties have private setters, so only the constructor sets them.
 */
using System.Collections.Generic;
using System.Globalization;

namespace Enterprise.Installation.PostInstallationWizard
{
	public sealed class PostInstallationWizardParameters<TFeature> where TFeature : struct
	{
		public PostInstallationWizardParameters(CultureInfo cultureInfo, IEnumerable<TFeature> features, InstallationType installationType)
		{
			CultureInfo = cultureInfo;
			Features = features;
			InstallationType = installationType;
		}

		public CultureInfo CultureInfo { get; private set; }

		public IEnumerable<TFeature> Features { get; private set; }
		
		public InstallationType InstallationType { get; private set; }
	}
}
