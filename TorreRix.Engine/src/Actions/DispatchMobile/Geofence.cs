using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Détection d'une géolocalisation à l'intérieur de zones géographiques prédéfinies
    /// </summary>
    [XmlRoot("Geofence", Namespace = "", IsNullable = false)]
    public sealed class Geofence : ProcessAction, INavigationAction
    {
        /// <summary>
        /// Action à charger lors d'une erreur de calcul
        /// </summary>
        /// <value>Action à charger lors d'une erreur de calcul</value>
        [XmlAttribute(AttributeName = nameof(OnComputationFailed))]
        public string OnComputationFailed { get; set; }

        /// <summary>
        /// Action à charger lorsque la position est dans le périmètre d'une adresse du contexte
        /// </summary>
        /// <value>Action à charger lorsque la position est dans le périmètre d'une adresse du contexte</value>
        [XmlAttribute(AttributeName = nameof(OnInsideContextAddressesPerimeters))]
        public string OnInsideContextAddressesPerimeters { get; set; }

        /// <summary>
        /// Action à charger lorsque la position est hors des périmètres des adresses du contexte
        /// </summary>
        /// <value>Action à charger lorsque la position est hors des périmètres des adresses du contexte</value>
        [XmlAttribute(AttributeName = nameof(OnOutsideContextAddressesPerimeters))]
        public string OnOutsideContextAddressesPerimeters { get; set; }

        /// <summary>
        /// Rayon des coordonées géographiques en KM
        /// </summary>
        /// <value>Rayon des coordonées géographiques</value>
        [XmlAttribute(AttributeName = nameof(AddressRadiusKm))]
        public double AddressRadiusKm { get; set; }

        /// <summary>
        /// Méthode interne à charger lors du démarrage de l'API distante
        /// </summary>
        /// <param name="ctx">Informations de contexte pour l'exécution de l'action</param>
        /// <returns>Réponse de l'exécution de l'action</returns>
        internal override IWorkflowResponse Validate(WorkflowContext ctx)
        {
            // The geofence needs the device position, so it refuses to run as a background job and
            // returns a failure before the base load.
            if (BackgroundJob)
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "Geofence not executable in backgound mode" };

            return base.Validate(ctx);
        }

        /// <summary>
        /// Méthode interne à charger lors de la recherche des coordonnées actuelles
        /// </summary>
        /// <param name="addresses">Adresses consolidés</param>
        /// <param name="ctx">Contexte d'exécution</param>
        /// <returns>Action à appeller</returns>
        private IWorkflowResponse InternalLocateContextAddressesPerimetersResult(ICollection<Address> addresses, WorkflowContext ctx)
        {
            var boolResult = default(bool);
            var boolArea = default(bool);

            // With no addresses, both flags keep these values, which route to OnComputationFailed.
            boolResult = true;
            boolArea = false;

            if (!addresses.IsCollectionNullOrEmpty())
            {
                var currentGeolocInfo = WorkflowManager.GetCurrentLocation(ctx);

                // A missing position, or one at exactly 0,0, counts as a failed computation, not
                // as outside.
                if (currentGeolocInfo == null || (currentGeolocInfo.Longitude == 0 && currentGeolocInfo.Latitude == 0))
                    return InternalLocateContextAddressesPerimetersResult(true, false, ctx);

                foreach (var item in addresses)
                {
                    // A null address stops the whole check with an exception rather than being
                    // skipped.
                    if (item == null)
                        throw new InvalidOperationException("Address cannot be null");

                    // Addresses with 0,0 coordinates are skipped and do not change the flags; if
                    // every address is skipped, the result is still a failed computation.
                    if (item.Longitude.NearlyEqual(0) && item.Latitude.NearlyEqual(0))
                        continue;

                    // The first address within AddressRadiusKm ends the loop with "inside". The
                    // radius is compared in kilometres, so a radius of 0.5 accepts a distance of
                    // 0.4.
                    if ((double)GlobalPositioningSystemController.HaversineDistance((FlowNumeric)item.Latitude, (FlowNumeric)item.Longitude, currentGeolocInfo.Latitude, currentGeolocInfo.Longitude) <= AddressRadiusKm)
                        return InternalLocateContextAddressesPerimetersResult(false, false, ctx);
                    
                    // At least one geolocated address was out of range; this becomes "outside"
                    // unless a later address is in range.
                    boolResult = false;
                    boolArea = true;
                }
            }

            return InternalLocateContextAddressesPerimetersResult(boolResult, boolArea, ctx);
        }

        /// <summary>
        /// Méthode interne à charger lors de la recherche des coordonnées actuelles
        /// </summary>
        /// <param name="onlyOneCheck">Indique si le calcul de la position a échoué</param>
        /// <param name="boolArea">Indique si la position est hors des périmètres</param>
        /// <param name="ctx">Contexte d'exécution</param>
        /// <returns>Action à appeller</returns>
        private IWorkflowResponse InternalLocateContextAddressesPerimetersResult(bool onlyOneCheck, bool boolArea, WorkflowContext ctx)
        {
            // onlyOneCheck true means the computation failed; boolArea is then ignored. If the
            // action chosen for the outcome is blank, a plain success is returned.
            if (onlyOneCheck)
            {
                if (!OnComputationFailed.IsNullOrWhiteSpace())
                    return WorkflowEngine.Exec(OnComputationFailed, ctx, DataSource);
            }
            else
            {
                if (boolArea)
                {
                    if (!OnOutsideContextAddressesPerimeters.IsNullOrWhiteSpace())
                        return WorkflowEngine.Exec(OnOutsideContextAddressesPerimeters, ctx, DataSource);
                }
                else if (!OnInsideContextAddressesPerimeters.IsNullOrWhiteSpace())
                    return WorkflowEngine.Exec(OnInsideContextAddressesPerimeters, ctx, DataSource);
            }

            return new WorkflowResponse { Succeeded = true };
        }

        internal override IWorkflowResponse RunCore(WorkflowContext ctx)
        {
            // The addresses of the current context decide: inside one's radius, outside all of them, or
            // no answer when none is geolocated or the device has no position.
            IDispatchMobileEntities entities = ctx.GetCurrentFrame().GetEntities() as IDispatchMobileEntities;
            return InternalLocateContextAddressesPerimetersResult(entities?.Addresses, ctx);
        }
    }
}
