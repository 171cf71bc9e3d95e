using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine.API.DispatchWeb;
using TorreRix.Engine.Core.API;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Enums;
using TorreRix.Engine.ViewModels.Mutualized;

namespace TorreRix.Engine.ViewModels.DispatchWeb
{
    /// <summary>
    /// What the web view models read off a shipment and its custom comment fields.
    /// </summary>
    internal static class ShipmentViewModelExtensions
    {
        /// <summary>
        /// The shipment's service lets it be followed on a map.
        /// </summary>
        internal static bool IsTracked(this Shipment shipment)
        {
            return shipment.ServiceAllowsMapTracking;
        }

        /// <summary>
        /// A step (index above 0) of a transport split into several shipments.
        /// </summary>
        internal static bool IsFragmented(this Shipment shipment)
        {
            return shipment.Index > 0;
        }

        internal static bool IsQuote(this Shipment shipment)
        {
            return shipment.QuoteId.GetValueOrDefault() > 0;
        }

        /// <summary>
        /// One read-only comment view model per custom comment field (at most eight).
        /// </summary>
        internal static List<MutualizedCommentViewModel> GetAllComments(this Shipment shipment, WorkflowContext workflowContext)
        {
            var comments = new List<MutualizedCommentViewModel>();
            if (shipment.CustomCommentFields == null)
                return comments;
            for (int i = 0; i < 8 && i < shipment.CustomCommentFields.Length; i++)
                comments.Add(new MutualizedCommentViewModel(shipment.CustomCommentFields[i], workflowContext, i, CommentStepVisibility.General, false));
            return comments;
        }

        /// <summary>
        /// The key of the field at index, or the translated "COMMENT" and its number.
        /// </summary>
        internal static string GetCustomCommentLabel(this KeyValuePairOfstringstring[] fields, int index, WorkflowContext workflowContext)
        {
            var field = fields != null && index >= 0 && index < fields.Length ? fields[index] : null;
            if (field != null && !field.key.IsNullOrWhiteSpace())
                return field.key;
            return string.Format(CultureInfo.InvariantCulture, "{0} {1}", EmbeddedLocalization.GetTranslation("COMMENT", workflowContext), index + 1);
        }

        internal static string GetCustomCommentValue(this KeyValuePairOfstringstring[] fields, int index)
        {
            return fields != null && index >= 0 && index < fields.Length ? fields[index]?.value : null;
        }
    }
}
