using System.Xml.Serialization;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Controllers;
using TorreRix.Engine.Controllers.API.DispatchLegacyGeolocation;

using XmlRootAttribute = System.Xml.Serialization.XmlRootAttribute;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Permet au mobile d'envoyer la position géographique à TorreRix.
    /// </summary>
    [XmlRoot("SendDriverCurrentLocation", Namespace = "", IsNullable = false)]
    public sealed class SendDriverCurrentLocation : ProcessAction, INavigationAction
    {
        /// <summary>
        /// Defaults to false, so driver authentication applies unless the workflow XML sets the
        /// attribute.
        /// </summary>
        private bool m_AllowPushWithoutDriverAuthentication;

        /// <summary>
        /// Autorise l'envoi sans authentification du conducteur.
        /// </summary>
        /// <value><see cref="bool" /></value>
        [XmlAttribute]
        public bool AllowPushWithoutDriverAuthentication
        {
            get => this.m_AllowPushWithoutDriverAuthentication;
            set => this.m_AllowPushWithoutDriverAuthentication = value;
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Without a signed-in driver the position is sent only when the workflow allows it.
            DriverContext driver = MobileDispatchHelpers.GetDriverContext(context);
            if ((driver == null || !driver.IsLogged) && !this.AllowPushWithoutDriverAuthentication)
            {
                return new WorkflowResponse { Succeeded = false, IsBadCredentialError = true, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoDriverSignedIn", context) };
            }

            // The last good position of the device goes to the geolocation API, as the tracking service
            // pushes its positions.
            GlobalPositioningSystemController.Position position = WorkflowManager.GetGpsController(context).GetLastPosition();
            if (position == null)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation("NoCurrentPosition", context) };
            }

            return DispatchLegacyGeolocationController.PushGeoDataList(new[] { position }, context);
        }
    }
}
