using System.Xml.Serialization;
using Android.Views;
using TorreRix.AndroidMobile.Forms;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;
using Exception = Java.Lang.Exception;

namespace TorreRix.AndroidMobile.Controls
{
	/// <summary>
	/// A form control that uses padding to put specified space between the previous and next form controls
	/// </summary>
	[XmlRootAttribute("VerticalSpace", Namespace = "", IsNullable = false)]
	public class VerticalSpace : VerticalSpaceAbstract
	{
		[XmlIgnore] View control;

		public override IWorkflowResponse Attach(FlowControl.AttachParameters parameters)
		{
			IWorkflowResponse response;

			// Only a DispatchLinearLayout parent is accepted; anything else throws instead of
			// returning a failed response.
			var parent = parameters.ParentSystemDependentControl as DispatchLinearLayout;
			if (parent == null)
			{
				throw new System.InvalidOperationException("parent as DispatchLinearLayout is null");
			}

			// create a UI thread response
			response = AndroidContext.Instance.RunOnUiThread(() =>
				{
					// The view is created and added on the UI thread because Android views may
					// only be touched there.
					control = new View(parent.Context);

					// set the height, width, padding, etc...
					SetLayouts();

					// add the control to the owner (aka parent) layout
					parent.AddView(control);
				}
			);

			// if the parent GUI thread response was NOT successful, return it
			if (!response.Succeeded)
			{
				// return response
				return response;
			}

			// return success
			return new WorkflowResponse(true);
		}

		protected override void Dettach(FlowControl.DettachParameters dettachParameters)
		{
			AndroidContext.Instance.RunOnUiThread(() => FlowControl.DisposeControl(ref control)
			).EnsureSuccess(dettachParameters);
			return;
		}

		/// <summary>
		/// FixedHeight takes priority over HeightPercent; with neither set, a default of three dip
		/// is used.
		/// </summary>
		private void SetLayouts()
		{
			if (!string.IsNullOrEmpty(FixedHeight))
			{
				// FixedHeight is used directly as pixels, so "20" gives a gap 20 pixels tall.
				control.LayoutParameters = new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, (ParsingTools.ParseInt32(FixedHeight, true)));
			}
			else if (!string.IsNullOrEmpty(HeightPercent))
			{
				// HeightPercent is a share of the window height, for example 10 percent of a 1920
				// pixel window gives 192 pixels.
				control.LayoutParameters = new Android.Widget.FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, (int)((FlowNumeric)(FlowForm.WindowHeight / 100d) * (FlowNumeric)HeightPercent));
			}
			else
			{
				control.LayoutParameters = this.GetLinearLayout(GetPixelsFromDip.Three);
			}
		}

		[XmlIgnore]
		public override object RootControl
		{
			get
			{
				return control;
			}
		}
	}
}
