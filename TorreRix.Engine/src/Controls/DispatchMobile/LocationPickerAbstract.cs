using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using Newtonsoft.Json;
using TorreRix.Engine.Actions;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.EnumEx;
using TorreRix.Engine.Exceptions;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.ViewModels;
using TorreRix.Engine.ViewModels.Mutualized;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Controls.DispatchMobile
{
	/// <summary>
	/// Représente un composant d'affichage d'une carte permettant de visualiser une adresse.
	/// </summary>
	[XmlInclude(typeof(AdresseDestinationEnum))]
	[XmlInclude(typeof(SourceCentrerCarteEnum))]
	public abstract partial class LocationPickerAbstract : FlowControl, IOptionalValueControl, IMapControl
	{
		/// <summary>
		/// Définit l'état du composant lorsque cette valeur est vraie
		/// </summary>
		private string mandatory;

		[XmlIgnore]
		[JsonIgnore]
		public bool ComputedMandatory
		{
			get
			{
				string computedResult;
				// Without an Engine, tags are not replaced and the raw Mandatory text is parsed as
				// is.
				if (Engine != null)
				{
					var context = CreateWorkflowContext();
					computedResult = WorkflowEngine.ReplaceTagsInternal(context, Mandatory, DataSource);
				}
				else
				{
					computedResult = Mandatory;
				}

				return (bool)FlowBoolean.FromString(computedResult, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		public string Mandatory { get => mandatory; set => mandatory = value; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMandatory()
		{
			// Mandatory is serialized whenever it holds a non-blank value, so a false flag survives
			// a save and reload. An unset flag is left out of the XML.
			return Mandatory.IsNullOrWhiteSpace() == false;
		}

		/// <summary>
		/// Provenance de l'adresse qui sera utilisée pour centrer la carte à l'affichage.
		/// </summary>
		[XmlAttribute]
		public SourceCentrerCarteEnum CentrerCarte { get; set; }

		/// <summary>
		/// Hauteur en pourcent de ce composant.
		/// </summary>
		[XmlAttribute]
		public string Hauteur { get; set; }

		/// <summary>
		/// Zoom lors du centrage par défaut.
		/// </summary>
		[XmlAttribute]
		public int Zoom { get; set; }

		/// <summary>
		/// Type d'adresse de destination dans laquelle l'information doit être restituée.
		/// </summary>
		[XmlAttribute]
		public AdresseDestinationEnum AdresseDestination { get; set; }

		/// <summary>
		/// Zoom starts at 17. Both enums start at NonDefini so that Check forces them to be chosen
		/// explicitly.
		/// </summary>
		protected LocationPickerAbstract()
		{
			Zoom = 17;
			AdresseDestination = AdresseDestinationEnum.NonDefini;
			CentrerCarte = SourceCentrerCarteEnum.NonDefini;
		}

		/// <summary>
		/// The margins are sealed, so every derived picker keeps the fixed values of 10.
		/// </summary>
		protected sealed override int DefaultMarginRight => ControlMarginRight;

		protected sealed override int DefaultMarginLeft => ControlMarginLeft;

		internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
		{
			switch (controlEventType)
			{
				case ControlEventTypeEnum.DoubleClick:
					{
						var parameterString = Convert.ToString(parameter);

						if (parameterString.IsNullOrWhiteSpace())
						{
							return new WorkflowStateChangeResult(workflowContext);
						}

						// An empty payload, or one that does not split into exactly two numbers,
						// is ignored. The workflow state comes back unchanged and no error is
						// raised.
						var parts = parameterString.SplitToFlowNumerics('|', workflowContext);

						if (parts.Count != 2)
						{
							return new WorkflowStateChangeResult(workflowContext);
						}

						// The payload is read as "latitude|longitude". parts[0] is the latitude
						// and parts[1] the longitude, so "45.5|-73.6" maps to latitude 45.5 and
						// longitude -73.6.
						var response = DoubleClickControlEvent((double)parts[0], (double)parts[1], workflowContext);

						// A failed double-tap is only logged. The caller still gets an unchanged
						// result rather than an error.
						if (response.Failed())
						{
							response.LogAsError(workflowContext);
							return new WorkflowStateChangeResult(workflowContext);
						}

						var result = new WorkflowStateChangeResult(workflowContext);

						// The control id is added only when the platform updates controls itself
						// and the parent is not already being refreshed. This keeps the control
						// from being redrawn twice.
						if (WorkflowEngine.PlatformSpecific.UsePlateformSpecificControlUpdate() && !IsParentUpdated(workflowContext))
						{
							result.UpdatedControlIds.Add(Id);
						}

						return result;
					}
			}

			return base.CallControlEvent(controlEventType, parameter, workflowContext);
		}

		/// <summary>
		/// Derived controls that accept double-taps must override this method, because the base
		/// version always throws.
		/// </summary>
		protected virtual IWorkflowResponse DoubleClickControlEvent(double latitude, double longitude, WorkflowContext workflowContext)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// The list-based FillData overload is not supported by this control.
		/// </summary>
		internal override IWorkflowResponse FillData(FillDataContext workflowContext, IList viewModels)
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Reverse geocoding runs in a freshly created context, not in the caller's. The result is
		/// wrapped as a ViewModel flagged for this control's DataSource.
		/// </summary>
		protected WorkflowResponse<ViewModel> GetReverseGeocodedAddress(double latitude, double longitude)
		{
			var context = CreateWorkflowContext();

			// A failed geocode is passed through as a failed ViewModel response carrying the
			// original error.
			var response = AddressTypeFilters.ReverseGeocode((FlowNumeric)latitude, (FlowNumeric)longitude, CartographySourceEnum.DrarenoMaps, context);

			if (response.Failed())
			{
				return new WorkflowResponse<ViewModel>(response);
			}

			var viewModel = new ViewModel(response.Data, context);

			ViewModelBase.SetViewModelFlags(context, viewModel, this.DataSource);

			return new WorkflowResponse<ViewModel>
			{
				Succeeded = true,
				Data = viewModel
			};
		}

		protected WorkflowResponse<ViewModel> GetAddressCenterOn(WorkflowContext workflowContext)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException(nameof(workflowContext));
			}

			switch (CentrerCarte)
			{
				case SourceCentrerCarteEnum.PositionCourante:
					{
						GlobalPositioningSystemController.Position position = null;

						if (PackageStorage.IsConnected(workflowContext))
						{
							var location = WorkflowManager.GetCurrentLocation(workflowContext);

							position = location;
						}

						// Position stays null when the package is not connected, as well as when
						// no location is returned. Both cases give the same user-facing error.
						if (position == null)
						{
							return new WorkflowResponse<ViewModel>
							{
								Succeeded = false,
								Data = null,
								UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("Votre position géographique n'est pas disponible pour le moment.", workflowContext)
							};
						}

						// A position-based ViewModel carries only coordinates and no address
						// fields.
						var viewModel = new ViewModel
						{
							Latitude = position.Latitude,
							Longitude = position.Longitude
						};

						ViewModelBase.SetViewModelFlags(workflowContext, viewModel, this.DataSource);

						return new WorkflowResponse<ViewModel>
						{
							Succeeded = true,
							Data = viewModel
						};
					}

				case SourceCentrerCarteEnum.ContexteEnlevement:
				case SourceCentrerCarteEnum.ContexteLivraison:
				case SourceCentrerCarteEnum.ContexteEnlevementEtLivraison:
					{
						return GetAddressCenterOnFromContext(workflowContext);
					}

				case SourceCentrerCarteEnum.NonDefini:
				default:
					// NonDefini throws here. Check rejects that value first, so it should only be
					// reached if Check was skipped.
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Source d'adresse de centrage non supportée {0}", CentrerCarte));
			}
		}

		private WorkflowResponse<ViewModel> GetAddressCenterOnFromContext(WorkflowContext workflowContext)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException(nameof(workflowContext));
			}

			// The pickup flag is true for ContexteEnlevement or ContexteEnlevementEtLivraison. The
			// delivery flag is true for ContexteLivraison or ContexteEnlevementEtLivraison, so the
			// combined value asks for both kinds of address.
			var contextAddressResponse = WayPointSelectors.GetAddressListFromContext(workflowContext, CentrerCarte.Any(SourceCentrerCarteEnum.ContexteEnlevement, SourceCentrerCarteEnum.ContexteEnlevementEtLivraison), CentrerCarte.Any(SourceCentrerCarteEnum.ContexteLivraison, SourceCentrerCarteEnum.ContexteEnlevementEtLivraison));

			if (contextAddressResponse.Failed())
			{
				return new WorkflowResponse<ViewModel>(contextAddressResponse);
			}

			// When several addresses are found, that fact is only logged, and only in debug mode.
			// Only the first one is used.
			if (contextAddressResponse.Data.SafeListCount() > 1 && workflowContext.Engine.Options.Diagnostic.Debug)
			{
				LoggingTools.LogDebug("Chargement : Plus d'une adresse trouvée à partir du contexte", workflowContext);
			}

			// An empty list counts as success with no Data. Callers must read null Data as
			// "nothing to centre on", not as an error.
			if (contextAddressResponse.Data.IsCollectionNullOrEmpty())
			{
				return new WorkflowResponse<ViewModel>
				{
					Succeeded = true
				};
			}

			var address = contextAddressResponse.Data.SafeFirstItem();

			// An address at latitude 0 and longitude 0 is handled the same way as a missing one:
			// success with no Data.
			if (address.Longitude.NearlyEqual(0) && address.Latitude.NearlyEqual(0))
			{
				return new WorkflowResponse<ViewModel>
				{
					Succeeded = true
				};
			}

			var viewModel2 = new ViewModel(address, workflowContext);
			ViewModelBase.SetViewModelFlags(workflowContext, viewModel2, this.DataSource);

			var response = new WorkflowResponse<ViewModel>
			{
				Succeeded = true,
				Data = viewModel2,
			};

			return response;
		}

		internal override IWorkflowResponse Check(WorkflowContext workflowContext)
		{
			// The settings are validated in order: the centring source first, then the
			// destination. Only the first missing setting is reported.
			if (CentrerCarte == SourceCentrerCarteEnum.NonDefini)
			{
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "Le champ 'Centrer sur' est obligatoire."
				};
			}

			if (AdresseDestination == AdresseDestinationEnum.NonDefini)
			{
				return new WorkflowResponse
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "Le champ 'Adresse destination' est obligatoire."
				};
			}

			return base.Check(workflowContext);
		}

		/// <summary>
		/// Returns null when the user has not picked any address.
		/// </summary>
		protected abstract ViewModel GetSelectedItem();

		internal override IWorkflowResponse FillData(FillDataContext workflowContext)
		{
			if (workflowContext == null)
			{
				throw new ArgumentNullException(nameof(workflowContext));
			}

			// A hidden control stores nothing and never enforces the mandatory rule.
			if (ControlVisible == false)
			{
				return new WorkflowResponse
				{
					Succeeded = true
				};
			}

			var viewModel = GetSelectedItem();

			// Nothing is selected. This is an error only when the control is mandatory and input
			// validation is not disabled.
			if (viewModel == null)
			{
				if (ComputedMandatory && workflowContext.DisableInputValidity == false)
				{
					return ShowDialog.ShowErrorDialog(workflowContext, string.Format(CultureInfo.InvariantCulture, EmbeddedLocalization.GetTranslation("Veuillez remplir le champ {0}.", workflowContext), EmbeddedLocalization.GetTranslation("Sélection adresse sur carte", workflowContext)));
				}

				return new WorkflowResponse
				{
					Succeeded = true
				};
			}

			switch (AdresseDestination)
			{
				case AdresseDestinationEnum.ContexteEnlevement:
					Geocode.FillPickupAddress(workflowContext, viewModel);
					break;

				case AdresseDestinationEnum.ContexteLivraison:
					Geocode.FillDeliveryAddress(workflowContext, viewModel);
					break;

				// When both kinds of address are wanted, the same selection is written as pickup
				// first and then as delivery.
				case AdresseDestinationEnum.ContexteEnlevementEtLivraison:
					Geocode.FillPickupAddress(workflowContext, viewModel);
					Geocode.FillDeliveryAddress(workflowContext, viewModel);
					break;

				case AdresseDestinationEnum.NonDefini:
				default:
					// NonDefini is refused by Check, so storing fails loudly if validation was
					// bypassed.
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "L'adresse de destination {0} n'est pas supportée pour stocker l'adresse", AdresseDestination));
			}

			return new WorkflowResponse
			{
				Succeeded = true
			};
		}

		private const int ControlMarginRight = 10;
		private const int ControlMarginLeft = 10;

		/// <summary>
		/// Enumération représentant la destination de l'adresse sélectionnée à partir de ce composant.
		/// </summary>
		public enum AdresseDestinationEnum
		{
			/// <summary>
			/// Valeur par défaut du type non défini... ne devrait pas apparaître dans les propriétés.
			/// </summary>
			NonDefini,

			/// <summary>
			/// Adresse rendu à partir de ce composant est enregistrée comme adresse de prise en charge (contexte).
			/// </summary>
			ContexteEnlevement,

			/// <summary>
			/// Adresse rendu à partir de ce composant est enregistrée comme adresse de livraison (contexte).
			/// </summary>
			ContexteLivraison,

			/// <summary>
			/// Adresse rendu à partir de ce composant est enregistrée comme adresse de prise en charge et de livraison (contexte).
			/// </summary>
			ContexteEnlevementEtLivraison
		}

		/// <summary>
		/// Enumération représentant la provenance de l'adresse utilisée pour le centrage de la carte au premier affichage
		/// </summary>
		public enum SourceCentrerCarteEnum
		{
			/// <summary>
			/// Valeur par défaut du type non défini... ne devrait pas apparaître dans les propriétés.
			/// </summary>
			NonDefini,

			/// <summary>
			/// La position courante est l'adresse de centrage de la carte.
			/// </summary>
			PositionCourante,

			/// <summary>
			/// L'adresse d'enlèvement (prise en charge) du contexte de l'itinéraire courant est l'adresse de centrage.
			/// </summary>
			ContexteEnlevement,

			/// <summary>
			/// L'adresse de livraison du contexte de l'itinéraire courant est l'adresse de centrage.
			/// </summary>
			ContexteLivraison,

			/// <summary>
			/// Si non-nulle, l'adresse d'enlèvement (prise en charge) du contexte de l'itinéraire courant sinon l'adresse de livraison du contexte de l'itinéraire courant est l'adresse de centrage.
			/// </summary>
			ContexteEnlevementEtLivraison
		}
	}
}
