using System;
using System.Collections.Generic;
using System.Globalization;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions
{
    public sealed partial class Geocode
    {
        /// <summary>
        /// The address text to geocode, read from GeocodingSource: the user or template variable of
        /// the same name, or the pickup / delivery fields of the current frame (street number,
        /// street, zip code, city, country; blank ones left out).
        /// </summary>
        WorkflowResponse<string> ResolveVariable(WorkflowContext context)
        {
            ElementMetierEnum[] tags;
            switch (GeocodingSource)
            {
                case SourceGeocodageEnum.ContexteEnlevement:
                    tags = new[] { ElementMetierEnum.NumeroRueEnlevement, ElementMetierEnum.RueEnlevement, ElementMetierEnum.CodePostalEnlevement, ElementMetierEnum.VilleEnlevement, ElementMetierEnum.PaysEnlevement };
                    break;
                case SourceGeocodageEnum.ContexteLivraison:
                    tags = new[] { ElementMetierEnum.NumeroRueLivraison, ElementMetierEnum.RueLivraison, ElementMetierEnum.CodePostalLivraison, ElementMetierEnum.VilleLivraison, ElementMetierEnum.PaysLivraison };
                    break;
                default:
                    tags = new[] { (ElementMetierEnum)Enum.Parse(typeof(ElementMetierEnum), GeocodingSource.ToString()) };
                    break;
            }

            var parts = new List<string>();
            foreach (ElementMetierEnum tag in tags)
            {
                WorkflowResponse<object> value = context.GetCurrentFrame().GetValue(context, tag);
                if (!value.Succeeded)
                {
                    return new WorkflowResponse<string>(value) { Succeeded = false };
                }
                string text = Convert.ToString(value.Data, CultureInfo.InvariantCulture);
                if (!text.IsNullOrWhiteSpace())
                {
                    parts.Add(text.Trim());
                }
            }
            return new WorkflowResponse<string> { Succeeded = true, Data = string.Join(" ", parts) };
        }
    }
}
