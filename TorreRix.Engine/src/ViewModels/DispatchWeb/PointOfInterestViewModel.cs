/*
 * Wraps a POIFamily, keeps the original object for internal use and exposes its family id and
 * name. The constructor rejects a null family before it copies anything, and the string form of
 * the view model is the id.
 */
using System;
using TorreRix.Engine.Context.API.DispatchWeb;
using TorreRix.Engine.API.DispatchWeb;
using System.Globalization;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
	public sealed class PointOfInterestViewModel
		: ViewModelBase
	{
		internal PointOfInterestViewModel
		(
			POIFamily pointOfInterestFamily,
			WorkflowContext workflowContext
		)
			:base(workflowContext)
		{
			if (pointOfInterestFamily == null)
				throw new ArgumentNullException("pointOfInterestFamily");

			PointOfInterestFamily = pointOfInterestFamily;

			Id = pointOfInterestFamily.FamilyId;
			Nom = pointOfInterestFamily.Name;			
		}

		public override String ToString()
		{
			// The invariant culture keeps the text independent of the current culture's number
			// settings, such as its negative sign.
			return this.Id.ToString(CultureInfo.InvariantCulture);
		}

		public Int32 Id { get; set; }
		public String Nom { get; set; }

		internal POIFamily PointOfInterestFamily { get; private set; }
	}
}
