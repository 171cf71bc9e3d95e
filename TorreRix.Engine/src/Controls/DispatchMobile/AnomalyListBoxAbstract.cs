using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;
using Newtonsoft.Json;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    /// <summary>
    /// Affiche une liste d'anomalie. 
    /// Un index peut être défini (via des fourches) pour mettre en évidence la trame matrix sélectionnée précédement.
    /// Peut être limitée à une reconnaissance ou bien une trame.
    /// Visible selon le contexte d'utilisation de l'anomalie (au dépôt, à la reconnaissance, arrivee en ligne directe ou arrivée en TBLA)
    /// </summary>
    public abstract partial class AnomalyListBoxAbstract : BusinessListBoxAbstract
    {
        [XmlIgnore]
        [JsonIgnore]
        public override ElementMetierEnum BusinessObject => ElementMetierEnum.CodeAnomalie;

        [XmlIgnore]
        [JsonIgnore]
        public override IList ViewModels { get; protected set; }

        /// <summary>
        /// Exclusion wins over inclusion, and an empty or null list applies no filter.
        /// </summary>
        private static bool IsAnomalyValid(Anomaly anomaly, ICollection<string> toExclude, ICollection<string> toInclude, string customerCode)
        {
            // A code in the exclude list rejects the anomaly even when it also appears in the
            // include list.
            if (!toExclude.IsCollectionNullOrEmpty()
                && toExclude.SafeContains(anomaly.Code, true))
            {
                return false;
            }

            // A non-empty include list keeps only the codes it contains.
            if ((!toInclude.IsCollectionNullOrEmpty()) && (!toInclude.SafeContains(anomaly.Code, true)))
            {
                return false;
            }

            // The customer check applies only when both codes are set; an anomaly with no customer
            // code matches any customer.
            if (!customerCode.IsNullOrWhiteSpace() && !anomaly.CustomerCode.IsNullOrWhiteSpace()
                && (customerCode != anomaly.CustomerCode))
            {
                return false;
            }

            return true;
        }
    }
}
