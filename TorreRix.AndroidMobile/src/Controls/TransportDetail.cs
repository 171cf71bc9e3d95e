/*
 * Shows the details of a transport mission as a ListView placed inside a DispatchLinearLayout that
 * the workflow supplies. Attach creates the list on the UI thread, then runs UpdateAndRefresh to
 * fetch the view models and bind them through MissionDetailAdapter, and finally sets layouts and
 * adds the list to its parent, returning at the first failed workflow response. UpdateAndRefresh
 * does nothing while the control is hidden, and asks for a form reload if the list was disposed in
 * between. The nested adapter builds one row layout per ViewModel and fills its header, vehicle,
 * pickup, delivery, service, packaging and customer sections. Each section is hidden when its data
 * is empty, and click handlers are wired for map, navigation, phone, email and parent-order
 * actions.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using TorreRix.AndroidMobile.Adapters;
using TorreRix.AndroidMobile.Layout;
using TorreRix.AndroidMobile.Tools;
using TorreRix.Engine;
using TorreRix.Engine.Controls;
using TorreRix.Engine.Tools;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.DispatchMobile;
using Engine = TorreRix.Engine;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.Controls.DispatchMobile;
using Android.Graphics;
using Android.Text.Method;

namespace TorreRix.AndroidMobile.Controls
{
    /// <summary>
    /// Control to show all information about a mission
    /// </summary>
    [XmlRoot("TransportDetail", Namespace = "", IsNullable = false)]
    public class TransportDetail : TransportDetailAbstract
    {
        /// <summary>
        /// Parent container captured in Attach; kept so the list can be added to it once layouts
        /// are set.
        /// </summary>
        [XmlIgnore]
        private DispatchLinearLayout controlParentView;

        /// <summary>
        /// ListView owned by this control: created in CreateControl, given an adapter in
        /// UpdateAndRefresh and disposed in Dettach, so it can be null outside that span.
        /// </summary>
        [XmlIgnore]
        private ListView control;

        /// <summary>
        /// Hands the ListView to the workflow framework; null before Attach has created it.
        /// </summary>
        [XmlIgnore]
        public override object RootControl => control;

        /// <summary>
        /// Bottom margin for this control, exposed through DefaultMarginBottom.
        /// </summary>
        private const int ControlMarginBottom = 5;

        /// <summary>
        /// Overrides the base default so layout setup uses ControlMarginBottom for this control.
        /// </summary>
        protected override int DefaultMarginBottom => ControlMarginBottom;

        #region Public methods

        /// <summary>
        /// Runs three steps in a fixed order. The ListView must exist before UpdateAndRefresh sets
        /// its adapter, and layouts are applied before AddView puts the list into the parent.
        /// Throws InvalidOperationException when the parent is not a DispatchLinearLayout. Each
        /// step yields a workflow response, and a failed one is returned as-is so the later steps
        /// do not run.
        /// </summary>
        public override IWorkflowResponse Attach(Engine.Controls.FlowControl.AttachParameters parameters)
        {
            //Affectation du containeur parent
            controlParentView = parameters.ParentSystemDependentControl as DispatchLinearLayout;

            //Vérifications
            if (controlParentView == null)
                throw new InvalidOperationException("parent as DispatchLinearLayout is null");

            //Création du controle
            IWorkflowResponse createControlResponse = AndroidContext.Instance.RunOnUiThread(() => CreateControl(controlParentView.Context));
            // If creation failed the list may not exist, so binding and adding are skipped.
            if (!createControlResponse.Succeeded)
                return createControlResponse;
                        
            // Attach parameters are cast and passed on as refresh parameters, so the first binding
            // uses the engine they carry. A response that succeeds while also asking for a form
            // reload still lets Attach go on, because only Succeeded is checked.
            IWorkflowResponse updateAndRefreshResponse = UpdateAndRefresh((Engine.Controls.FlowControl.UpdateAndRefreshParameters)parameters);
            if (!updateAndRefreshResponse.Succeeded)
                return updateAndRefreshResponse;

            //Mise en place du layout et ajout du controle au parent
            IWorkflowResponse setLayoutAndAddControlResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                //Mise en place du layout
                this.SetLayouts(parameters.ParentWorkflowControl);

                //Ajout du controle au parent
                controlParentView.AddView(control);
            });
            // A failure while setting layouts or adding the view is returned without reporting
            // success.
            if (!setLayoutAndAddControlResponse.Succeeded)
                return setLayoutAndAddControlResponse;

            // Reached only when creation, first refresh and insertion all succeeded.
            return new WorkflowResponse(FlowBoolean.True);
        }

        #endregion



        #region Methodes privées

        /// <summary>
        /// Create the listview control
        /// </summary>
        /// <param name="context">The androdi context</param>
        private void CreateControl(Context context)
        {
            // Built with the parent view's context so it can be added to that parent.
            this.control = new ListView(context);
            // The list keeps no checked item; actions come from click listeners inside each row
            // instead.
            this.control.ChoiceMode = ChoiceMode.None;
        }

        #endregion

        #region Contrôle

        /// <summary>
        /// Disposes the list on the UI thread and passes the response to EnsureSuccess together
        /// with the detach parameters.
        /// </summary>
        protected override void Dettach(Engine.Controls.FlowControl.DettachParameters dettachParameters)
        {
            //Remove control from view
            AndroidContext.Instance.RunOnUiThread(() =>
            {
                // The field is passed by ref so the helper can clear it; UpdateAndRefresh tests
                // for a null list to detect a detached control.
                DisposeControl(ref this.control);
            }).EnsureSuccess(dettachParameters);
        }

        #region Mise à jour du controle

        /// <summary>
        /// Fetches the rows and binds a new MissionDetailAdapter on the UI thread. The lambda
        /// writes its outcome into toReturn, which is read after RunOnUiThread returns.
        /// </summary>
        protected override IWorkflowResponse UpdateAndRefresh(Engine.Controls.FlowControl.UpdateAndRefreshParameters parameters)
        {
            // Default result, kept when ControlVisible is false and nothing is bound.
            IWorkflowResponse toReturn = new WorkflowResponse(FlowBoolean.True);

            // The visibility check, data fetch and adapter assignment all run inside this single
            // UI-thread action.
            IWorkflowResponse refreshResponse = AndroidContext.Instance.RunOnUiThread(() =>
            {
                //Si le conteneur n'est pas visible, ne pas faire la mise à jour
                if (!ControlVisible)
                    return;

                //Récupération des informations à afficher au format ViewModelBase
                var refreshResult = GetListToDisplay(parameters);
                // A failed fetch is handed back unchanged and the current adapter is left in
                // place.
                if (!refreshResult.Succeeded)
                {
                    // Overwrites the default success so the caller sees why the fetch failed.
                    toReturn = refreshResult;
                    return;
                }

                //Le contrôle a pu être détaché entre temps
                if (this.control == null)
                {
                    // The list was disposed after the data was fetched. The result still succeeds
                    // but tells the workflow to stop the interface and reload the current form,
                    // instead of binding to a missing list.
                    toReturn = new WorkflowResponse()
                    {
                        StopUserInterface = FlowBoolean.True,
                        ReloadCurrentForm = FlowBoolean.True,
                        Succeeded = FlowBoolean.True
                    };
                    // Leaves the lambda before the adapter line, which would otherwise dereference
                    // the null list.
                    return;
                }

                #region Binding de la liste
                //Attache de la liste de points coté Android
                this.control.Adapter = new MissionDetailAdapter(this.control, refreshResult.Data, parameters.Engine);
                #endregion
            });
            // A failure of the UI-thread call itself replaces any result set inside the lambda.
            if (!refreshResponse.Succeeded)
                toReturn = refreshResponse;

            // Either the default success, the fetch failure, the reload request or the UI-thread
            // failure.
            return toReturn;
        }

        #endregion

        #endregion

        #region Class

		/// <summary>
		/// Adapter that turns each ViewModel into one row built from row_transport_detail. FillView
		/// stores the item and calls the section fillers one after another. Each filler looks up
		/// its views by id and either fills them with text, size and listeners or sets them Gone,
		/// so a row shows only the parts its data provides.
		/// </summary>
		public class MissionDetailAdapter : TorreRix.AndroidMobile.Tools.ListAdapterBaseClass<ViewModel, TorreRix.AndroidMobile.Tools.PresenterBaseClass>
		{
		    /// <summary>
		    /// Holds the last item filled.
		    /// </summary>
		    private ViewModel viewModel;

            #region Constructor

            /// <summary>
            /// Parameterless constructor forwarded to the base adapter.
            /// </summary>
            public MissionDetailAdapter()
                : base()
            {
                //Do nothing
            }

            /// <summary>
            /// Constructor used by UpdateAndRefresh: the target list, the rows and the workflow
            /// engine are all given to the base adapter.
            /// </summary>
            public MissionDetailAdapter(ListView listView, System.Collections.Generic.IList<ViewModel> items, WorkflowEngine workflowEngine)
                : base(listView, items, workflowEngine)
            {
                //Do nothing
            }

            /// <summary>
            /// Constructor taking a JNI handle and an ownership mode, forwarded to the base class
            /// as Xamarin.Android does when it wraps an existing Java object.
            /// </summary>
            public MissionDetailAdapter(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
                //Do nothing
            }

            #endregion

            /// <summary>
            /// Create an empty view
            /// </summary>
            /// <param name="context">The android context</param>
            /// <param name="_">View model for the row</param>
            /// <param name="parent">View group parent</param>
            /// <returns>Empty element</returns>
            protected override PresenterBaseClass CreateEmptyView(Context context, ViewModel _, ViewGroup parent)
            {
                // Every row uses the same layout whatever its view model, which is why the model
                // parameter is discarded.
                return new PresenterBaseClass(context, parent, TorreRix.AndroidMobile.Resource.Layout.row_transport_detail);
            }

            /// <summary>
            /// Fill the given view with the given item
            /// </summary>
            /// <param name="view">The view to fill</param>
            /// <param name="item">The element where we take the data to fill the view</param>
            /// <param name="isSelected">Is current item selected</param>

            protected override void FillView(PresenterBaseClass view, ViewModel item, bool isSelected)
            {
                // A null view or item throws instead of leaving a half-filled row.
                if (view == null)
                    throw new ArgumentNullException("view", "MissionDetails : View is null");

                // viewModel always holds the item most recently filled; each call overwrites it.
                this.viewModel = item ?? throw new ArgumentNullException("item", "MissionDetails : ViewModel is null");
                // One workflow context per row, shared by every filler for translations, images
                // and the actions run on click.
                var workflowContext = this.viewModel.CreateWorkflowContext();

                // Header and vehicle sections come first; the pickup and delivery containers below
                // are filled by the same method.
                FillHeaderControls(view, item, workflowContext);
                FillVehicleControls(view, item, workflowContext);

                // Pickup and delivery containers are looked up in the row, then searched by the
                // shared point filler.
                var pickupViewContainer = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_PickupLinearLayout);
                if (item.PickupPoint != null)
                {
                    // false: the pickup section never shows the parent-order link.
                    FillViewPickupAndDeliveryControls(pickupViewContainer, item.PickupPoint, item, false, workflowContext);
                }
                else
                {
                    // No pickup point: the whole pickup container is hidden.
                    pickupViewContainer.Visibility = ViewStates.Gone;
                }

                // The delivery container is the only one that can show the parent-order link.
                var deliveryViewContainer = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_DeliveryLinearLayout);
                if (item.DeliveryPoint != null)
                {
                    // ShowParentOrderButton decides whether the delivery section offers the link
                    // to the initial transport.
                    FillViewPickupAndDeliveryControls(deliveryViewContainer, item.DeliveryPoint, item, item.ShowParentOrderButton, workflowContext);
                }
                else
                {
                    // No delivery point: the whole delivery container is hidden.
                    deliveryViewContainer.Visibility = ViewStates.Gone;
                }

                // Service, packaging and customer sections do not depend on the pickup or delivery
                // results.
                FillServiceControls(view, item,workflowContext);
                FillPackagingControls(view, item, workflowContext);
                FillCustomerControls(view, item, workflowContext);
            }

       		/// <summary>
       		/// Fills the row header: background colour, header text, air waybill line, return label
       		/// and order comments. For example, AirWaybillNumber "123" is shown as the translated
       		/// label followed directly by "123"; a null, empty or whitespace number passes ""
       		/// instead.
       		/// </summary>
       		private void FillHeaderControls(Android.Views.View view, ViewModel item, WorkflowContext workflowContext)
        	{
            	// Change le fond de couleur
            	LinearLayout backgroundColor = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_ContainerHeaderBackground);
            	// The colour comes from the view model and is converted through
            	// ImageTools.GetColor.
            	backgroundColor.SetBackgroundColor(ImageTools.GetColor(item.BackgroundColor));

            	// Header
            	Android.Widget.TextView header = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_Header);
				header.SetTextAndVisibility(item.Header);
           	 	// Sizes are held as pixel values and converted to sp through PixelToSp, which
           	 	// takes a FlowNumeric.
           	 	header.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);

				// AirWaybillNumber
            	Android.Widget.TextView airWaybillNumber = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_AirWaybill);
           	 	// The label and the number are joined with no separator added here.
           	 	airWaybillNumber.SetTextAndVisibility(!string.IsNullOrWhiteSpace(item.AirWaybillNumber) ? EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Attributes.AirWaybillNumberBis", workflowContext) + item.AirWaybillNumber: "");
             	// Uses the same header size as the main header text.
             	airWaybillNumber.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);
                     
            	// Label retour
            	Android.Widget.TextView sendBackTextView = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_SendBack);
            	// The return label is shown only for items with SendBack set; otherwise it is
            	// hidden.
            	if (!item.SendBack)
                	sendBackTextView.Visibility = ViewStates.Gone;
            	else
            	{
              	  sendBackTextView.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderReturnLabelFontSize);
			  	  // The Localization tag inside the braces is resolved against this row's workflow
			  	  // context by ReplaceTags.
			  	  sendBackTextView.SetTextAndVisibility(WorkflowEngine.ReplaceTags("{Localization.Dispatch.Web.Shipment.WithReturn}", workflowContext));
            	}

            	//Remarques de la commande
            	if (item.Comments != null && item.Comments.Count > 0)
            	{
                	// The comments list is optional in the layout, so a missing view just skips
                	// this part.
                	ListView listComments = view.GetViewById<ListView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_Comments);
                	if (listComments != null)
                	{
                    	// Separators are removed so the comments read as one block.
                    	listComments.RemoveSeparatorBetweenItems();

                    	// Comments use StringListViewAdapter here, while the other lists in this
                    	// row use BaseListViewAdapter.
                    	var commentAdapter = new StringListViewAdapter(view.Context, item.Comments);
                    	listComments.Adapter = commentAdapter;
                    	// Called after the adapter is set, since the height is based on the rows
                    	// that adapter supplies.
                    	listComments.SetHeightBasedOnChildren();
                    
	                }
    	        }
            	else
            	{
                	// With no comments the adapter is cleared so the list does not keep lines from
                	// an earlier fill of this view.
                	ListView listComments = view.GetViewById<ListView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_Comments);
                	if (listComments != null)
                    	listComments.Adapter = null;
            	}
        	}

			/// <summary>
			/// Hides the whole vehicle container when HasVehicle is false. Otherwise each line is
			/// shown only when its own code or registration is non-empty; the trailer title and
			/// trailer line both follow TrailerCode, and the second-driver title and line both
			/// follow HandlerCode. For example, VehicleCode "V1" with a null VehicleLabel shows "V1
			/// - ".
			/// </summary>
			private void FillVehicleControls(Android.Views.View view, ViewModel item, WorkflowContext workflowContext)
	        {
				//Cacher les informations de véhicule(s)
	            if (!item.HasVehicle)
	            {
	                // Returning here skips every lookup below, since none of those views can show.
	                view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_VehicleContainer).Visibility = ViewStates.Gone;
	                return;
	            }
	            
				//Véhicule
	            Android.Widget.TextView vehicleTitle = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_VehicleTitle);
	            // The vehicle title is shown whenever HasVehicle is true, even if every vehicle
	            // line below is hidden.
	            vehicleTitle.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.BusinessEntities.Vehicle.Vehicle", workflowContext));
	            vehicleTitle.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);

	            Android.Widget.TextView vehicleCodeAndDescription = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_VehicleCodeAndLabel);
	            // Code and label share one line, so an empty code hides the label as well.
	            if (!string.IsNullOrEmpty(item.VehicleCode))
	            {
	                vehicleCodeAndDescription.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
	                vehicleCodeAndDescription.SetTextAndVisibility(item.VehicleCode + " - " + item.VehicleLabel);
	            }
	            else
	                vehicleCodeAndDescription.Visibility = ViewStates.Gone;

	            // Registration is shown on its own line, independently of the code line.
	            Android.Widget.TextView vehicleRegistration = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_VehicleRegistration);
	            if (!string.IsNullOrEmpty(item.VehicleRegistration))
	            {
	                vehicleRegistration.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
	                vehicleRegistration.SetTextAndVisibility(item.VehicleRegistration);
	            }
	            else
	                vehicleRegistration.Visibility = ViewStates.Gone;

				//Remorque
	            Android.Widget.TextView trailerTitle = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_TrailerTitle);
	            // The trailer title depends on the trailer code, not on any other trailer field.
	            if (!string.IsNullOrEmpty(item.TrailerCode))
	            {
	                trailerTitle.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);
	                trailerTitle.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.BusinessEntities.Vehicle.Trailer", workflowContext));
	            }
	            else
	                trailerTitle.Visibility = ViewStates.Gone;

	            Android.Widget.TextView trailerCodeAndDescription = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_TrailerCodeAndLabel);
	            // Same test as the title, so title and line are shown or hidden together.
	            if (!string.IsNullOrEmpty(item.TrailerCode))
	            {
	                trailerCodeAndDescription.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
	                trailerCodeAndDescription.SetTextAndVisibility(item.TrailerCode + " - " + item.TrailerLabel);
	            }
	            else
	                trailerCodeAndDescription.Visibility = ViewStates.Gone;

	            // The trailer registration is tested on its own and can show without the trailer
	            // title.
	            Android.Widget.TextView trailerRegistration = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_TrailerRegistration);
	            if (!string.IsNullOrEmpty(item.TrailerRegistration))
	            {
	                trailerRegistration.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
	                trailerRegistration.SetTextAndVisibility(item.TrailerRegistration);
	            }
	            else
	                trailerRegistration.Visibility = ViewStates.Gone;
	            
				//Chauffeur 2
	            Android.Widget.TextView driver2Title = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_Driver2Title);
	            // The second driver is read from the Handler fields of the view model.
	            if (!string.IsNullOrEmpty(item.HandlerCode))
	            {
	                driver2Title.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);
	                driver2Title.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.BusinessEntities.Driver.SecondDriver", workflowContext));
	            }
	            else
	                driver2Title.Visibility = ViewStates.Gone;

	            // Same HandlerCode test as the title, so both appear together.
	            Android.Widget.TextView driver2CodeAndDescription = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_Driver2CodeAndLabel);
	            if (!string.IsNullOrEmpty(item.HandlerCode))
	            {
	                driver2CodeAndDescription.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
	                driver2CodeAndDescription.SetTextAndVisibility(item.HandlerCode + " - " + item.HandlerLabel);
	            }
	            else
	                driver2CodeAndDescription.Visibility = ViewStates.Gone;
	        }

			/// <summary>
			/// Fills the customer name, reference list and orderer block, then the customer EDI
			/// parameters. The customer title and name are shown or hidden together based on
			/// CustomerLabel. The orderer block is shown only when HasOrderer is set; inside it,
			/// name, three phones and email are each shown only when non-empty.
			/// </summary>
			private void FillCustomerControls(Android.Views.View view, ViewModel item, WorkflowContext workflowContext)
			{
				//Client
	            Android.Widget.TextView titleCustomer = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_CustomerTitle);
	            Android.Widget.TextView customerLabel = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_CustomerName);
	            // The title is translated only when there is a customer name to go under it.
	            if (!string.IsNullOrEmpty(item.CustomerLabel))
	            {
	                titleCustomer.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.BusinessEntities.Customer.Customer", workflowContext));
	                titleCustomer.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);

	                customerLabel.SetTextAndVisibility(item.CustomerLabel);
	                customerLabel.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
	            }
	            else
	            {
	                customerLabel.Visibility = ViewStates.Gone;
	                titleCustomer.Visibility = ViewStates.Gone;
	            }

				//Référence
	            ListView listReferences = view.GetViewById<ListView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_ReferenceListView);
	            // A null or empty reference list hides the list view itself rather than clearing
	            // its adapter.
	            if (item.References != null && item.References.Count > 0)
	            {
	                listReferences.RemoveSeparatorBetweenItems();
	                var refAdapter = new BaseListViewAdapter(view.Context, item.References);
	                listReferences.Adapter = refAdapter;
	                listReferences.SetHeightBasedOnChildren();
	            }
	            else
	                listReferences.Visibility = ViewStates.Gone;

				//Orderer
	            var containerOrderer = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_OrdererContainer);
	            // HasOrderer gates the whole block; the individual fields are tested again below.
	            if (item.HasOrderer)
	            {
	                Android.Widget.TextView ordererName = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_OrdererName);
	                if (!string.IsNullOrEmpty(item.OrdererName))
	                {
	                    ordererName.SetTextAndVisibility(item.OrdererName);
	                    ordererName.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
	                }
	                else
	                    ordererName.Visibility = ViewStates.Gone;

	                // The three phone panels reuse one sub-row layout with the same ids, so each
	                // number and image is found inside its own panel instead of in the whole row.
	                var portableFlowPanel1 = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.Org_MissionDetail_OrdererPhone1);
	                Android.Widget.TextView ordererPhone1 = portableFlowPanel1.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneNumber);
	                Android.Widget.ImageView ordererPhone1Image = portableFlowPanel1.GetViewById<Android.Widget.ImageView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneImage);
	                this.SetContactPhone(item.OrdererPhone1, ordererPhone1, ordererPhone1Image, workflowContext);
	                
					var portableFlowPanel2 = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.Org_MissionDetail_OrdererPhone2);
	                Android.Widget.TextView ordererPhone2 = portableFlowPanel2.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneNumber);
	                // ordererPhone1Image now holds the image of the second panel.
	                ordererPhone1Image = portableFlowPanel2.GetViewById<Android.Widget.ImageView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneImage);
	                this.SetContactPhone(item.OrdererPhone2, ordererPhone2, ordererPhone1Image, workflowContext);
	                    
					var portableFlowPanel3 = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.Org_MissionDetail_OrdererPhone3);
	                Android.Widget.TextView ordererPhone3 = portableFlowPanel3.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneNumber);
	                // The same image variable is reassigned to the third panel's image.
	                ordererPhone1Image = portableFlowPanel3.GetViewById<Android.Widget.ImageView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneImage);
	                this.SetContactPhone(item.OrdererPhone3, ordererPhone3, ordererPhone1Image, workflowContext);

	                // The email image and text are looked up in the whole row, not inside a panel.
	                Android.Widget.ImageView ordererEmailImage = view.GetViewById<Android.Widget.ImageView>(TorreRix.AndroidMobile.Resource.Id.ImageView_MissionDetail_Contact_Mail_Contact);
	                Android.Widget.TextView ordererEmail = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.TextView_MissionDetail_Mail);
	                if (!string.IsNullOrEmpty(item.OrdererEmail))
	                {
	                    // The email icon is loaded from the embedded media for this row's context.
	                    ordererEmailImage.SetImageAndVisibility(ImageTools.GetImage(EmbeddedMediasEnum.Email, workflowContext));
	                    ordererEmail.SetTextAndVisibility(item.OrdererEmail);
	                    ordererEmail.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);

	                    // The listener captures this row's item and workflow context, so a click
	                    // sends to the address shown when the row was filled.
	                    ordererEmail.SetOnClickListener(new ClickListener(() =>
	                    {
	                        // The send is handed to MiscTools.RunTask under the name "send email"
	                        // instead of running in the click handler itself.
	                        MiscTools.RunTask(() =>
	                        {
	                            WorkflowEngine.PlatformSpecific.SendEmailTo(item.OrdererEmail, workflowContext); //Lancer l'envoie de l'email
	                        }, "send email");
	                    }));
	                }
	                else
	                {
	                    ordererEmailImage.Visibility = ViewStates.Gone;
	                    ordererEmail.Visibility = ViewStates.Gone;
	                }
	            }
	            else
	            {
	                //Il n'y a pas d'orderer à afficher
	                containerOrderer.Visibility = ViewStates.Gone;
	            }

	            // Called on every fill, whether or not an orderer was shown.
	            this.FillCustomerEdiParametersControls(view, item, workflowContext);
			}

			/// <summary>
			/// Shows the customer EDI parameters with a translated title when
			/// HasCustomerCustomParameters is true; otherwise hides the title and the list. Only
			/// the flag is tested, and CustomerCustomParamters is then handed straight to the
			/// adapter.
			/// </summary>
			private void FillCustomerEdiParametersControls(Android.Views.View view, ViewModel item, WorkflowContext workflowContext)
			{
	            Android.Widget.TextView customerEdiParameterTitle = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_EdiParametersCustomerTitle);
	            ListView listCustomParams = view.GetViewById<ListView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_EdiParametersCustomerListView);
	            if (item.HasCustomerCustomParameters)
	            {
	                // Separators are removed before binding, as in the other inner lists of this
	                // row.
	                listCustomParams.RemoveSeparatorBetweenItems();
	                customerEdiParameterTitle.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.BusinessEntities.EDI.EDIParameters", workflowContext));
	                customerEdiParameterTitle.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);
	                var adapter = new BaseListViewAdapter(view.Context, item.CustomerCustomParamters);
	                listCustomParams.Adapter = adapter;
	                // Height is set after binding so the list takes the size of its new rows.
	                listCustomParams.SetHeightBasedOnChildren();
	            }
	            else
	            {
	                customerEdiParameterTitle.Visibility = ViewStates.Gone;
	                listCustomParams.Visibility = ViewStates.Gone;
	            }
	        }

			/// <summary>
			/// Shows the packaging block unless there are no packages and the short detail is off.
			/// With UseShortPackagesDetail set, ShortPackagesDetail is listed even when Packages is
			/// empty; otherwise each package goes through PackageDetailListViewAdapter. Then the
			/// total quantity, the size title and the sizes by unit follow.
			/// </summary>
			private void FillPackagingControls(Android.Views.View view, ViewModel item, WorkflowContext workflowContext)
			{
				//Colis
	            LinearLayout containerPackages = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_ContainerPackages);
	            // Example: Packages empty and UseShortPackagesDetail false hides the block;
	            // Packages empty and the flag true keeps it.
	            if (item.Packages.IsCollectionNullOrEmpty() && !item.UseShortPackagesDetail)
	            {
	                containerPackages.Visibility = ViewStates.Gone;
	                return;
	            }
	            
				//Titre
	            Android.Widget.TextView title = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_PackagesTitle);
	            title.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.Packing.Basics.Packing", workflowContext));
	            title.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);

	            //Affiche les données
	            ListView listPackages = view.GetViewById<ListView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_PackagesListView);
	            // Separators are removed before either adapter is set.
	            listPackages.RemoveSeparatorBetweenItems();

	            // The short detail takes priority over the full package list whenever the flag is
	            // set.
	            if (item.UseShortPackagesDetail)
	            {
	                var adapterPackages = new BaseListViewAdapter(view.Context, item.ShortPackagesDetail);
	                listPackages.Adapter = adapterPackages;
	            }
	            else
	            {
	                // Full detail: one row per package through the package-specific adapter.
	                var adapter = new PackageDetailListViewAdapter(view.Context, item.Packages);
	                listPackages.Adapter = adapter;
	            }
	            // Applied after either adapter, so the height matches the rows just bound.
	            listPackages.SetHeightBasedOnChildren();

	            //Quantité
	            Android.Widget.TextView totalQuatity = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_TotalQuantity);
	            // F2 always prints two decimals in the current culture. For example, a quantity of
	            // 3 shows as the translated label followed by " : 3.00".
	            totalQuatity.SetTextAndVisibility(string.Format("{0} : {1:F2}", EmbeddedLocalization.GetTranslation("Dispatch.Shared.Units.Quantity", workflowContext), item.PackageQuantity));
	            totalQuatity.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);

	            //Taille totale
	            Android.Widget.TextView sizeByUnitTitle = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_SizeByUnitTitle);
	            // The size title is shown even when no sizes by unit follow.
	            sizeByUnitTitle.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.Packing.Attributes.TotalSizeByUnit", workflowContext));
	            sizeByUnitTitle.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);

	            //Taille totale par UM
	            if (item.SizesByUnit != null && item.SizesByUnit.Count > 0)
	            {
	                // Sizes by unit are bound only when there is at least one and the view exists
	                // in the layout; otherwise the list is left as it is.
	                var sizeByUnitListView = view.GetViewById<ListView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_SizesByUnitListView);
	                if (sizeByUnitListView != null)
	                {
	                    sizeByUnitListView.RemoveSeparatorBetweenItems();
	                    // This list uses the small font and dark green text, unlike the other
	                    // inner lists.
	                    var sizeByUnitAdapter = new BaseListViewAdapter(view.Context, item.SizesByUnit, StandardFontSizeEnum.SmallFont, Android.Graphics.Color.DarkGreen);
	                    sizeByUnitListView.Adapter = sizeByUnitAdapter;
	                    sizeByUnitListView.SetHeightBasedOnChildren();
	                }
	            }
	        }

			/// <summary>
			/// Shows the service block when ServiceLabel is not null: title, label, buying price,
			/// payment mode, cash-on-delivery detail and the service EDI parameters. Only null is
			/// tested here, so an empty label still shows the block. Each optional line inside is
			/// hidden when its string is empty.
			/// </summary>
			private void FillServiceControls(Android.Views.View view, ViewModel item, WorkflowContext workflowContext)
			{
				// The container is fetched first because it is hidden only in the no-service
				// branch.
				var container = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_ServiceContainer);
				if (item.ServiceLabel != null)
				{
					Android.Widget.TextView serviceTitle = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_ServiceTitle);
					serviceTitle.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.BusinessEntities.Service.Service", workflowContext));
					serviceTitle.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);

					Android.Widget.TextView serviceLabel = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_ServiceLabel);
					serviceLabel.SetTextAndVisibility(item.ServiceLabel);
					serviceLabel.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);

					Android.Widget.TextView buyingPageDetail = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_ServiceBuyingPrice);
					// The buying price line is hidden when empty.
					if (!string.IsNullOrEmpty(item.BuyingPriceDetail))
					{
						buyingPageDetail.SetTextAndVisibility(item.BuyingPriceDetail);
						buyingPageDetail.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
					}
					else
					{
						buyingPageDetail.Visibility = ViewStates.Gone;
					}

					Android.Widget.TextView paymentMode = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_PaymentMode);
					// The payment mode line is shown only for a non-empty cash-on-delivery payment
					// mode.
					if (!string.IsNullOrEmpty(item.CashOnDeliveryPaymentMode))
					{
						paymentMode.SetTextAndVisibility(item.CashOnDeliveryPaymentMode);
						paymentMode.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
					}
					else
					{
						paymentMode.Visibility = ViewStates.Gone;
					}

					Android.Widget.TextView cashOnDeliveryDetail = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_CashOnDeliveryDetail);
					// The cash-on-delivery detail is tested on its own, independently of the
					// payment mode.
					if (!string.IsNullOrEmpty(item.CashOnDeliveryDetail))
					{
						cashOnDeliveryDetail.SetTextAndVisibility(item.CashOnDeliveryDetail);
						cashOnDeliveryDetail.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
					}
					else
					{
						cashOnDeliveryDetail.Visibility = ViewStates.Gone;
					}

					//Custom parameter
					FillServiceCustomEdiParameters(view, item, workflowContext);
				}
				else
				{
					//Il n'y a pas de service à afficher
					container.Visibility = ViewStates.Gone;
					// The payment mode and cash-on-delivery views are also hidden by id, in
					// addition to the container.
					view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_PaymentMode).Visibility = ViewStates.Gone;
					view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_CashOnDeliveryDetail).Visibility = ViewStates.Gone;
				}
			}

			/// <summary>
			/// Shows the service EDI parameters when HasServiceCustomParameters is true. The title
			/// is shown from the flag alone, and the list is bound only when ServiceCustomParamters
			/// is not null; otherwise the list is hidden. When the flag is false both title and
			/// list are hidden.
			/// </summary>
			private void FillServiceCustomEdiParameters(Android.Views.View view, ViewModel item, WorkflowContext workflowContext)
			{
				Android.Widget.TextView titleEdiParameter = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_ServiceParameterTitle);
				ListView serviceCustomParamList = view.GetViewById<ListView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_ServiceParameterListView);
				if (item.HasServiceCustomParameters)
				{
					// The same translation key as the customer EDI title.
					titleEdiParameter.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.BusinessEntities.EDI.EDIParameters", workflowContext));
					titleEdiParameter.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);

					// With the flag set but no list, the title stays visible above a hidden list.
					if (item.ServiceCustomParamters != null)
					{

						serviceCustomParamList.RemoveSeparatorBetweenItems();
						var serviceCustomAdapter = new BaseListViewAdapter(view.Context, item.ServiceCustomParamters);
						serviceCustomParamList.Adapter = serviceCustomAdapter;
						// Sized after binding, like the other inner lists.
						serviceCustomParamList.SetHeightBasedOnChildren();
					}
					else
					{
						// Hides only the list; the title set above stays visible.
						serviceCustomParamList.Visibility = ViewStates.Gone;
					}
				}
				else
				{
					titleEdiParameter.Visibility = ViewStates.Gone;
					serviceCustomParamList.Visibility = ViewStates.Gone;
				}
			}

            /// <summary>
            /// Fills one pickup or delivery container. view is that container, so every id is
            /// looked up inside it; both containers use the same ids. Header, address, map link,
            /// coordinates, navigation, contact and phones are set in turn, then comments and the
            /// optional parent-order link.
            /// </summary>
            private void FillViewPickupAndDeliveryControls(Android.Views.View view, PointViewModel pointViewModel, ViewModel item, bool showFragmentParentButton, WorkflowContext workflowContext)
            {
                // SetHeader throws when the point is null, before any other helper reads it.
                SetHeader(view, pointViewModel);
                SetAdressInformations(view, pointViewModel);
                SetCartoLink(view, pointViewModel, workflowContext);
                SetLatitudeLongitude(view, pointViewModel);
                SetNavIcon(view, item, pointViewModel, workflowContext);
                SetContact(view, pointViewModel);
                SetPhoneControls(view, pointViewModel, workflowContext);

                //Remarques
                if (pointViewModel.Comments != null && pointViewModel.Comments.Count > 0)
                {
                    // The PickupComments id is used for both pickup and delivery, since each
                    // lookup stays within its own container.
                    var commentsListView = view.GetViewById<ListView>(TorreRix.AndroidMobile.Resource.Id.PickupComments);
                    commentsListView.RemoveSeparatorBetweenItems();
                    var commentAdapter = new BaseListViewAdapter(view.Context, pointViewModel.Comments);
                    commentsListView.Adapter = commentAdapter;
                    commentsListView.SetHeightBasedOnChildren();
                }             
                else
                {
                    // With no comments the adapter is cleared so the list shows nothing from an
                    // earlier fill.
                    view.GetViewById<ListView>(TorreRix.AndroidMobile.Resource.Id.PickupComments).Adapter = null;
                }

                //Parent Order
                Android.Widget.TextView fragmentParentButton = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_FragmentParent);
                // Only true for the delivery container when the item asks for the parent-order
                // button.
                if (showFragmentParentButton)
                {
                    fragmentParentButton.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.TransportOrder.Actions.Fragment.InitialTransport", workflowContext));
                    fragmentParentButton.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderActionsLabelFontSize);
                    // LinkMovementMethod and the underline flag make the text look like a link;
                    // the click itself comes from the listener below.
                    fragmentParentButton.MovementMethod = LinkMovementMethod.Instance;
                    fragmentParentButton.PaintFlags = PaintFlags.UnderlineText;

                    // The listener captures this row's item, so a click opens the parent of the
                    // order shown in this row.
                    fragmentParentButton.SetOnClickListener(new ClickListener(() =>
                    {
                        MiscTools.RunTask(() =>
                        {
                            // This passes the item of the row the link was set up on.
                            DoShowParentOrderClick(item);
                        }, "Parent ordre clic");

                    }));
                }
                else
                {
                    // Hidden for pickup and for any delivery without the button.
                    fragmentParentButton.Visibility = ViewStates.Gone;
                }
            }

            /// <summary>
            /// Throws Resources.NotFoundException for a null point.
            /// </summary>
            private static void SetHeader(Android.Views.View view, PointViewModel pointViewModel)
            {
                if (pointViewModel == null)
                    throw new Android.Content.Res.Resources.NotFoundException("MissionDetails : PointViewModel is null");

                Android.Widget.TextView actionAndDate = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_Header);
                // Size is set before the text, using the header font size.
                actionAndDate.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderHeaderFontSize);
                // A null ActionAndDate hides the header, so a recycled row shows no earlier one.
                actionAndDate.SetTextAndVisibility(pointViewModel.ActionAndDate); //Affiche l'entête d'informations
            }

            /// <summary>
            /// Sets the two full address lines and up to four address complements. Complement n is
            /// shown only when the list has more than n entries and entry n is non-empty. For
            /// example, ["A", "", "C"] shows complement 1 as "A", hides 2, shows 3 as "C" and hides
            /// 4.
            /// </summary>
            private static void SetAdressInformations(Android.Views.View view, PointViewModel pointViewModel)
            {
                Android.Widget.TextView mainAddressField1 = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.TextView_MissionDetail_Adresse1);
                if (!string.IsNullOrEmpty(pointViewModel.FullAddressLine1))
                {
                    mainAddressField1.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    mainAddressField1.SetTextAndVisibility(pointViewModel.FullAddressLine1);
                }

                Android.Widget.TextView mainaddressField2 = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.TextView_MissionDetail_Adresse2);
                if (!string.IsNullOrEmpty(pointViewModel.FullAddressLine2))
                {
                    mainaddressField2.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    mainaddressField2.SetTextAndVisibility(pointViewModel.FullAddressLine2);
                }

                Android.Widget.TextView address1 = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.AddressComplement1);
                // The count test comes before the index, so a short or null list never reads past
                // its end.
                if (pointViewModel.AddressComplements != null && pointViewModel.AddressComplements.Count > 0 && !string.IsNullOrEmpty(pointViewModel.AddressComplements[0]))
                {
                    address1.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    address1.SetTextAndVisibility(pointViewModel.AddressComplements[0]);
                }
                else
                    address1.Visibility = ViewStates.Gone;

                Android.Widget.TextView address2 = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.AddressComplement2);
                // Needs at least two entries before reading index 1.
                if (pointViewModel.AddressComplements != null && pointViewModel.AddressComplements.Count > 1 && !string.IsNullOrEmpty(pointViewModel.AddressComplements[1]))
                {
                    address2.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    address2.SetTextAndVisibility(pointViewModel.AddressComplements[1]);
                }
                else
                    address2.Visibility = ViewStates.Gone;

                Android.Widget.TextView address3 = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.AddressComplement3);
                // Needs at least three entries before reading index 2.
                if (pointViewModel.AddressComplements != null && pointViewModel.AddressComplements.Count > 2 && !string.IsNullOrEmpty(pointViewModel.AddressComplements[2]))
                {
                    address3.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    address3.SetTextAndVisibility(pointViewModel.AddressComplements[2]);
                }
                else
                    address3.Visibility = ViewStates.Gone;

                Android.Widget.TextView address4 = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.AddressComplement4);
                // Needs at least four entries; entries past index 3 are never shown.
                if (pointViewModel.AddressComplements != null && pointViewModel.AddressComplements.Count > 3 && !string.IsNullOrEmpty(pointViewModel.AddressComplements[3]))
                {
                    address4.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    address4.SetTextAndVisibility(pointViewModel.AddressComplements[3]);
                }
                else
                    address4.Visibility = ViewStates.Gone;
            }

            /// <summary>
            /// Shows a translated "see on map" label, not the link itself, when GoogleMapsLink is
            /// non-empty; otherwise hides it. A click parses the link and starts an ACTION_VIEW
            /// intent from the main activity.
            /// </summary>
            private static void SetCartoLink(Android.Views.View view, PointViewModel pointViewModel, WorkflowContext workflowContext)
            {
                Android.Widget.TextView mapLink = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.MissionDetail_MapLink);
                if (!string.IsNullOrEmpty(pointViewModel.GoogleMapsLink))
                {
                    mapLink.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    mapLink.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.Cartography.Actions.SeeOnMap", workflowContext));
                    mapLink.SetOnClickListener(new ClickListener(() =>
                    {
                        // The link is parsed at click time from the captured point.
                        Android.Net.Uri uri = Android.Net.Uri.Parse(pointViewModel.GoogleMapsLink);
                        Android.Content.Intent intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                        // Started from the main activity held by AndroidContext, not from the
                        // row's own context.
                        AndroidContext.Instance.MainActivity.StartActivity(intent);
                    }));
                }
                else
                    mapLink.Visibility = ViewStates.Gone;
            }

            /// <summary>
            /// Latitude and longitude are strings and each is shown on its own line only when
            /// non-empty.
            /// </summary>
            private static void SetLatitudeLongitude(Android.Views.View view, PointViewModel pointViewModel)
            {
                Android.Widget.TextView latitude = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.TextView_MissionDetail_Latitude);
                if (!string.IsNullOrEmpty(pointViewModel.Latitude))
                {
                    latitude.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    latitude.SetTextAndVisibility(pointViewModel.Latitude);
                }
                else
                    latitude.Visibility = ViewStates.Gone;

                Android.Widget.TextView longitude = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.TextView_MissionDetail_Longitude);
                // Longitude is tested independently, so one coordinate can show without the other.
                if (!string.IsNullOrEmpty(pointViewModel.Longitude))
                {
                    longitude.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    longitude.SetTextAndVisibility(pointViewModel.Longitude);
                }
                else
                    longitude.Visibility = ViewStates.Gone;
            }

            /// <summary>
            /// Acts only when ShowNavigationIcon is true: it makes the go-to layout visible, sets
            /// its icon and translated label, and wires a click that runs DoNavigationIconClick for
            /// this item and point. When the flag is false the layout is left as the layout file or
            /// an earlier fill set it.
            /// </summary>
            private static void SetNavIcon(Android.Views.View view, ViewModel item, PointViewModel pointViewModel, WorkflowContext workflowContext)
            {
                //GoThere
                if (item.ShowNavigationIcon)
                {
                    var navigateToLinearLayout = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.GoToLinearLayout);
                    // Each required view is checked and a missing one throws ArgumentNullException
                    // naming it.
                    if (navigateToLinearLayout == null)
                        throw new ArgumentNullException("navigateToLinearLayout", "MissionDetails : control navigateToLinearLayout is null");

                    var navigateToImageView = view.GetViewById<ImageView>(TorreRix.AndroidMobile.Resource.Id.goToImageView);
                    if (navigateToImageView == null)
                        throw new ArgumentNullException("navigateToImageView", "MissionDetails : control navigateToImageView is null");

                    var navigateToTextView = view.GetViewById<TextView>(TorreRix.AndroidMobile.Resource.Id.goToTextView);
                    if (navigateToTextView == null)
                        throw new ArgumentNullException("navigateToTextView", "MissionDetails : control navigateToTextView is null");

                    // Made visible explicitly, since the layout can start hidden.
                    navigateToLinearLayout.Visibility = ViewStates.Visible;
                    // The converted size is truncated to an int; for example 14.7 sp becomes 14.
                    int fontSize = (int)MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);

                    //Icone GoTo
                    navigateToImageView.SetImageAndVisibility(ImageTools.GetImage(EmbeddedMediasEnum.Navigation, 9, true, workflowContext));

                    //Label goTo
                    navigateToTextView.SetTextAndVisibility(EmbeddedLocalization.GetTranslation("Dispatch.Mobile.Action.GoThere", workflowContext));
                    // Assigned after the text, using the truncated size.
                    navigateToTextView.TextSize = fontSize;

                    //Go To onClick
                    navigateToLinearLayout.SetOnClickListener(new ClickListener(() =>
                    {
                        MiscTools.RunTask(() =>
                        {
                            // Runs through MiscTools.RunTask with both the item and the point
                            // captured at fill time.
                            DoNavigationIconClick(item, pointViewModel);
                        }, "navigateToTextView");
                    }));
                }
            }

            /// <summary>
            /// The contact name line is shown only when non-empty.
            /// </summary>
            private static void SetContact(Android.Views.View view, PointViewModel pointViewModel)
            {
                Android.Widget.TextView contact = view.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.TextView_MissionDetail_Adresse_Contact);
                if (!string.IsNullOrEmpty(pointViewModel.Contact))
                {
                    contact.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);
                    contact.SetTextAndVisibility(pointViewModel.Contact);
                }
                else
                    contact.Visibility = ViewStates.Gone;
            }

            /// <summary>
            /// Fills the three contact phone panels of a pickup or delivery container. Each panel
            /// reuses the sub-row ids, so the number and image are looked up inside that panel
            /// before SetContactPhone fills or hides them.
            /// </summary>
            private void SetPhoneControls(Android.Views.View view, PointViewModel pointViewModel, WorkflowContext workflowContext)
            {
                var portableFlowPanel1 = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.Org_MissionDetail_Phone1);
                Android.Widget.TextView contactPhone = portableFlowPanel1.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneNumber);
                Android.Widget.ImageView phoneImage = portableFlowPanel1.GetViewById<Android.Widget.ImageView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneImage);
                this.SetContactPhone(pointViewModel.ContactPhone, contactPhone, phoneImage,workflowContext);

                var portableFlowPanel2 = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.Org_MissionDetail_Phone2);
                Android.Widget.TextView contactPhone2 = portableFlowPanel2.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneNumber);
                // phoneImage is reassigned to the second panel's image before the call.
                phoneImage = portableFlowPanel2.GetViewById<Android.Widget.ImageView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneImage);
                this.SetContactPhone(pointViewModel.ContactPhone2, contactPhone2, phoneImage,workflowContext);

                var portableFlowPanel3 = view.GetViewById<LinearLayout>(TorreRix.AndroidMobile.Resource.Id.Org_MissionDetail_Phone3);
                Android.Widget.TextView contactPhone3 = portableFlowPanel3.GetViewById<Android.Widget.TextView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneNumber);
                // phoneImage is reassigned to the third panel's image.
                phoneImage = portableFlowPanel3.GetViewById<Android.Widget.ImageView>(TorreRix.AndroidMobile.Resource.Id.SubRow_MissionDetails_Phone_PhoneImage);
                this.SetContactPhone(pointViewModel.ContactPhone3, contactPhone3, phoneImage,workflowContext);
            }

            /// <summary>
            /// Fills or hides one phone sub-row. Both views must exist or ArgumentNullException is
            /// thrown. A non-empty number gets the phone icon, the number text, a click that calls
            /// it through the platform layer and, on newer systems, a gradient background. An empty
            /// or null number hides both views.
            /// </summary>
            private void SetContactPhone(string contactPhone, Android.Widget.TextView contactPhoneTextView, Android.Widget.ImageView phoneImageViewmage, WorkflowContext workflowContext)
            {
                if (contactPhoneTextView == null)
                    throw new ArgumentNullException("contactPhoneTextView", "MissionDetails : control contactPhoneTextView is null");

                if (phoneImageViewmage == null)
                    throw new ArgumentNullException("phoneImageViewmage", "MissionDetails : control phoneImageViewmage is null");

                // Null and empty numbers both take the hide branch.
                if (!string.IsNullOrEmpty(contactPhone))
                {
                    phoneImageViewmage.SetImageAndVisibility(ImageTools.GetImage(EmbeddedMediasEnum.Phone, workflowContext));
                    contactPhoneTextView.SetTextAndVisibility(contactPhone);
                    contactPhoneTextView.TextSize = MathAndUnitTools.PixelToSp((FlowNumeric)TransportOrderAdditionnalInformationFontSize);

                    // The number is captured, so a click dials the value shown when the row was
                    // filled.
                    contactPhoneTextView.SetOnClickListener(new ClickListener(() =>
                        {
                            MiscTools.RunTask(() =>
                            {
                                // The call is handed to the platform-specific layer through
                                // MiscTools.RunTask.
                                WorkflowEngine.PlatformSpecific.CallPhoneNumber(contactPhone, workflowContext);
                            }, "Call contact");
                        }));

                    // The build version is read at run time, so older devices keep the default
                    // background.
                    if ((int)global::Android.OS.Build.VERSION.SdkInt >= 19)
                    {
                        //API 19 et postérieurs, on change le dégradé du background d'une cellule
                        var gd = new Android.Graphics.Drawables.GradientDrawable();
                        // Colours go from white on the left to light blue on the right, as set by
                        // the orientation below.
                        var colors = new int[] { (int)Android.Graphics.Color.White, (int)Android.Graphics.Color.LightBlue };
                        gd.SetOrientation(Android.Graphics.Drawables.GradientDrawable.Orientation.LeftRight);
                        gd.SetColors(colors);
                        contactPhoneTextView.Background = gd;
                    }
                }
                else
                {
                    phoneImageViewmage.Visibility = ViewStates.Gone;
                    contactPhoneTextView.Visibility = ViewStates.Gone;
                }
            }
        }

        #endregion
    }
}
