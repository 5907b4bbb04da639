/*
 * Pairs a step name, marked NotEmpty, with the WPF element that displays that step. Both are set
 * only by the constructor through private setters.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Enterprise.Common.Aop;

namespace Enterprise.Installation.PostInstallationWizard.ViewModel
{
	public sealed class IntermediateStepViewModel
	{
		public IntermediateStepViewModel([NotEmpty] string stepName, UIElement view)
		{
			StepName = stepName;
			View = view;
		}

		public string StepName { get; private set; }

		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Wpf type")]
		public UIElement View { get; private set; }
	}
}
