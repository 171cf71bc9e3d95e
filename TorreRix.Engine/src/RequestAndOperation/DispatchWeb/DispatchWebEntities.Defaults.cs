using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.RequestAndOperation.DispatchWeb
{
   public partial class DispatchWebEntities
   {
      /// <summary>
      /// Keeps a service code already set; otherwise takes the one of the single shipment (none
      /// with zero or several).
      /// </summary>
      private void TryGetServiceCode( WorkflowContext context )
      {
         if( !ServiceCode.IsNullOrWhiteSpace() )
         {
            return;
         }

         if( Shipments != null && Shipments.Count == 1 )
         {
            ServiceCode = Shipments[ 0 ].ServiceCode;
         }
      }

      /// <summary>
      /// Keeps an agency code already set; otherwise the single shipment's, else the e-commerce
      /// agency of the DispatchWeb options.
      /// </summary>
      private void TryGetAgencyCode( WorkflowContext context )
      {
         if( !AgencyCode.IsNullOrWhiteSpace() )
         {
            return;
         }

         if( Shipments != null && Shipments.Count == 1 && !Shipments[ 0 ].AgencyCode.IsNullOrWhiteSpace() )
         {
            AgencyCode = Shipments[ 0 ].AgencyCode;
            return;
         }

         AgencyCode = context?.Engine?.Options?.DispatchWeb?.CodeAgenceEcommerceDispatchWeb;
      }
   }
}
