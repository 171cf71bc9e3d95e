using System.Xml.Serialization;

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
    }
}
