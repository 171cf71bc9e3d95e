/*
 * A workflow action that sends a pickup or delivery address, or the device's current position, to
 * the platform's external navigation or map software. RunCore picks the behaviour from
 * NavigationType. Address cases go through GetAddressByOverridableDataMapping, which takes the
 * first address from the workflow context and decides whether its coordinates can be used;
 * otherwise FormatAddress builds a text address. When no address is found, or coordinates are
 * missing and OnAddressNotGeocoded is set, the optional handler workflows run and a user error is
 * returned. Validate first converts the older boolean-array attributes into NavigationType, then
 * runs base validation.
 */
#region usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Xml.Serialization;

using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Tools;

#endregion

namespace TorreRix.Engine.Actions.DispatchMobile
{
	/// <summary>
	/// Serialized as an element named after the class, with no namespace; its settings are stored
	/// as XML attributes.
	/// </summary>
	[XmlRoot(nameof(OpenExternalNavigationSoftware), Namespace = "", IsNullable = false)]
	public sealed class OpenExternalNavigationSoftware : ProcessAction, INavigationAction
	{
		#region Enumerations

		/// <summary>
		/// Each value chooses which point is used and whether navigation starts or the point is
		/// only shown on a map.
		/// </summary>
		public enum NavigationTypeEnum
		{
			NavigateFromCurrentPositionToDeliveryPoint,
			NavigateFromCurrentPositionToPickupPoint,
			ShowCurrentPosition,
			ShowDeliveryPoint,
			ShowPickupPoint,
			ShowItineraryFromPickupPointToDeliveryPoint
		}

		#endregion

		/// <summary>
		/// Matches the DefaultValue on NavigationType, so an element without that attribute
		/// navigates to the delivery point.
		/// </summary>
		public OpenExternalNavigationSoftware()
		{
			this.NavigationType = NavigationTypeEnum.NavigateFromCurrentPositionToDeliveryPoint;
		}

