/*
 * Holds what a dispatch web entity carries: the raw barcode, the packages, shipments and
 * package-care records collected for it, and customer, service and agency codes. The workflow
 * engine reference is set by the engine-taking constructor or by RebindDataSource, and is hidden
 * from XML and JSON serialization, so a deserialized instance has no engine until RebindDataSource
 * runs. InitDefaultReferences fills missing codes from the workflow context.
 */
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Attributes;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorreRix.Engine.RequestAndOperation.DispatchWeb
{
   public partial class DispatchWebEntities
      : IDispatchShipmentData,
        IEntities
   {
      /// <summary>
      /// Stamps creation time in UTC and starts every list empty, so callers can add items without
      /// null checks.
      /// </summary>
      public DispatchWebEntities()
      {
         InsertionDateUtc = DateTime.UtcNow;
         WebPackages = new List< Package >();
         NewWebPackagesForUndo = new List< Package >();
         Shipments = new List< Shipment >();
         PackageCareList = new List< PackageCare >();
      }

      public DispatchWebEntities( WorkflowEngine workflowEngine )
         : this()
      {
         if( workflowEngine == null )
         {
            throw new ArgumentNullException( nameof( workflowEngine ) );
         }

         WorkflowEngine = workflowEngine;
      }

      /// <summary>
      /// Sets the engine from the context's engine; this is how an instance that was deserialized
      /// or built without an engine gets one.
      /// </summary>
      public void RebindDataSource( WorkflowContext workflowContext )
      {
         if( workflowContext == null )
         {
            throw new ArgumentNullException( nameof( workflowContext ) );
         }

         WorkflowEngine = workflowContext.Engine;
      }

      /// <summary>
      /// Prefers the web package count and falls back to the package-care count, or 0 when both are
      /// null or empty; e.g. 0 web packages and 3 care entries gives 3, while 2 web packages and 5
      /// care entries gives 2.
      /// </summary>
      public int GetHandledPackageCount()
      {
         if( WebPackages.IsCollectionNullOrEmpty() )
         {
            return PackageCareList.IsCollectionNullOrEmpty()
               ? 0
               : PackageCareList.SafeListCount();
         }

         return WebPackages.SafeListCount();
      }

      public void InitDefaultReferences( WorkflowContext workflowContext )
      {
         TryGetCustomerCode( workflowContext );

         TryGetServiceCode( workflowContext );

         TryGetAgencyCode( workflowContext );
      }

      /// <summary>
      /// The registry is queried only when CustomerCode is null, empty or whitespace, so a code
      /// already set is kept.
      /// </summary>
      private void TryGetCustomerCode( WorkflowContext context )
      {
         if( !string.IsNullOrWhiteSpace( CustomerCode ) )
         {
            return;
         }

         CustomerCode = RequestApiRegistry.GetCustomerCode( context ).Data;
      }

      public string CustomerCode { get; set; }

      public string ServiceCode { get; set; }

      public string AgencyCode { get; set; }

      public bool RechercheOrdreFaite { get; set; }

      public bool RechercheColisFaite { get; set; }

      public List< Package > WebPackages { get; set; }

      public List< Package > NewWebPackagesForUndo { get; set; }

      public List< Shipment > Shipments { get; set; }

      public List< PackageCare > PackageCareList { get; set; }

      [XmlIgnore]
      [JsonIgnore]
      internal WorkflowEngine WorkflowEngine { get; private set; }

      public string BarcodeRaw { get; set; }

      public DateTime InsertionDateUtc { get; set; }

      public bool IsScan { get; set; }

      /// <summary>
      /// Mirrors BarcodeRaw unchanged and is skipped by serializers, so the barcode is stored once.
      /// </summary>
      [XmlIgnore]
      [JsonIgnore]
      public string BarcodeValue => BarcodeRaw;
   }
}
