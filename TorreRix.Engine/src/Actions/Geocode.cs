/*
 * Workflow action that takes an address string from ResolveVariable, geocodes it with
 * AddressTypeFilters.CheckAddressHere using the configured cartographer, and copies the resulting
 * address into the pickup fields, the delivery fields or both on the current frame. Its settings
 * are XML attributes. Validate rejects an undefined source or destination and rejects
 * background-job submission. RunCore can open a busy section before the work and closes any busy
 * section it holds in a finally block. ApplyDestinationContext picks which of the two fill methods
 * run.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ViewModels.Input.Mutualized;
using TorreRix.Engine.ViewModels.Mutualized;
using Newtonsoft.Json;

namespace TorreRix.Engine.Actions
{
    [XmlInclude(typeof(Geocode.DestinationGeocodageEnum))]
    [XmlInclude(typeof(Geocode.SourceGeocodageEnum))]
    [XmlRoot("Geocode", Namespace="", IsNullable=false)]
    public sealed partial class Geocode : ProcessAction
    {
        private SourceGeocodageEnum _geocodingSource;
        private DestinationGeocodageEnum _geocodingDestination;
        private CartographySourceEnum _cartographer;
        private Boolean _autoWaitScreen;

        /// <summary>
        /// NonDefini is the constructor default. Validate rejects it, and ApplyDestinationContext
        /// throws NotSupportedException for it.
        /// </summary>
        public enum DestinationGeocodageEnum {
            NonDefini,
            ContexteEnlevement,
            ContexteLivraison,
            ContexteEnlevementEtLivraison
        }

        /// <summary>
        /// NonDefini is the constructor default and is rejected by Validate.
        /// </summary>
        public enum SourceGeocodageEnum {
            NonDefini,
            VariableUtilisateur1,
            VariableUtilisateur2,
            VariableUtilisateur3,
            VariableTemplate1,
            VariableTemplate2,
            VariableTemplate3,
            ContexteEnlevement,
            ContexteLivraison
        }


        [XmlAttribute]
        public SourceGeocodageEnum GeocodingSource { get => _geocodingSource; set => _geocodingSource = value; }

        [XmlAttribute]
        public DestinationGeocodageEnum GeocodingDestination { get => _geocodingDestination; set => _geocodingDestination = value; }

        /// <summary>
        /// With DefaultValue, XmlSerializer leaves the attribute out when it equals GoogleMaps. The
        /// constructor sets the same value, so a document without the attribute reads back as
        /// GoogleMaps.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(CartographySourceEnum.GoogleMaps)]
        public CartographySourceEnum Cartographer { get => _cartographer; set => _cartographer = value; }

		/// <summary>
		/// False is also the bool field default, so an omitted attribute and a written false give
		/// the same result.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public bool AutoWaitScreen { get => _autoWaitScreen; set => _autoWaitScreen = value; }

		public Geocode()
        {

            GeocodingSource = SourceGeocodageEnum.NonDefini;
            GeocodingDestination = DestinationGeocodageEnum.NonDefini;
            Cartographer = CartographySourceEnum.GoogleMaps;
        }

        internal sealed partial class BusyScreenContext : ViewStateBase
        {
			/// <summary>
			/// Set only when RunCore opens a busy section itself. It is closed in RunCore's finally
			/// block.
			/// </summary>
			private IBusySection _busySection;

			public IBusySection BusySection { get => _busySection; set => _busySection = value; }
		}

		internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            Geocode.BusyScreenContext auto;
			// An auto wait screen already in the variable bag is reused as is, and no new section
			// is opened here. If it is a BusyScreenContext with a BusySection, the finally block
			// below still closes that section.
			auto = context.GetVariableBag().GetAutoWaitScreen() as Geocode.BusyScreenContext;
			if (auto == null)
			{
				// The new context is tied to the variable bag. A busy section is opened only when
				// AutoWaitScreen is true.
				auto = new Geocode.BusyScreenContext(context.GetVariableBag());
				if (AutoWaitScreen) {
					IWorkflowResponse<IBusySection> r = WorkflowEngine.PlatformSpecific.CreateBusySection(context);
					auto.BusySection = r.Data;
					// When the platform asks to suspend, the response is returned before the try
					// block starts, so the finally block does not close the section that was just
					// created.
					if ((bool)r.SuspendProcess == true)
						return r;
				}
			}
			try
			{
				var addressVariable = ResolveVariable(context);

				// A failed resolution, or a null, empty or whitespace address, returns the
				// resolution response unchanged. In the blank case Succeeded can be true, so the
				// action ends without geocoding and without writing any field.
				if (addressVariable.Succeeded == false || addressVariable.Data.IsNullOrWhiteSpace())
					return addressVariable;
				
				// The Data of this response is the MutualizedAddressViewModel that is passed on to
				// ApplyDestinationContext.
				var geocodingResponse = AddressTypeFilters.CheckAddressHere(addressVariable.Data, Cartographer, context);

				// A geocoding failure is passed through as is, and no frame field has been written
				// at that point.
				if (geocodingResponse.Succeeded == false)
					return geocodingResponse;

                // This call can throw for NonDefini or an unknown destination. The finally block
                // still runs in that case.
                ApplyDestinationContext(context, geocodingResponse.Data, GeocodingDestination);
                
                return new WorkflowResponse { Succeeded = true };
            }
            finally
			{ 
				if (auto.BusySection != null)
 					auto.BusySection.Close();	
			}
        }

		internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            // The checks run in a fixed order: source, then destination, then background job. Only
            // the first failing check's message is returned.
            if (GeocodingSource == SourceGeocodageEnum.NonDefini)
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = WorkflowResources.SourceGeocodageIndefiniePourAction };

            if (GeocodingDestination == DestinationGeocodageEnum.NonDefini)
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = WorkflowResources.DestinationGeocodageIndefiniePourAction };

            // BackgroundJob is inherited from ProcessAction. An action that is otherwise valid
            // still fails when it is marked for background submission.
            if (BackgroundJob)
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = WorkflowResources.ProprieteIneligibleSoumissionArriereplan };

            return base.Validate(context);
        }
        
        /// <summary>
        /// Name and the four complements are written only when they are not blank, so existing
        /// frame values stay in place. For example, a complement of "  " leaves
        /// ComplementAdresse2Enlevement untouched. Street number, street, both address lines, zip
        /// code, city and country are always written, even when they are null or empty. The
        /// coordinates go through SetNumeric.
        /// </summary>
        static internal void FillPickupAddress(WorkflowContext context,  MutualizedAddressViewModel address)
        {
            if (address.Name.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.NomEnlevement, address.Name);
            
            context.GetCurrentFrame().SetText(ElementMetierEnum.NumeroRueEnlevement, address.StreetNumber);
			context.GetCurrentFrame().SetText(ElementMetierEnum.RueEnlevement, address.StreetName);
			context.GetCurrentFrame().SetText(ElementMetierEnum.Adresse1Enlevement, address.AddressLine1);
			context.GetCurrentFrame().SetText(ElementMetierEnum.Adresse2Enlevement, address.AddressLine2);

            if (address.AddressComplement1.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.ComplementAdresse1Enlevement, address.AddressComplement1);

            if (address.AddressComplement2.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.ComplementAdresse2Enlevement, address.AddressComplement2);

            if (address.AddressComplement3.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.ComplementAdresse3Enlevement, address.AddressComplement3);

            if (address.AddressComplement4.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.ComplementAdresse4Enlevement, address.AddressComplement4);

            context.GetCurrentFrame().SetText(ElementMetierEnum.CodePostalEnlevement, address.ZipCode);
			context.GetCurrentFrame().SetText(ElementMetierEnum.VilleEnlevement, address.City);
			context.GetCurrentFrame().SetText(ElementMetierEnum.PaysEnlevement, address.Country);
			context.GetCurrentFrame().SetNumeric(ElementMetierEnum.LongitudeEnlevement, address.Longitude);
			context.GetCurrentFrame().SetNumeric(ElementMetierEnum.LatitudeEnlevement, address.Latitude);
        }
        
        /// <summary>
        /// Writes the same fields as FillPickupAddress to the delivery elements, using the same
        /// rule for blank values: name and complements are skipped when blank, and everything else
        /// is overwritten.
        /// </summary>
        static internal void FillDeliveryAddress(WorkflowContext context, MutualizedAddressViewModel address)
        {
            if (address.Name.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.NomLivraison, address.Name);
            
            context.GetCurrentFrame().SetText(ElementMetierEnum.NumeroRueLivraison, address.StreetNumber);
			context.GetCurrentFrame().SetText(ElementMetierEnum.RueLivraison, address.StreetName);
			context.GetCurrentFrame().SetText(ElementMetierEnum.Adresse1Livraison, address.AddressLine1);
			context.GetCurrentFrame().SetText(ElementMetierEnum.Adresse2Livraison, address.AddressLine2);

            if (address.AddressComplement1.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.ComplementAdresse1Livraison, address.AddressComplement1);

            if (address.AddressComplement2.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.ComplementAdresse2Livraison, address.AddressComplement2);

            if (address.AddressComplement3.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.ComplementAdresse3Livraison, address.AddressComplement3);

            if (address.AddressComplement4.IsNullOrWhiteSpace() == false)
                context.GetCurrentFrame().SetText(ElementMetierEnum.ComplementAdresse4Livraison, address.AddressComplement4);

            context.GetCurrentFrame().SetText(ElementMetierEnum.CodePostalLivraison, address.ZipCode);
			context.GetCurrentFrame().SetText(ElementMetierEnum.VilleLivraison, address.City);
			context.GetCurrentFrame().SetText(ElementMetierEnum.PaysLivraison, address.Country);
			context.GetCurrentFrame().SetNumeric(ElementMetierEnum.LongitudeLivraison, address.Longitude);
			context.GetCurrentFrame().SetNumeric(ElementMetierEnum.LatitudeLivraison, address.Latitude);
        }
        
        /// <summary>
        /// For ContexteEnlevementEtLivraison, the pickup fields are filled first and the delivery
        /// fields second, both from the same address object.
        /// </summary>
        static internal void ApplyDestinationContext(WorkflowContext context, MutualizedAddressViewModel address, DestinationGeocodageEnum destination)
        {
            switch (destination)
            {
                case DestinationGeocodageEnum.ContexteEnlevement:
                    FillPickupAddress(context, address);
                    break;
                case DestinationGeocodageEnum.ContexteLivraison:
                    FillDeliveryAddress(context, address);
                    break;
                case DestinationGeocodageEnum.ContexteEnlevementEtLivraison:
                    FillPickupAddress(context, address);
                    FillDeliveryAddress(context, address);
                    break;
                default:
                    // NonDefini, and any integer cast to the enum outside its declared members,
                    // ends here. Nothing has been written to the frame when this exception is
                    // thrown.
                    throw new NotSupportedException("Type de contexte non supporté: " + destination);
            }
        }
    }
}