		/// <summary>
		/// A failed response from a helper is returned unchanged; success is returned only after
		/// the platform call for the chosen case. An unlisted enum value throws
		/// NotSupportedException.
		/// </summary>
		internal override IWorkflowResponse RunCore(WorkflowContext workflowContext)
		{
			switch (this.NavigationType)
			{
				default:
					throw new NotSupportedException(this.NavigationType.ToString());

				case NavigationTypeEnum.NavigateFromCurrentPositionToPickupPoint:
					{
						// Passing true selects the pickup address. Coordinates are used when the
						// address counts as geocoded; otherwise the formatted text address is
						// used.
						WorkflowResponse<Address> addressByOverridableDataMapping = this.GetAddressByOverridableDataMapping(true, out Boolean addressIsGeocoded, workflowContext);
						if (!addressByOverridableDataMapping.Succeeded)
							return addressByOverridableDataMapping;

						if (addressIsGeocoded)
						{
							WorkflowEngine.PlatformSpecific.StartNavigationTo(addressByOverridableDataMapping.Data.Latitude, addressByOverridableDataMapping.Data.Longitude, workflowContext);
						}
						else
						{
							WorkflowEngine.PlatformSpecific.StartNavigationToAddress(this.FormatAddress(addressByOverridableDataMapping.Data, workflowContext), workflowContext);
						}
						break;
					}

				case NavigationTypeEnum.NavigateFromCurrentPositionToDeliveryPoint:
					{
						// Passing false selects the delivery address; otherwise this is the same
						// as the pickup case.
						WorkflowResponse<Address> addressByOverridableDataMapping = this.GetAddressByOverridableDataMapping(false, out Boolean addressIsGeocoded, workflowContext);
						if (!addressByOverridableDataMapping.Succeeded)
							return addressByOverridableDataMapping;

						if (addressIsGeocoded)
						{
							WorkflowEngine.PlatformSpecific.StartNavigationTo(addressByOverridableDataMapping.Data.Latitude, addressByOverridableDataMapping.Data.Longitude, workflowContext);
						}
						else
						{
							WorkflowEngine.PlatformSpecific.StartNavigationToAddress(this.FormatAddress(addressByOverridableDataMapping.Data, workflowContext), workflowContext);
						}

						break;
					}

				// Uses the same lookup as the navigation cases, but only displays the point on a
				// map.
				case NavigationTypeEnum.ShowPickupPoint:
					{
						WorkflowResponse<Address> addressByOverridableDataMapping = this.GetAddressByOverridableDataMapping(true, out Boolean addressIsGeocoded, workflowContext);
						if (!addressByOverridableDataMapping.Succeeded)
							return addressByOverridableDataMapping;

						if (addressIsGeocoded)
						{
							WorkflowEngine.PlatformSpecific.ShowPositionOnMap(addressByOverridableDataMapping.Data.Latitude, addressByOverridableDataMapping.Data.Longitude, workflowContext);
						}
						else
						{
							WorkflowEngine.PlatformSpecific.ShowAddressOnMap(this.FormatAddress(addressByOverridableDataMapping.Data, workflowContext), workflowContext);
						}
						break;
					}

				case NavigationTypeEnum.ShowDeliveryPoint:
					{
						WorkflowResponse<Address> addressByOverridableDataMapping = this.GetAddressByOverridableDataMapping(false, out Boolean addressIsGeocoded, workflowContext);
						if (!addressByOverridableDataMapping.Succeeded)
							return addressByOverridableDataMapping;

						if (addressIsGeocoded)
						{
							WorkflowEngine.PlatformSpecific.ShowPositionOnMap(addressByOverridableDataMapping.Data.Latitude, addressByOverridableDataMapping.Data.Longitude, workflowContext);
						}
						else
						{
							WorkflowEngine.PlatformSpecific.ShowAddressOnMap(this.FormatAddress(addressByOverridableDataMapping.Data, workflowContext), workflowContext);
						}
						break;
					}

				case NavigationTypeEnum.ShowCurrentPosition:
					{
						// Performs no address lookup. If positioning is disabled, the no-address
						// response is returned, which may also run OnNoAddressAvailable.
						if (!PackageStorage.IsPositioningSystemEnabled(workflowContext))
							return GetNoAddressAvailableResponse(workflowContext);

						GlobalPositioningSystemController.Position position = WorkflowManager.GetCurrentLocation(workflowContext);
						// This is an exact comparison, unlike the NearlyEqual check on addresses.
						// A position at latitude 0 and longitude 5 is still shown.
						if (position == null || position.Longitude == 0 && position.Latitude == 0)
							return GetNoAddressAvailableResponse(workflowContext);

						WorkflowEngine.PlatformSpecific.ShowPositionOnMap(position.Latitude, position.Longitude, workflowContext);
						break;
					}

				case NavigationTypeEnum.ShowItineraryFromPickupPointToDeliveryPoint:
					{
						// The geocoded flag is discarded and both ends are passed as text. The
						// pickup lookup runs first, so if it fails the delivery lookup never runs.
						// Either lookup can still fail with the not-geocoded response when
						// OnAddressNotGeocoded is set.
						WorkflowResponse<Address> pickupPoint = this.GetAddressByOverridableDataMapping(true, out _, workflowContext);
						if (!pickupPoint.Succeeded)
							return pickupPoint;

						WorkflowResponse<Address> deliveryPoint = this.GetAddressByOverridableDataMapping(false, out _, workflowContext);
						if (!deliveryPoint.Succeeded)
							return deliveryPoint;

						WorkflowEngine.PlatformSpecific.ShowItineraryOnMap(this.FormatAddress(pickupPoint.Data, workflowContext), this.FormatAddress(deliveryPoint.Data, workflowContext), workflowContext);
						break;
					}
			}

			return new WorkflowResponse { Succeeded = true };
		}

