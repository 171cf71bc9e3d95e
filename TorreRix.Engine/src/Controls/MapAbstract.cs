/*
 * The abstract map control turns its configured source into map points, validates its own
 * settings, and passes the points to a platform subclass through the abstract RefreshMap,
 * DrawRoute and RollbackToDefaultCartography members. UpdateAndRefresh calls
 * GetPositionsToDisplay, which branches on SourceCarte to read either a manual latitude and
 * longitude pair, addresses found from the workflow context, or mission pickup and delivery
 * points. Subclasses also get AuthentifyToDrarenoMapsServer and GetRoutesFromDrarenoMaps; the
 * second requests one itinerary for each consecutive pair of sorted points and draws it. The
 * computed properties resolve tags in their configured strings on every read, and each read builds
 * a new workflow context.
 */
using TorreRix.Engine.API.DispatchMaps;
using TorreRix.Engine.API.DispatchMaps.Response;
using TorreRix.Engine.API.DispatchMobile;
using Address = TorreRix.Engine.API.DispatchMobile.Address;
using TorreRix.Engine.Controls.Extensions;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Diagnostic;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Interfaces.Controls;
using TorreRix.Engine.ViewModels.Map;
using TorreRix.Engine.ViewModels.Mutualized;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.Controls
{
    /// <summary>
    /// Control map
    /// </summary>
    public abstract partial class MapAbstract : FlowControl, IMapControl
	{
		/// <summary>
		/// Default value of the mission attribute InternalMissionId.
		/// </summary>
		[JsonIgnore][XmlIgnore]
		private const int DefaultInternalMissionId = 0;
        /// <summary>
        /// Default range display of route on map displaying.
        /// </summary>
        [XmlIgnore][JsonIgnore]
		public const int LoadingRoutesDefaultRange = 2;
		/// <summary>
		/// Index given to points that do not come from missions: manual coordinates, addresses and
		/// the computed centre. Because routes sort by PointIndex in ascending order, these points
		/// fall after mission points.
		/// </summary>
		[XmlIgnore][JsonIgnore]
		public static readonly int NonOrderedPointIndex = 100000;
		/// <summary>
		/// UpdateAndRefresh calls this only with a non-null, non-empty list.
		/// </summary>
		protected internal abstract void RefreshMap(List<MapPointViewModel> pointsToDisplay);

		/// <summary>
		/// Called by AuthentifyToDrarenoMapsServer when authentication fails.
		/// </summary>
		protected internal abstract void RollbackToDefaultCartography(WorkflowContext workflowContext);

		/// <summary>
		/// By default the map shows mission points at zoom 17 with routes and navigation. Route
		/// limiting stays off until LimiterAffichageDesRoutesAuChargement is set, so the cap of 4
		/// has no effect on its own.
		/// </summary>
		protected MapAbstract()
		{
			SourceCarte = SourceCarteEnum.PointsDePassage;
			Zoom = 17;
			Cache = true;
			AfficherPositionChauffeur = true;
			AfficherBoutonCentrerSurPosition = true;
			FournisseurDeCarto = FournisseurCartoEnum.DrarenoMaps;
			FiltrerSuivantContexte = true;
			AffichageDesPassages = EnlevementLivraisonEnum.NonDefini;
			UtiliserLesCouleursEnlevementLivraison = true;
			AfficherLesRoutes = true;
			AfficherLaNavigation = true;
			NombreDeRoutePourAffichage = 4;
		}

		/// <summary>
		/// The map loads no data here. It reports success so that the workflow continues.
		/// </summary>
		internal override IWorkflowResponse FillData(FlowControl.FillDataContext workflowContext)
		{
			// Nothing to do on fill data.

			WorkflowResponse workFlowResponse = new WorkflowResponse();
			workFlowResponse.Succeeded = true;
			return workFlowResponse;
		}

		/// <summary>
		/// The list-based fill is not available for maps and always throws.
		/// </summary>
		internal override IWorkflowResponse FillData(FlowControl.FillDataContext workflowContext, IList viewModels)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// A point click with no configured action falls through to the base handling. Otherwise
		/// the parameter's text is parsed as an Int32 and passed, with the action, to
		/// DoCrossingPointClick. A state change result is then returned without calling base.
		/// </summary>
		internal override WorkflowStateChangeResult CallControlEvent(ControlEventTypeEnum controlEventType, object parameter, WorkflowContext workflowContext)
		{
			if (controlEventType == ControlEventTypeEnum.MapPointClicked)
			{
				if (ActionClicPointDePassage.IsNullOrWhiteSpace())
					return base.CallControlEvent(controlEventType, parameter, workflowContext);

				DoCrossingPointClick(ParsingTools.ParseInt32(parameter.ToString(), false, workflowContext), ActionClicPointDePassage, workflowContext);
				return new WorkflowStateChangeResult(workflowContext);
			}
			return base.CallControlEvent(controlEventType, parameter, workflowContext);
		}

		/// <summary>
		/// The rules are checked in order and the first failure is returned. A manual source needs
		/// both coordinates. The centre-on-position button needs the driver position to be shown. A
		/// click action needs the mission-point source. The base check runs only if all of these
		/// pass.
		/// </summary>
		internal override IWorkflowResponse Check(WorkflowContext workflowContext)
		{
			if (SourceCarte == SourceCarteEnum.Manuel && Longitude.IsNullOrWhiteSpace())
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "Controls.MapAbstract.MicrosoftMaps.CarteSourceManuel.ChampLongitudeInvalide"
				};

			if (SourceCarte == SourceCarteEnum.Manuel && Latitude.IsNullOrWhiteSpace())
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "Controls.MapAbstract.MicrosoftMaps.CarteSourceManuel.ChampLatitideInvalide"
				};

			if (!AfficherPositionChauffeur && AfficherBoutonCentrerSurPosition)
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "Controls.MapAbstract.MicrosoftMaps.ControleurPositionChauffeurInvalide"
				};

			if (!ActionClicPointDePassage.IsNullOrWhiteSpace() && SourceCarte != SourceCarteEnum.PointsDePassage)
				return new WorkflowResponse()
				{
					Succeeded = false,
					UserFriendlyErrorMessage = "Controls.MapAbstract.MicrosoftMaps.ActionClicPointDePassage.NécessiteSourcePassages"
				};

			return base.Check(workflowContext);
		}

		/// <summary>
		/// A failure from the point lookup is returned unchanged. A successful lookup with null or
		/// empty data also returns success, but RefreshMap is not called.
		/// </summary>
		protected override IWorkflowResponse UpdateAndRefresh(FlowControl.UpdateAndRefreshParameters workflowContext)
		{
			WorkflowResponse<List<MapPointViewModel>> positionsToDisplay = GetPositionsToDisplay(workflowContext);
			if (!positionsToDisplay.Succeeded)
			{
				return positionsToDisplay;
			}

			if (positionsToDisplay.Data == null || positionsToDisplay.Data.Count == 0)
			{
				return new WorkflowResponse()
				{
					Succeeded = true
				};
			}

			// Refresh map controller of the specific plateform
			RefreshMap(positionsToDisplay.Data);

			return new WorkflowResponse()
			{
				Succeeded = true
			};
		}

		public override void UpdateCurrentValue(object currentValue)
		{
			// Nothing to do
		}

		/// <summary>
		/// A null context throws ArgumentNullException. Any SourceCarte value outside the three
		/// handled cases throws NotSupportedException.
		/// </summary>
		protected WorkflowResponse<List<MapPointViewModel>> GetPositionsToDisplay(WorkflowContext workflowContext)
		{
			if (workflowContext == null) throw new ArgumentNullException("workflowContext");


			switch (SourceCarte)
			{
				case SourceCarteEnum.IdAdresse:
					return GetPositionsToDisplayFromAddressId(workflowContext);
				case SourceCarteEnum.Manuel:
					return GetPositionsToDisplayFromCoordinate(workflowContext);
				case SourceCarteEnum.PointsDePassage:
					return GetPositionsToDisplayFromPoints(workflowContext);
				default:
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Source {0} is not supported.", SourceCarte));
			}
		}

		/// <summary>
		/// Tags in the Latitude and Longitude strings are replaced from DataSource, converted to
		/// flow numerics and cast to double. Unlike the other sources, a 0.0 coordinate is not
		/// filtered out here. The single point always gets NonOrderedPointIndex.
		/// </summary>
		private WorkflowResponse<List<MapPointViewModel>> GetPositionsToDisplayFromCoordinate(WorkflowContext workflowContext)
		{
			WorkflowResponse<List<MapPointViewModel>> waypointToReturn = new WorkflowResponse<List<MapPointViewModel>>();
			waypointToReturn.Succeeded = true;

			List<MapPointViewModel> waypointList = new List<MapPointViewModel>();


			Address waypoint = new Address()
			{
				Latitude = (double)StringExtensions.ToFlowNumeric(WorkflowEngine.ReplaceTagsInternal(workflowContext, Latitude, DataSource), true, workflowContext),
				Longitude = (double)StringExtensions.ToFlowNumeric(WorkflowEngine.ReplaceTagsInternal(workflowContext, Longitude, DataSource), true, workflowContext)
			};

			waypointList.Add(new MapPointViewModel(waypoint, NonOrderedPointIndex, false, DefaultInternalMissionId));
			waypointToReturn.Data = waypointList;
			return waypointToReturn;
		}

		/// <summary>
		/// A failed address lookup is wrapped in a failed response of the point-list type. Both an
		/// empty result and an all-zero result return success with no data, so UpdateAndRefresh
		/// skips RefreshMap.
		/// </summary>
		private static WorkflowResponse<List<MapPointViewModel>> GetPositionsToDisplayFromAddressId(WorkflowContext workflowContext)
		{
			// Get points
			WorkflowResponse<List<Address>> address = WayPointSelectors.GetAddressListFromContext(workflowContext, true, true);
			if (!address.Succeeded)
			{
				return new WorkflowResponse<List<MapPointViewModel>>(address);
			}

			// Get a warning. 1 address is expected
			if (address.Data.SafeListCount() > 1
				&& workflowContext.Engine.Options.Diagnostic.Debug)
			{
				LoggingTools.LogDebug("Warning more that one address was founded for the specified id. First point will be use.", workflowContext);
			}

			// Collection is null or empty assume that is succeeded, but do not send anything to maps render
			if (address.Data.IsCollectionNullOrEmpty())
			{
				return new WorkflowResponse<List<MapPointViewModel>>()
				{
					Succeeded = true
				};
			}

			// Collection all 0.0, if only address coordinate at 0.0, assume that is succeeded, but do not send anything to maps render.
			if (address.Data.TrueForAll(item => item.Longitude.NearlyEqual(0.0) && item.Latitude.NearlyEqual(0.0)))
			{
				return new WorkflowResponse<List<MapPointViewModel>>()
				{
					Succeeded = true
				};
			}

			List<MapPointViewModel> waypointList = new List<MapPointViewModel>();
			// Each address whose longitude and latitude are both non-zero is added. For example,
			// addresses (0,0) and (2.3,0) pass the all-zero test above, because the second is not
			// entirely zero, yet neither is added here. The result is an empty list, and the map
			// is not refreshed.
			address.Data.SafeForEach(item =>
			{
				if (!item.Longitude.NearlyEqual(0.0) && !item.Latitude.NearlyEqual(0.0))
				{
					// Add every address with coordinates.
					waypointList.Add(new MapPointViewModel(item, NonOrderedPointIndex, false, DefaultInternalMissionId));
				}
			});

			return new WorkflowResponse<List<MapPointViewModel>>()
			{
				Succeeded = true,
				Data = waypointList
			};
		}

		/// <summary>
		/// When IdOt is set, its points come from GetGeolocViewModelByIdOt. Otherwise today's
		/// missions are queried, filtered by context when FiltrerSuivantContexte is set, without
		/// forcing an update or changing statuses.
		/// </summary>
		private WorkflowResponse<List<MapPointViewModel>> GetPositionsToDisplayFromPoints(WorkflowContext workflowContext)
		{
			List<MapPointViewModel> pointList = new List<MapPointViewModel>();

			// Affichage de la carto sur des points spécifique (ordre de mission).
			// Si on a un ID OT, on prend les points de l'Ordre de mission.
			if (!IdOt.IsNullOrWhiteSpace())
			{
				pointList = GetGeolocViewModelByIdOt(workflowContext);
			}
			// Si pas d'ID OT, on prend les ordres de mission du webservice.
			else
			{
				MissionQueries.MissionQueryOptions options = new MissionQueries.MissionQueryOptions();
				options.SetFilterByContext(FiltrerSuivantContexte);
				options.SetForceUpdate(false);
				options.SetAutoUpdateStatus(false);
				WorkflowResponse<List<Mission>> resultatGetMissionsDuJour = MissionQueries.GetMissionsDuJour(workflowContext, options);

				// A failed mission query still reports success and carries the error text. The
				// data stays null, so the display is not blocked and RefreshMap is skipped.
				if (!resultatGetMissionsDuJour.Succeeded)
				{
					return new WorkflowResponse<List<MapPointViewModel>>()
					{
						Succeeded = true, // Never block de display
						Error = resultatGetMissionsDuJour.Error,
						UserFriendlyErrorMessage = resultatGetMissionsDuJour.UserFriendlyErrorMessage
					};
				}

				if (resultatGetMissionsDuJour.Data.IsCollectionNullOrEmpty())
				{
					return new WorkflowResponse<List<MapPointViewModel>>()
					{
						Succeeded = true
					};
				}

				// Points are appended mission by mission, in the order the query returned the
				// missions.
				foreach (Mission mission in resultatGetMissionsDuJour.Data)
				{
					List<MapPointViewModel> geoViewModelList = ConvertMissionPointsToGeolocViewModelList(mission);
					geoViewModelList.SafeForEach(viewModel => pointList.Add(viewModel));
				}
			}

			return new WorkflowResponse<List<MapPointViewModel>>()
			{
				Succeeded = true,
				Data = pointList
			};
		}

		/// <summary>
		/// A point counts as valid only when both its coordinates differ exactly from 0.0.
		/// AffichageDesPassages decides which valid points are kept. NonDefini adds the delivery
		/// point before the pickup point, and any other value throws.
		/// </summary>
		private List<MapPointViewModel> ConvertMissionPointsToGeolocViewModelList(Mission mission)
		{
			List<MapPointViewModel> toReturn = new List<MapPointViewModel>();

			MapPointViewModel pickupViewModel = mission.PickedUpPoint != null ? new MapPointViewModel(AddressConverter.ToAddress(mission.PickedUpPoint), mission.PickedUpPoint.Index, isPickup: true, internalMissionId: mission.InternalMissionID) : null;
			MapPointViewModel deliveryViewModel = mission.DeliveryPoint != null ? new MapPointViewModel(AddressConverter.ToAddress(mission.DeliveryPoint), mission.DeliveryPoint.Index, isPickup: false, internalMissionId: mission.InternalMissionID) : null;

			bool hasValidPickupCoordinate = (pickupViewModel != null) && (pickupViewModel.Longitude != 0.0) && (pickupViewModel.Latitude != 0.0);
			bool hasValidDeliveryCoordinate = (deliveryViewModel != null) && (deliveryViewModel.Longitude != 0.0) && (deliveryViewModel.Latitude != 0.0);

			switch (AffichageDesPassages)
			{
				case EnlevementLivraisonEnum.Enlevement:
					if (hasValidPickupCoordinate)
						toReturn.Add(pickupViewModel);
					break;
				case EnlevementLivraisonEnum.Livraison:
					if (hasValidDeliveryCoordinate)
						toReturn.Add(deliveryViewModel);
					break;
				case EnlevementLivraisonEnum.NonDefini:
					if (hasValidDeliveryCoordinate)
						toReturn.Add(deliveryViewModel);
					if (hasValidPickupCoordinate)
						toReturn.Add(pickupViewModel);
					break;
				default:
					throw new NotSupportedException(AffichageDesPassages.ToString());
			}
			return toReturn;
		}

		/// <summary>
		/// Each call builds a new context. On success the authentication response is returned as it
		/// came. On failure the subclass first falls back to its default cartography, then a
		/// failure with an error message is returned.
		/// </summary>
		protected IWorkflowResponse AuthentifyToDrarenoMapsServer()
		{
			WorkflowContext workflowContext = CreateWorkflowContext();
			RequestHandlers requestHandlers = new RequestHandlers();
			var getAuthentifyResponse = requestHandlers.RequestAuthentify(workflowContext);

			if (getAuthentifyResponse.Succeeded)
			{
				return getAuthentifyResponse;
			}
			RollbackToDefaultCartography(workflowContext);
			return new WorkflowResponse<bool>()
			{
				Succeeded = false,
				UserFriendlyErrorMessage = "Controls.MapAbstract.DrarenoMaps.ErreurComunicationAutentification"
			};
		}

		/// <summary>
		/// Points are sorted by PointIndex. When limiting is on and there are more points than
		/// NombreDeRoutePourAffichage, only the first ones are kept. For example, 6 points with a
		/// limit of 4 keep 4 points and make 3 itinerary requests: (0,1), (1,2) and (2,3).
		/// </summary>
		protected IWorkflowResponse GetRoutesFromDrarenoMaps(List<MapPointViewModel> pointsToDisplay)
		{
			if (pointsToDisplay.IsCollectionNullOrEmpty())
			{
				return new WorkflowResponse(){ Succeeded = true };
			}

			List<MapPointViewModel> sortedPointToDisplay = LimiterAffichageDesRoutesAuChargement && pointsToDisplay.Count > NombreDeRoutePourAffichage
				? pointsToDisplay
						.OrderBy(point => point.PointIndex)
						.Take(NombreDeRoutePourAffichage)
						.ToList()
				: pointsToDisplay
						.OrderBy(point => point.PointIndex)
						.ToList();

			WorkflowContext workflowContext = CreateWorkflowContext();
			for (int appelWebService = 0; appelWebService < sortedPointToDisplay.Count; appelWebService++)
			{
				// GetRange(i, 2) at the last index would run past the list, so the final point
				// only ends the previous pair.
				if (appelWebService == sortedPointToDisplay.Count-1) // The last point does not have routes next to it.
				{
					continue;
				}

				var coordinatesPairs = sortedPointToDisplay.GetRange(appelWebService, 2);

				WorkflowResponse<ItineraryDetailedInformationsResponse> webServiceItineraryResult = AddressTypeFilters.RequestGetItineraryDetailedInformations(coordinatesPairs.SafeConvertAll(x => new MutualizedAddressViewModel(x.Adresse, workflowContext)), true, true, workflowContext);
				// The first failed request stops the loop. Routes drawn for earlier pairs are not
				// undone.
				if (!webServiceItineraryResult.Succeeded)
				{
					return webServiceItineraryResult;
				}
				// A pair with no route points draws nothing, and the loop moves on to the next
				// pair.
				if (webServiceItineraryResult.Data != null && !webServiceItineraryResult.Data.RoutePoints.IsCollectionNullOrEmpty())
				{
					this.DrawRoute(webServiceItineraryResult.Data.RoutePoints.SafeConvertAll(coord => new CoordinatesViewModel(coord.X, coord.Y)));
				}
			}

			return new WorkflowResponse() { Succeeded = true };
		}

		/// <summary>
		/// Receives one route's polyline, built from each route point's X and Y values in that
		/// order.
		/// </summary>
		protected abstract void DrawRoute(List<CoordinatesViewModel> pointsArray);

		// Calcul du point central.
		protected internal MapPointViewModel GetCentralGeoCoordinateViewModel(IList<MapPointViewModel> geoCoordinates)
		{
			// A null list yields an empty view model.
			if (geoCoordinates == null)
			{
				return new MapPointViewModel();
			}
			if (geoCoordinates.Count == 1)
			{
				// A single point is returned as it is, keeping its own index and mission id.
				return geoCoordinates.Single();
			}

			// Each point becomes a unit vector on the sphere, and the vectors are averaged and
			// turned back into degrees. For example, (0,0) and (0,90) give an average x of 0.5, y
			// of 0.5 and z of 0. Atan2(0.5,0.5) is 45 degrees of longitude and Atan2(0, 0.707) is
			// 0 degrees of latitude, so the centre is (0,45).
			double x = 0, y = 0, z = 0; int total;

			foreach (MapPointViewModel geoCoordinate in geoCoordinates)
			{
				var lat = (double)(geoCoordinate.Latitude * Math.PI / 180);
				var lon = (double)(geoCoordinate.Longitude * Math.PI / 180);
				x += (double)(Math.Cos(lat) * Math.Cos(lon));
				y += (double)(Math.Cos(lat) * Math.Sin(lon));
				z += (double)(Math.Sin(lat));
			}

			total = geoCoordinates.Count;
			x = x / total;
			y = y / total;
			z = z / total;

			double centralLongitude = Math.Atan2(y, x);
			double centralSquareRoot = Math.Sqrt((x * x) + (y * y));
			double centralLatitude = Math.Atan2(z, centralSquareRoot);

			// The computed centre belongs to no mission and gets NonOrderedPointIndex.
			return new MapPointViewModel(new Address()
			{
				Latitude = (centralLatitude * 180 / Math.PI),
				Longitude = (centralLongitude * 180 / Math.PI)
			}, NonOrderedPointIndex, false, DefaultInternalMissionId);
		}

		#region Properties

		/// <summary>
		/// Chooses which of the three point sources GetPositionsToDisplay uses.
		/// </summary>
		[XmlAttribute]
		public SourceCarteEnum SourceCarte { get; set; }

		[XmlAttribute]
		public int Zoom { get; set; }

		[XmlAttribute]
		public bool AfficherPositionChauffeur { get; set; }

		[XmlAttribute]
		public bool AfficherBoutonCentrerSurPosition { get; set; }

		[XmlAttribute]
		public string Largeur { get; set; }

		[XmlAttribute]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string FixedHeight { get; set; }

		/// <summary>
		/// Tags in FixedHeight are resolved on each read, and the text is converted through
		/// FlowNumeric to a nullable int.
		/// </summary>
		[XmlIgnore]
		[JsonIgnore]
		public int? ComputedFixedHeight
		{
			get
			{
				WorkflowContext workflowContext = CreateWorkflowContext();
				return (int?)(FlowNumeric)WorkflowEngine.ReplaceTagsInternal(workflowContext, FixedHeight, DataSource);
			}
		}

		[XmlAttribute]
		public bool Cache { get; set; }

		[XmlAttribute]
		public EnlevementLivraisonEnum AffichageDesPassages { get; set; }

		[XmlAttribute]
		public string Latitude { get; set; }

		[XmlAttribute]
		public string Longitude { get; set; }

		/// <summary>
		/// When not blank, mission points come from this value instead of today's missions.
		/// </summary>
		[XmlAttribute]
		public string IdOt { get; set; }

		/// <summary>
		/// Passed to the mission query as its context filter.
		/// </summary>
		[XmlAttribute]
		public bool FiltrerSuivantContexte { get; set; }

		[XmlAttribute]
		public bool UtiliserLesCouleursEnlevementLivraison { get; set; }

		[XmlAttribute]
		public FournisseurCartoEnum FournisseurDeCarto { get; set; }

		/// <summary>
		/// Représentation HTML de la couleur des points d'enlèvement.
		/// </summary>
		[XmlAttribute]
		public string CouleurPointEnlevement { get; set; }

		/// <summary>
		/// Représentation HTML de la couleur des points de livraison.
		/// </summary>
		[XmlAttribute]
		public string CouleurPointLivraison { get; set; }

		/// <summary>
		/// Check rejects a non-blank value unless SourceCarte is PointsDePassage.
		/// </summary>
		[XmlAttribute]
		public string ActionClicPointDePassage { get; set; }

		[XmlAttribute]
		public bool AfficherLesRoutes { get; set; }

		[XmlAttribute]
		public bool AfficherLaNavigation { get; set; }

		/// <summary>
		/// Caps the number of points, not routes. With a cap of N, at most N - 1 routes are drawn,
		/// and only when LimiterAffichageDesRoutesAuChargement is true.
		/// </summary>
		[XmlAttribute]
		public int NombreDeRoutePourAffichage { get; set; }

		[XmlAttribute]
		public bool LimiterAffichageDesRoutesAuChargement { get; set; }

		/// <summary>
		/// The pickup colour text is resolved for tags and converted from HTML to ARGB, falling
		/// back to the theme's pickup icon colour.
		/// </summary>
		[JsonIgnore][XmlIgnore]
		public int? PickupPointColorArgb
		{
			get
			{
				WorkflowContext workflowContext = CreateWorkflowContext();
				return StringExtensions.HtmlToArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, CouleurPointEnlevement, DataSource), workflowContext, workflowContext.Engine.Theme.mapPickupPointIconColor);
			}
		}

		/// <summary>
		/// Same as the pickup colour, with the theme's delivery icon colour as the fallback.
		/// </summary>
		[JsonIgnore][XmlIgnore]
		public int? DeliveryPointColorArgb
		{
			get
			{
				WorkflowContext workflowContext = CreateWorkflowContext();
				return StringExtensions.HtmlToArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, CouleurPointLivraison, DataSource), workflowContext, workflowContext.Engine.Theme.mapDeliveryPointIconColor);
			}
		}

		/// <summary>
		/// Uses the theme's bottom toolbar colour after tag resolution, falling back to the default
		/// background colour.
		/// </summary>
		[JsonIgnore][XmlIgnore]
		public int NavigationBarComputedBackgroundColor
		{
			get
			{
				WorkflowContext workflowContext = CreateWorkflowContext();
				return StringExtensions.HtmlToArgb(WorkflowEngine.ReplaceTagsInternal(workflowContext, workflowContext.Engine.Theme.BottomToolBarColor, DataSource),
					workflowContext, WorkflowTheme.DefaultBackgroundColor);
			}
		}

		/// <summary>
		/// Uses the theme's active icon colour for the bottom toolbar, falling back to the default
		/// navigation bar icon colour.
		/// </summary>
		[XmlIgnore][JsonIgnore]
		public int NavigationBarIconColorArgb
		{
			get
			{
				WorkflowContext workflowContextToNavigationBar = CreateWorkflowContext();
				return StringExtensions.HtmlToArgb(WorkflowEngine.ReplaceTagsInternal(workflowContextToNavigationBar, workflowContextToNavigationBar.Engine.Theme.BottomToolBarActiveIconColor, DataSource),
					workflowContextToNavigationBar, WorkflowTheme.DefaultNavbarIconColor);
			}
		}
		#endregion
    }
}
