/*
 * Turns the wizard's single installer argument into typed parameters. The first argument is split
 * on semicolons, and the pieces go to MultipleAlgorithm.GetMultiple with three setters that fill
 * the features list, the culture name and the installation type. The features list is then split
 * on commas, and each entry is parsed case-insensitively as a TFeature enum name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Enterprise.Common.ExtensionAlgorithms;

namespace Enterprise.Installation.PostInstallationWizard
{
	public static class ParametersParser
	{
		private const char ParamSeparator    = ';';
		private const char FeatureSeparator = ',';

		public static PostInstallationWizardParameters<TFeature> ParseParameters<TFeature>(ICollection<string> arguments)
			where TFeature : struct
		{
			// Only the first argument is read. An empty collection makes First() throw
			// InvalidOperationException.
			string[] parameters = arguments.First().Split(ParamSeparator);

			string featuresList = null;
			string cultureName = null;
			// Interactive stays the result whenever the installation-type setter is never invoked.
			var installationType = InstallationType.Interactive;
			MultipleAlgorithm.GetMultiple(parameters,
				argument => { featuresList = argument; },
				argument => { cultureName = argument; },
				argument => { installationType = (InstallationType) Enum.Parse(typeof(InstallationType), argument, true); });

			// A null culture name makes GetCultureInfo throw, and a null features list makes Split
			// throw, so missing pieces fail here rather than producing defaults.
			return new PostInstallationWizardParameters<TFeature>(CultureInfo.GetCultureInfo(cultureName), GetInstalledFeaturesFromArguments<TFeature>(featuresList), installationType);
		}

		private static IList<TFeature> GetInstalledFeaturesFromArguments<TFeature>(string featuresList)
		{
			IEnumerable<string> features = featuresList.Split(FeatureSeparator);
			// Enum.Parse also accepts numeric strings, so "1" maps to the feature with value 1.
			return features.Select(feature => (TFeature)Enum.Parse(typeof(TFeature), feature, true)).ToList();
		}
	}
}