		/// <summary>
		/// The two flags are passed as (isPickupAddress, !isPickupAddress), so only one kind of
		/// address is requested. Example: both coordinates near 0 gives not geocoded; latitude 0
		/// with longitude 2.35 gives geocoded, unless the IgnorerGeocodageDeDispatch option forces
		/// false.
		/// </summary>
		private WorkflowResponse<Address> GetAddressByOverridableDataMapping(Boolean isPickupAddress, out Boolean addressIsGeocoded, WorkflowContext workflowContext)
		{
			// Set before any return, so callers see false on every failure path.
			addressIsGeocoded = false;

			WorkflowResponse<List<Address>> responseAddress = WayPointSelectors.GetAddressListFromContext(workflowContext, isPickupAddress, !isPickupAddress);
			if (!responseAddress.Succeeded)
				return new WorkflowResponse<Address>(responseAddress);

			// Only the first address in the list is used.
			Address address = responseAddress.Data.SafeFirstItem();

			if (address == null)
				return new WorkflowResponse<Address>(this.GetNoAddressAvailableResponse(workflowContext));

			addressIsGeocoded = !workflowContext.Engine.Options.DispatchMobile.IgnorerGeocodageDeDispatch
								&& (!address.Latitude.NearlyEqual(0) || !address.Longitude.NearlyEqual(0));

			// When OnAddressNotGeocoded is blank, an address without coordinates still succeeds
			// and callers fall back to the formatted text.
			if (!addressIsGeocoded && !this.OnAddressNotGeocoded.IsNullOrWhiteSpace())
			{
				return new WorkflowResponse<Address>(this.GetAddressNotGeocodedResponse(workflowContext));
			}

			return new WorkflowResponse<Address> { Succeeded = true, Data = address };
		}

		/// <summary>
		/// Runs OnNoAddressAvailable with this action's DataSource when it is set. A failure of
		/// that workflow is only logged. When it is not set, the invalid sound plays instead. Every
		/// path returns a failed user error.
		/// </summary>
		private IWorkflowResponse GetNoAddressAvailableResponse(WorkflowContext workflowContext)
		{
			if (!this.OnNoAddressAvailable.IsNullOrWhiteSpace())
			{
				IWorkflowResponse responseOnNoAddressAvailable = WorkflowEngine.Exec(this.OnNoAddressAvailable, workflowContext, this.DataSource);
				if (!responseOnNoAddressAvailable.Succeeded)
					responseOnNoAddressAvailable.LogAsError(workflowContext);
			}
			else
			{
				WorkflowEngine.PlatformSpecific.PlayInvalidSound(workflowContext);
			}

			return new WorkflowResponse
			{
				Succeeded = false,
				IsUserError = true,
				UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037951485)
			};
		}

		/// <summary>
		/// Called only when OnAddressNotGeocoded is non-blank, so there is no sound fallback here.
		/// The handler's failure is logged, and a failed user error is returned either way.
		/// </summary>
		private IWorkflowResponse GetAddressNotGeocodedResponse(WorkflowContext workflowContext)
		{
			IWorkflowResponse responseOnAddressNotAvailable = WorkflowEngine.Exec(this.OnAddressNotGeocoded, workflowContext, this.DataSource);
			if (!responseOnAddressNotAvailable.Succeeded)
				responseOnAddressNotAvailable.LogAsError(workflowContext);

			return new WorkflowResponse
			{
				Succeeded = false,
				IsUserError = true,
				UserFriendlyErrorMessage = StreamStateHolder.GetString(-2037951016)
			};
		}

		private string FormatAddress(Address address, WorkflowContext workflowContext)
		{
			StringBuilder sb = StringBuilderPool.Shared.Get();

			try
			{
				if (!address.StreetNumber.IsNullOrWhiteSpace())
				{
					sb.AppendFormat(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037950979), address.StreetNumber);
				}

				if (!address.Street.IsNullOrWhiteSpace())
				{
					sb.AppendFormat(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037950979), address.Street);
				}

