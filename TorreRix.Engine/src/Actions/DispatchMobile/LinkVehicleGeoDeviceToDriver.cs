using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchMobile.Response;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Connexion d'un véhicule et d'un géolocateur au conducteur actif
    /// </summary>
    [XmlRoot("LinkVehicleGeoDeviceToDriver", Namespace = "", IsNullable = false)]
    public sealed class LinkVehicleGeoDeviceToDriver : ProcessAction
    {
        /// <summary>
        /// Code de véhicule à utiliser
        /// </summary>
        /// <value>Code de véhicule à utiliser</value>
        [XmlAttribute(AttributeName = nameof(VehicleCode))]
        public string VehicleCode { get; set; }

        /// <summary>
        /// Immatriculation de véhicule à utiliser
        /// </summary>
        /// <value>Immatriculation de véhicule à utiliser</value>
        [XmlAttribute(AttributeName = nameof(VehicleRegistration))]
        public string VehicleRegistration { get; set; }

        /// <summary>
        /// Indique si le véhicule doit être remis à disposition
        /// </summary>
        /// <value>Indique si le véhicule doit être remis à disposition</value>
        [XmlAttribute(AttributeName = nameof(ReturnVehicle))]
        public string ReturnVehicle { get; set; }

        /// <summary>
        /// Indique si le véhicule non géolocalisé doit être ignorée
        /// </summary>
        /// <value>Indique si le véhicule non géolocalisé doit être ignorée</value>
        [XmlAttribute(AttributeName = nameof(IgnoreNonGeolocatedVehicle))]
        public string IgnoreNonGeolocatedVehicle { get; set; }

        /// <summary>
        /// Indique la valeur de kilométrage
        /// </summary>
        /// <value>Indique la valeur de kilométrage</value>
        [XmlAttribute(AttributeName = nameof(VehicleMileage))]
        public string VehicleMileage { get; set; }

        /// <summary>
        /// Indique si l'écran d'attente est automatique
        /// </summary>
        /// <value>Indique si l'écran d'attente est automatique</value>
        [XmlAttribute(AttributeName = nameof(AutoWaitScreen))]
        [DefaultValue(false)]
        public bool AutoWaitScreen { get; set; }

        /// <summary>
        /// Méthode interne à charger lors du démarrage de l'API distante
        /// </summary>
        /// <param name="ctx">Informations de contexte pour l'exécution de l'action</param>
        /// <returns>Réponse de l'exécution de l'action</returns>
        internal override IWorkflowResponse RunCore(WorkflowContext ctx)
        {
            string withCode, withReg;

            withCode = WorkflowEngine.ReplaceTagsInternal(ctx, VehicleCode, DataSource);
            withReg = WorkflowEngine.ReplaceTagsInternal(ctx, VehicleRegistration, DataSource);
            
            // ReturnVehicle is converted through FlowBoolean as written, with no tag replacement,
            // while the mileage is tag-replaced and parsed as a nullable integer.
            var res = MobileDispatchHelpers.SetVehicle(AutoWaitScreen, withCode, withReg, (bool)(FlowBoolean)ReturnVehicle, ParsingTools.ParseNullableInt32(WorkflowEngine.ReplaceTagsInternal(ctx, VehicleMileage, DataSource), true, ctx), ctx);

            if (!res.Succeeded)
            {
                // A failure caused only by a vehicle without a tracker becomes a logged warning
                // and a success, but only when IgnoreNonGeolocatedVehicle converts to true.
                if ((bool)(FlowBoolean)IgnoreNonGeolocatedVehicle && IsNonGeolocatedVehicle(res))
                {
                    LoggingTools.LogWarn(string.Format(CultureInfo.InvariantCulture, "{0} has no IMEI in its vehicle list : the link with {1} has been ignored", withCode, withReg), ctx);
                    return new WorkflowResponse { Succeeded = true };
                }
            }

            if (!res.Succeeded)
            {
                // A network error keeps its own message; every other failure, or one with a blank
                // message, gets the default localized set-vehicle message.
                if (res.UserFriendlyErrorMessage.IsNullOrWhiteSpace() || !res.IsNetworkError)
                    res.UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(ELocalization.Key.msgErrorDefaultSetVehicle, ctx);
            }

            return res;
        }

        #region Méthodes privées

        /// <summary>
        /// Méthode interne à charger lors de la recherche d'un véhicule non géolocalisé
        /// </summary>
        /// <param name="response">Le résultat lié à l'exécution de l'action</param>
        /// <returns>Indique si le résultat correspond à l'erreur désiré pour ignorer l'erreur</returns>
        private static bool IsNonGeolocatedVehicle(IWorkflowResponse<SetVehicleResponse> response) => !response.Succeeded && response.Data != null && !response.Data.Errors.IsCollectionNullOrEmpty() && response.Data.Errors.SafeFirstItem().SafeContains("imei");

        #endregion
    }
}
