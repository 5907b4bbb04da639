/*
 * Tests that ParametersParser.ParseParameters reads one argument made of semicolon-separated
 * fields: a comma-separated feature list matched to enum names regardless of case, a culture name,
 * and an optional installation mode.
 */
using System;
using System.Globalization;
using Xunit;

namespace Enterprise.Installation.PostInstallationWizard.Tests
{
	public class ParametersParserTests
	{
		/// <summary>
		/// Gives the generic parser a small, known set of valid feature names.
		/// </summary>
		private enum TestFeatures
		{
			Server,
			AdminConsole,
		}

		[Fact]
		public void ParsesFeaturesIgnoringCaseCultureAndMode()
		{
			var parameters = ParametersParser.ParseParameters<TestFeatures>(new[] { "server,ADMINCONSOLE;en-US;Silent" });

			Assert.Equal(new[] { TestFeatures.Server, TestFeatures.AdminConsole }, parameters.Features);
			Assert.Equal(CultureInfo.GetCultureInfo("en-US"), parameters.CultureInfo);
			Assert.Equal(InstallationType.Silent, parameters.InstallationType);
		}

		[Fact]
		public void ModeIsInteractiveWhenOnlyFeaturesAndCultureAreGiven()
		{
			// With the third field absent, the mode falls back to Interactive.
			var parameters = ParametersParser.ParseParameters<TestFeatures>(new[] { "Server;de-DE" });

			Assert.Equal(InstallationType.Interactive, parameters.InstallationType);
		}

		[Fact]
		public void UnknownFeatureOrMissingCultureFailsTheParse()
		{
			// Client is not a member of TestFeatures, so the parse rejects the whole argument.
			Assert.Throws<ArgumentException>(() => ParametersParser.ParseParameters<TestFeatures>(new[] { "Server,Client;en-US" }));
			// With no culture field, the parse throws ArgumentNullException rather than
			// ArgumentException.
			Assert.Throws<ArgumentNullException>(() => ParametersParser.ParseParameters<TestFeatures>(new[] { "Server" }));
		}
	}
}