				if (!address.AddressLine1.IsNullOrWhiteSpace() && !this.IgnoreAddressLine1)
				{
					sb.AppendFormat(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037950979), address.AddressLine1);
				}

				// Zip code and city are always appended, even when they are blank.
				sb.AppendFormat(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037950986), address.ZipCode, address.City);

				// The country is added only when it differs from the default country name, so a
				// domestic address is formatted without it.
				if (!address.Country.IsNullOrWhiteSpace() && address.Country != EmbeddedLocalization.GetDefaultCountryName(workflowContext))
				{
					sb.AppendFormat(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037951004), address.Country);
				}

				return sb.ToString();
			}
			finally
			{
				StringBuilderPool.Shared.Return(sb);
			}
		}

		#region Deprecated

		/// <summary>
		/// Runs only while NavigationType is still the default and the old attribute has a value.
		/// It maps the pair (show on map, include pickup), for example true/false to
		/// ShowDeliveryPoint and false/true to NavigateFromCurrentPositionToPickupPoint. Any
		/// exception is swallowed and NavigationType stays unchanged.
		/// </summary>
		private void MigratePropertiesToNewFormat_OnlyShowAddressPositionOnMap(WorkflowContext workflowContext)
		{
			try
			{
				if (this.NavigationType != NavigationTypeEnum.NavigateFromCurrentPositionToDeliveryPoint
					|| this.OnlyShowAddressPositionOnMap.IsCollectionNullOrEmpty())
				{
					return;
				}

				Boolean showPositionOnMap = (Boolean)ReflectionExtensions.ParseValueAs(typeof(Boolean), this.OnlyShowAddressPositionOnMap[0], workflowContext, null);
				Boolean includePickupAddress = (Boolean)ReflectionExtensions.ParseValueAs(typeof(Boolean), this.IncludePickupAddress[0], workflowContext, null);
				Boolean includeDeliveryAddress = (Boolean)ReflectionExtensions.ParseValueAs(typeof(Boolean), this.IncludeDeliveryAddress[0], workflowContext, null);

				if (showPositionOnMap)
				{
					if (includePickupAddress)
					{
						this.NavigationType = NavigationTypeEnum.ShowPickupPoint;
					}
					else
					{
						this.NavigationType = NavigationTypeEnum.ShowDeliveryPoint;
					}
				}
				else
				{
					if (includePickupAddress)
					{
						this.NavigationType = NavigationTypeEnum.NavigateFromCurrentPositionToPickupPoint;
					}
					else
					{
						this.NavigationType = NavigationTypeEnum.NavigateFromCurrentPositionToDeliveryPoint;
					}
				}
			}
			catch (Exception exception)
			{
				exception.IgnoreThisException();
			}

			// The old properties are cleared on every path except the early return, so a later
			// Validate call returns early.
			this.OnlyShowAddressPositionOnMap = null;
			this.IncludePickupAddress = null;
			this.IncludeDeliveryAddress = null;
		}

		/// <summary>
		/// Hidden from editors and read only by the migration method.
		/// </summary>
		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public String[] OnlyShowAddressPositionOnMap { get; set; }

		[EditorBrowsable(EditorBrowsableState.Never)]
		[XmlAttribute]
		public String[] IncludePickupAddress { get; set; }

		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public String[] IncludeDeliveryAddress { get; set; }

		#endregion

		#region Properties

		/// <summary>
		/// XmlSerializer leaves out the attribute when the value equals this default.
		/// </summary>
		[DefaultValue(NavigationTypeEnum.NavigateFromCurrentPositionToDeliveryPoint)]
		[XmlAttribute]
		public NavigationTypeEnum NavigationType { get; set; }

		/// <summary>
		/// Handler workflow passed to WorkflowEngine.Exec when no address or position is available;
		/// when blank, the invalid sound plays.
		/// </summary>
		[XmlAttribute]
		public String OnNoAddressAvailable { get; set; }

		/// <summary>
		/// When non-blank, an address without usable coordinates fails instead of falling back to
		/// text.
		/// </summary>
		[XmlAttribute]
		public String OnAddressNotGeocoded { get; set; }

		/// <summary>
		/// When true, AddressLine1 is left out of the formatted text address.
		/// </summary>
		[DefaultValue(false)]
		[XmlAttribute]
		public Boolean IgnoreAddressLine1 { get; set; }

		#endregion

		/// <summary>
		/// Migration happens before base validation, so the base check sees only the new
		/// NavigationType format.
		/// </summary>
		internal override IWorkflowResponse Validate(WorkflowContext workflowContext)
		{
			this.MigratePropertiesToNewFormat_OnlyShowAddressPositionOnMap(workflowContext);
			return base.Validate(workflowContext);
		}
	}
}
