/*
 * Fetches tracked waypoints matching the configured status, loads their details into a fresh
 * dispatch entity set and makes that set the current frame's entities. RunCore stops early when
 * the fetch fails or returns nothing, and otherwise builds, initializes, fills and registers the
 * entities in that order before reporting success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation.DispatchMobile;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.Utilities.IL;
using System.Linq;
using System.Xml.Serialization;

namespace TorreRix.Engine.Actions.DispatchMobile
{
  /// <summary>
  /// Effectuer les actions prévues sur des points de passages.
  /// </summary>
  [XmlRoot("ApplyOnTrackedPoint", Namespace = "", IsNullable = false)]
  public sealed class ApplyOnTrackedPoint : ProcessAction
  {
    /// <summary>
    /// Constructeur par défaut.
    /// </summary>
    public ApplyOnTrackedPoint()
    {
      // Matches the DefaultValue attribute, so XmlSerializer omits the attribute when the status
      // is left unchanged.
      this.TrackedStatus = TrackedStatusEnum.Tous;
    }

    internal override IWorkflowResponse RunCore(WorkflowContext context)
    {
      TrackingFilters.TrackingOptions parameters = new TrackingFilters.TrackingOptions();
      parameters.Set(true);
      parameters.Set(this.TrackedStatus);
      WorkflowResponse<List<WayPoint>> wayPoints = TrackingFilters.FetchWayPoints(context, parameters);
      // The fetch's own failure response is passed back unchanged.
      if (wayPoints.IsNotSucceeded())
        return wayPoints;
      // A null or empty list counts as a failure with a localized "data not found" message, not as
      // success with nothing done.
      if (CollectionExtensions.IsCollectionNullOrEmpty<WayPoint>(wayPoints.Data))
        return new WorkflowResponse()
        {
          Succeeded = (FlowBoolean) false,
          UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("MobileDispatchActions_DataNotFound", (IWorkflowContext) context)
        };
      // The ids are only joined and logged when debug diagnostics are enabled.
      if (context.Engine.Options.Diagnostic.Debug)
        LoggingTools.LogDebug(string.Format((IFormatProvider) CultureInfo.InvariantCulture, "_wayPointsToProceed.WayPoints.Count = {0}", (object) CollectionExtensions.JoinValues<int>(wayPoints.Data.Select<WayPoint, int>((Func<WayPoint, int>) (wp => wp.WayPointId)))), (IWorkflowContext) context);
      IDispatchMobileEntities entities = (IDispatchMobileEntities) new DispatchMobileEntities(context.Engine)
      {
        WayPoints = wayPoints.Data,
        RecherchePointDePassageFaite = true
      };
      // Default references are set before the details are loaded into these entities.
      entities.InitDefaultReferences(context);
      SearchTrackedPointEntities.LoadTrackedPointDetails(context, entities);
      // The same instance is registered and then set on the current frame, so both refer to one
      // entity set.
      Frame.AddEntities(context, (IEntities) entities, context.SendsOperationsImmediately);
      context.GetCurrentFrame().SetEntities((IEntities) entities);
      return new WorkflowResponse()
      {
        Succeeded = (FlowBoolean) true
      };
    }

    /// <summary>
    /// Gets ou sets le statut du point de passage.
    /// </summary>
    [XmlAttribute]
    [DefaultValue(TrackedStatusEnum.Tous)]
    public TrackedStatusEnum TrackedStatus { get; set; }
  }
}
