/*
 * Builds the Android view tree for a workflow button and keeps it in step with the engine's text,
 * badge, colour and enabled-state updates. Attach marshals to the UI thread and builds a
 * FrameLayout root. It adds a RelativeLayout holding an optional pictogram and badge first, then
 * the full-size TextView label, so the label is drawn above them. The control, button and badge
 * fields are shared by all the setters. Every setter and Dettach run their view work through
 * AndroidContext.Instance.RunOnUiThread. Dettach disposes the three views; the null checks on
 * control and badge elsewhere guard calls that come after that or before Attach.
 */
using TorreRix.Engine.Controls;
using System;
using Android.Graphics;
using TorreRix.Engine.Core;
using TorreRix.AndroidMobile.Layout;
using TorreRix.Engine;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.AndroidMobile.Controls
{
    using TorreRix.AndroidMobile.Forms;
	/// <summary>
	/// Bouton
	/// </summary>
	[System.Xml.Serialization.XmlRoot("Button", Namespace = "", IsNullable = false)]
	public class Button : ButtonAbstract
	{
		/// <summary>
		/// Root view returned by RootControl and added to the parent; it holds the secondary
		/// container and the label, and carries the background colour and enabled state.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		FrameLayout control;

		/// <summary>
		/// Full-size label that shows the button text and receives the click handler.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		TextView button;

		/// <summary>
		/// Stays null unless BadgeText was non-empty during Attach, so every use must tolerate
		/// null.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		TextView badge;

		/// <summary>
		/// Pictogram height as a fraction of FontSize: with FontSize 20 the icon is requested at
		/// (int)(20 * 0.8) = 16.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		const double PictogramHeightRatio = 0.8d;

		#region IFlowControl implementations

		[System.Xml.Serialization.XmlIgnore]
		public override object RootControl
		{
			get { return control; }
		}

		[System.Xml.Serialization.XmlIgnore]
		public Color NativeTextColor
		{
			// Converts the engine's computed text colour to an Android Color; used for the label
			// and to tint single-colour pictograms.
			get { return ImageTools.GetColor(this.ComputedTextColor); }
		}

		public override void SetTooltip(string tooltip)
		{
			// L'interface ne le prend pas en charge
		}

		#endregion

		public override IWorkflowResponse Attach(AttachParameters parameters)
		{
			// The parent must be a DispatchLinearLayout, because its Context creates the views and
			// the root is added to it; any other parent fails fast.
			var parent = parameters.ParentSystemDependentControl;
			var parentView = parent as DispatchLinearLayout; // Par défaut, les controles sont dans un DispatchLinearLayout
			if (parentView == null)
				throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				control = new FrameLayout(parentView.Context);
				// Label fills the frame and centres its text; clicks are wired later by SetClick
				// through the Click event.
				button = new TextView(control.Context)
				{
					TextSize = parameters.Engine.Theme.ComputeFontSizeSp(this.FontSize),
					LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent),
					Gravity = GravityFlags.Center,
					Clickable = false,
					Focusable = false,
                    SoundEffectsEnabled = true
				};
                
                // The calls below depend on control already existing, so they must stay after its
                // creation and inside the UI-thread block.
                button.SetTextColor(this.NativeTextColor);
                this.SetDrawablesAndPadding(control);
                // Passing parameters as the workflow context; exceptions in this step are logged
                // as warnings rather than failing the attach.
                SetBadgeAndPicto(parameters.ParentWorkflowControl, parameters);
                this.InitButtonText(parameters);
                this.SetLayouts(parameters.ParentWorkflowControl);
				this.SetClick();

                // Added after the secondary container so the label sits on top of the pictogram
                // and badge in the FrameLayout.
                control.AddView(button);
				parentView.AddView(control);
			}, false);
			// A failed UI-thread run is returned as is; otherwise a fresh success response is
			// returned.
			if (!response.Succeeded)
				return response;
			return new WorkflowResponse(true);
		}

		protected override void Dettach(Engine.Controls.FlowControl.DettachParameters dettachParameters)
		{
			// Disposes all three views on the UI thread; failures are reported through
			// EnsureSuccess with the detach parameters.
			AndroidContext.Instance.RunOnUiThread(() => 
			{
				// Ceci est un arbre très profond de composants : le détruire permet de limiter la mémoire
				FlowControl.DisposeControl(ref control);
                FlowControl.DisposeControl(ref badge);
                FlowControl.DisposeControl(ref button);
			}, false).EnsureSuccess(dettachParameters);
		}

		protected override void SetButtonNotificationText(string text)
		{
			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				// Updates made while the control is hidden are dropped, not queued; a missing
				// badge silently ignores the text.
				if (!this.ControlVisible)
					return;
				if (this.badge != null)
					badge.Text = text;
			}, false);
			if (!response.Succeeded)
				WorkflowEngine.PlatformSpecific.LogError(null, "Echec de RunOnUiThread()", response.Error);
		}

		/// <summary>
		/// Same visibility rule as the notification text; UI-thread failures are only logged, never
		/// thrown to the caller.
		/// </summary>
		protected override void SetButtonText(string text)
		{
			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				if (!this.ControlVisible)
					return;
				button.Text = text;
			}, false);
			if (!response.Succeeded)
				WorkflowEngine.PlatformSpecific.LogError(null, "Echec de RunOnUiThread()", response.Error);
		}

		protected override void SetButtonBackgroundColor(int color)
		{
			// The workflow context is created before marshalling so the opacity and any error log
			// use the same context.
			var workflowContext = this.CreateWorkflowContext();
			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				// Colour alpha comes from the computed opacity, so the whole background fades with
				// it.
				var bgcolor = ImageTools.GetColor(color).SetAlpha((float)this.GetComputedOpacity(workflowContext));
				control.SetBackgroundColor(bgcolor);
                // Without an explicit badge text colour, the badge text reuses the button
                // background colour, including its alpha.
                badge?.SetTextColor(this.ComputedBadgeTextColor.HasValue ? ImageTools.GetColor(this.ComputedBadgeTextColor.Value) : bgcolor);
            }, false);
			if (!response.Succeeded)
				WorkflowEngine.PlatformSpecific.LogError(workflowContext, "Echec de RunOnUiThread()", response.Error);
		}

		private void SetPicto(RelativeLayout container, FlowControl parentControl, WorkflowContext workflowContext)
		{
            if (this.IconResource == EmbeddedMediasEnum.Aucun)
                return;

            var icon = new ImageButton(control.Context);
            var iconHeight = (int)(FontSize * PictogramHeightRatio);
            // Custom images load from IconPath through the engine; embedded ones are tinted with
            // the text colour unless the resource is flagged as full-colour, in which case no tint
            // is passed.
            var image = this.IconResource == EmbeddedMediasEnum.CustomImage
                ? ImageTools.GetImage(workflowContext.Engine, this.IconPath, iconHeight, true)
                : ImageTools.GetImage(this.IconResource, iconHeight, true, workflowContext, this.IconResource.IsColorFullImage() ? null : (int?)this.NativeTextColor);
            icon.SetImageAndVisibility(image, false);
            icon.SetBackgroundColor(Color.Transparent);
			RelativeLayout.LayoutParams layoutParams;
			// The icon fills its container only for a dock-filled button outside any magical
			// container, its own or its parent's, and without AutoSizeIcon; otherwise it wraps its
			// content.
			if (DockFill && !IsInsideMagicalContainer && (parentControl == null || !parentControl.IsInsideMagicalContainer) && !AutoSizeIcon)
				layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
			else
				layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			layoutParams.AddRule(LayoutRules.CenterVertical);
			// Scale type and horizontal rule are paired so the image is anchored to the same side
			// it is aligned to.
			switch (this.HorizontalIconAlignment)
			{
				case AlignementHorizontalEnum.Gauche:
					icon.SetScaleType(ImageView.ScaleType.FitStart);
					layoutParams.AddRule(LayoutRules.AlignParentLeft);
					break;
				case AlignementHorizontalEnum.Droite:
					icon.SetScaleType(ImageView.ScaleType.FitEnd);
					layoutParams.AddRule(LayoutRules.AlignParentRight);
					break;
				case AlignementHorizontalEnum.Centre:
					icon.SetScaleType(ImageView.ScaleType.FitCenter);
					layoutParams.AddRule(LayoutRules.CenterHorizontal);
					break;
				default:
					// Thrown before the icon is added; SetBadgeAndPicto catches it, so the badge
					// is skipped too and only a warning is logged.
					throw new NotSupportedException(string.Format("Unsupported pictogramme alignement : {0}", HorizontalIconAlignment));
			}
			icon.LayoutParameters = layoutParams;
			container.AddView(icon);
		}

		private void SetBadge(RelativeLayout container)
		{
			if (string.IsNullOrEmpty(this.BadgeText))
				return;
			this.badge = new TextView(control.Context);
            badge.SetTypeface(null, TypefaceStyle.Bold);
            badge.SetBackgroundResource(Resource.Drawable.round);
            // Minimum width is twice FontSize converted to sp, which keeps short badge text in a
            // round shape.
            var minSize = (int)TorreRix.Engine.Tools.MathAndUnitTools.PixelToSp(FontSize * 2);
            badge.SetMinWidth(minSize);
			var layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
			layoutParams.AddRule(LayoutRules.CenterVertical);
			// Anchored right and centred vertically, ten dip from the edge, above any
			// right-aligned pictogram added earlier in the same container.
			layoutParams.AddRule(LayoutRules.AlignParentRight);
			layoutParams.RightMargin = GetPixelsFromDip.Ten;
            badge.LayoutParameters = layoutParams;
			// Badge text is 70% of FontSize truncated before conversion: FontSize 20 gives
			// PixelToSp(14).
			badge.TextSize = (float)TorreRix.Engine.Tools.MathAndUnitTools.PixelToSp((int)(FontSize * 0.7f));
			badge.Gravity = GravityFlags.Center;
			badge.Clickable = false;
			container.AddView(badge);
		}

		private void SetBadgeAndPicto(FlowControl parentControl, WorkflowContext workflowContext)
		{
			try
			{
                if (this.control == null) // Le bouton serait déjà détruit ?
                    return;
				// One RelativeLayout filling the frame holds both extras; the pictogram is added
				// before the badge.
				var secondaryContainer = new RelativeLayout(control.Context)
				{
					LayoutParameters = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent)
				};
				control.AddView(secondaryContainer);
				this.SetPicto(secondaryContainer, parentControl, workflowContext);
				this.SetBadge(secondaryContainer);
			}
			catch (Exception ex)
			{
				WorkflowEngine.PlatformSpecific.LogWarn(workflowContext, "Button::SetBadgeAndPicto() " + ex.GetDetailedMessage(), ex);
			}
		}

		private void SetLayouts(FlowControl parentControl)
		{
            if (this.control == null) // Le bouton serait déjà détruit ?
		        return;
            // Initialisation du control principal
            this.control.LayoutParameters = this.GetLinearLayout();
			// Surcharge éventuelle de la taille du bouton
			if (this.IsInsideMagicalContainer)
			{
                // The container dictates the size, so the fixed-height, percentage and dock rules
                // below are skipped.
                AutoFillPanel.SetMagicContainerPropertiesToChildElement(parentControl, this);
                // En cas de container Magique, le control doit hériter de la taille proposée par le container.
                return;
			}

            // Ici, ce n'est pas le cas : le contrôle peut encore surcharger la taille.
            if (this.ComputedFixedHeight.HasValue && this.ComputedFixedHeight.Value > 0)
			{
				// On force la taille
				this.ControlHeight = this.ComputedFixedHeight.Value;
				return;
			}

			// Percentage of the window height: WindowHeight 1000 and 25% give ControlHeight 250.
			if (this.ComputedHeightPercent.HasValue && this.ComputedHeightPercent > 0)
			{
				// On force la taille en pourcentage
				this.ControlHeight = (int)((FlowForm.WindowHeight / 100d) * this.ComputedHeightPercent);
				return;
			}

			// On précise qu'on doit occuper autant de place que possible
			if (this.DockFill)
				this.ControlHeight = ViewGroup.LayoutParams.MatchParent;
			else
				((LinearLayout.LayoutParams)control.LayoutParameters).Weight = 0f;
		}

		private void SetClick()
		{
            if (this.control != null)
            {
                // The handler hands DoClick to MiscTools.RunTask labelled "Bouton clic" instead of
                // running it inside the UI event.
                this.button.Click += (sender, e) =>
                {
                    MiscTools.RunTask(() =>
                    {
                        this.DoClick();
                    }, "Bouton clic");
                };
            }
        }

        #region IFlowControlEnabled

        protected override void SetActiveState(bool isEnabled, Engine.WorkflowContext workflowContext)
        {
            AndroidContext.Instance.RunOnUiThread(() => 
            {
                // Only the root frame's Enabled flag changes; the label and badge are left as they
                // are.
                control.Enabled = isEnabled;
            }, false).EnsureSuccess(workflowContext);
        }

        #endregion
    }
}
