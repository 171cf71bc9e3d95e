/*
 * Shows working-time declarations in a single-choice Android ListView and exposes the user's
 * selection to the workflow engine. Attach creates the list on the UI thread, fills it through
 * UpdateAndRefresh, then lays it out and adds it to the parent. Each refresh replaces the adapter
 * with a new WorkingTimeDeclarationsAdapter built from GetListToDisplay. The nested adapter
 * inflates one row layout per item and fills its header, date and declaration fields, showing
 * selection by background gradient or bold header depending on the Android version.
 * GetSelectedItem reads the choice back from that adapter on the UI thread.
 */
using System;
using System.Collections.Generic;
using TorreRix.AndroidMobile.Tools;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.OS;
using TorreRix.Engine.Core;
using TorreRix.Engine.Controls;
using TorreRix.Engine;
using TorreRix.Engine.Tools;
using Android.Widget;
using Android.Content;
using TorreRix.AndroidMobile.Layout;
using Android.Views;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Controls.DispatchMobile;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.AndroidMobile.Controls
{
    using TorreRix.AndroidMobile.Forms;
	/// <summary>
	/// Liste des déclarations horaires
	/// </summary>
	[System.Xml.Serialization.XmlRoot("WorkingTimeDeclarationListBox", Namespace = "", IsNullable = false)]
	public class WorkingTimeDeclarationListBox : WorkingTimeDeclarationListBoxAbstract
	{
		/// <summary>
		/// Created in Attach, replaced with a new adapter on every refresh, disposed in Dettach.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		ListView control;

        /// <summary>
        /// Retourne l'élément sélectionné par l'utilisateur, ou null
        /// </summary>
        /// <returns></returns>
        protected override ViewModel GetSelectedItem()
        {
            // The lambda writes the result into this local, which is read after the UI-thread run
            // completes.
            var toReturn = default(ViewModel);
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                var adapter = control.Adapter as WorkingTimeDeclarationsAdapter;
                // Fails if no refresh has installed this adapter type yet; EnsureSuccess then
                // reports the failure with no workflow context.
                if (adapter == null)
                    throw new InvalidOperationException("this.control.Adapter as WorkingTimeDeclarationsAdapter is null");
                toReturn = adapter.GetSelectedItem();
            }, false).EnsureSuccess(null);
            return toReturn;
        }

		public override IWorkflowResponse Attach(AttachParameters parameters)
		{
			var parent = parameters.ParentSystemDependentControl;
			var parentView = parent as DispatchLinearLayout; // Par défaut, les controles sont contenus dans un DispatchLinearLayout
			if (parentView == null)
				throw new InvalidOperationException("parent as DispatchLinearLayout is null");
			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				control = new ListView(parentView.Context);
                // Single choice mode lets the adapter keep at most one selected row.
                control.ChoiceMode = ChoiceMode.Single;
			}, false);
			if (!response.Succeeded)
				return response;
			// Runs between the two UI-thread blocks: the ListView must already exist, and
			// UpdateAndRefresh does its own UI-thread marshalling.
			response = this.UpdateAndRefresh(parameters);
			if (!response.Succeeded)
				return response;
			// The list is laid out and attached to the parent only after a successful fill; any
			// earlier failure returns before this block runs.
			response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				this.SetLayouts(parameters.ParentWorkflowControl);
				parentView.AddView(control);
			}, false);
			if (!response.Succeeded)
				return response;
			return new WorkflowResponse(true);
		}

		protected override void Dettach(DettachParameters dettachParameters)
		{
			AndroidContext.Instance.RunOnUiThread(() => 
			{
				// Ceci est un arbre très profond de composants : le détruire permet de limiter la mémoire
				FlowControl.DisposeControl(ref control);
			}, false).EnsureSuccess(dettachParameters);
		}

		/// <summary>
		/// Met à jour le controle avec les liste contenu dans le contrôle d'entrée.
		/// </summary>
		protected override IWorkflowResponse UpdateAndRefresh(UpdateAndRefreshParameters parameters)
		{
            // Default result is success, which the hidden-control case returns unchanged.
            var toReturn = new WorkflowResponse(true) as IWorkflowResponse;
			var response = AndroidContext.Instance.RunOnUiThread(() =>
			{
				if (!this.ControlVisible)
					return;

                // With no ListView the list cannot be filled, so the response asks the engine to
                // stop the UI and reload the current form, while still counting as success.
                if (this.control == null)
                {
                    toReturn = new WorkflowResponse
                    {
                        StopUserInterface = true,
                        ReloadCurrentForm = true,
                        Succeeded = true
                    };
                    return;
                }

                // A new adapter is built from the current list on each call instead of updating
                // the existing one.
                this.control.Adapter = new WorkingTimeDeclarationsAdapter(this.control, this.GetListToDisplay(parameters), parameters.Engine);
			}, false);
			// A failed UI-thread run overrides whatever the lambda set.
			if (!response.Succeeded)
				toReturn = response;

			return toReturn;
		}

		#region IFlowControlEnabled

		protected override void SetActiveState(bool isEnabled, Engine.WorkflowContext workflowContext)
		{
			AndroidContext.Instance.RunOnUiThread(() =>
			{
				// Only the ListView's Enabled flag is set; failures go through EnsureSuccess with
				// the given context.
				control.Enabled = isEnabled;
			}, false).EnsureSuccess(workflowContext);
		}

		#endregion

		#region IFlowControl implementations

		[System.Xml.Serialization.XmlIgnore]
		public override object RootControl
		{
			get { return control; }
		}

		#endregion

		/// <summary>
		/// Binds ViewModel items to rows built from the WorkingTimeDeclarationListBoxItem layout
		/// through PresenterBaseClass.
		/// </summary>
		public class WorkingTimeDeclarationsAdapter : ListAdapterBaseClass<ViewModel, PresenterBaseClass>
		{
			public WorkingTimeDeclarationsAdapter(ListView listView, IList<ViewModel> items, WorkflowEngine workflowEngine) : base(listView, items, workflowEngine)
			{
			}
            /// <summary>
            /// Standard Xamarin constructor used when the runtime rebuilds the managed wrapper for
            /// an existing Java object.
            /// </summary>
            public WorkingTimeDeclarationsAdapter(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
            {

            }

            /// <summary>
            /// The item argument is ignored; every row starts from the same inflated layout and
            /// gets its data in FillView.
            /// </summary>
            protected override PresenterBaseClass CreateEmptyView(Context context, ViewModel unused, ViewGroup parent)
            {
                var toReturn = new PresenterBaseClass(context, parent, Resource.Layout.WorkingTimeDeclarationListBoxItem);
                return toReturn;
            }

            /// <summary>
            /// Views can be reused for different items, so every optional field is set or cleared
            /// on each call.
            /// </summary>
            protected override void FillView(PresenterBaseClass view, ViewModel item, bool isSelected)
            {
                var txtHeader = view.GetControl<TextView>(Resource.Id.txtHeader);
                var linearFond = view.GetControl<LinearLayout>(Resource.Id.linearFond);
                // From API 19 the selection is shown by a gradient background (Azure to
                // LightSkyBlue versus White to WhiteSmoke); below that only the header turns bold.
                if ((int)Build.VERSION.SdkInt >= 19)
                { //19 = Android 4.4 - Kitkat Détail des versions : https://www.bignerdranch.com/blog/which-ice-cream-sandwich-youre-lacking-version-code-name-and-api-level-mappings/
                    if (isSelected)
                        linearFond.Background = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[] { Color.Azure.ToArgb(), Color.LightSkyBlue.ToArgb() });
                    else
                        linearFond.Background = new GradientDrawable(GradientDrawable.Orientation.TopBottom, new[] { Color.White.ToArgb(), Color.WhiteSmoke.ToArgb() });
                }
                else
                {
                    txtHeader.SetTypeface(null, isSelected ? TypefaceStyle.Bold : TypefaceStyle.Normal);
                }
                // One text size for all fields: 9 converted by PixelToSp, then truncated to an
                // int.
                var textSize = (int)MathAndUnitTools.PixelToSp(9);

                txtHeader.SetTextAndVisibility(item.Header);
                txtHeader.TextSize = textSize;
                var txtDate = view.GetControl<TextView>(Resource.Id.txtDate);
                txtDate.TextSize = textSize;
                txtDate.SetTextAndVisibility(item.DeclarationDate);
                
                // Row contents depend on two conditions: without a declaration, every declaration
                // field is cleared; with one but empty Values, only the label is shown.
                if (item.HasDeclaration)
                {
                    var txtDeclaration = view.GetControl<TextView>(Resource.Id.txtDeclaration);
                    txtDeclaration.TextSize = textSize;
                    txtDeclaration.SetTextAndVisibility(item.Label);

                    if (!string.IsNullOrEmpty(item.Values))
                    {
                        var staticTitle = view.GetControl<TextView>(Resource.Id.txtDeclareValuesStaticTitle);
                        // Title is the translated label followed by a colon, shown only when there
                        // are declared values.
                        staticTitle.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.TimeManagement.DeclaredValues", Engine.CreateWorkflowContext()) + ":");
                        staticTitle.TextSize = textSize;
                        var txtNames = view.GetControl<TextView>(Resource.Id.txtDeclaredValueNames);
                        txtNames.SetTextAndVisibility(item.ValueNames);
                        txtNames.TextSize = textSize;
                        var txtValues = view.GetControl<TextView>(Resource.Id.txtDeclaredValues);
                        txtValues.SetTextAndVisibility(item.Values);
                        txtValues.TextSize = textSize;
                    }
                    else
                    {
                        // Each of the three value views is cleared with
                        // SetTextAndVisibility(null), so a reused row shows no earlier values.
                        var staticTitle = view.GetControl<TextView>(Resource.Id.txtDeclareValuesStaticTitle);
                        staticTitle.SetTextAndVisibility(null);
                        staticTitle.TextSize = textSize;

                        var txtNames = view.GetControl<TextView>(Resource.Id.txtDeclaredValueNames);
                        txtNames.SetTextAndVisibility(null);
                        txtNames.TextSize = textSize;

                        var txtValues = view.GetControl<TextView>(Resource.Id.txtDeclaredValues);
                        txtValues.SetTextAndVisibility(null);
                        txtValues.TextSize = textSize;
                    }
                }
                else
                {
                    // The declaration label is cleared as well, along with the title, names and
                    // values below.
                    var txtDeclaration = view.GetControl<TextView>(Resource.Id.txtDeclaration);
                    txtDeclaration.SetTextAndVisibility(null);
                    txtDeclaration.TextSize = textSize;
                    var staticTitle = view.GetControl<TextView>(Resource.Id.txtDeclareValuesStaticTitle);
                    staticTitle.SetTextAndVisibility(null);
                    staticTitle.TextSize = textSize;
                    // The names view is reset here too, so a recycled row shows no earlier names.
                    var txtNames = view.GetControl<TextView>(Resource.Id.txtDeclaredValueNames);
                    txtNames.SetTextAndVisibility(null);
                    txtNames.TextSize = textSize;
                    var txtValues = view.GetControl<TextView>(Resource.Id.txtDeclaredValues);
                    txtValues.SetTextAndVisibility(null);
                    txtValues.TextSize = textSize;
                }
            }
        }
	}
}
