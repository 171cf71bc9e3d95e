/*
 * Holds three event-action strings that XmlSerializer reads and writes as attributes on an
 * Evenements root element.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    /// <summary>
    /// The root element has no XML namespace.
    /// </summary>
    [XmlRootAttribute("Evenements", Namespace = "", IsNullable = false)]
    public sealed class Evenements
    {
        private string actionChangementJour;
        private string actionDockConnecte;
        private string actionDockDeconnecte;

        /// <summary>
        /// Each property maps to an XML attribute. When a value is null, XmlSerializer leaves that
        /// attribute out, and when the attribute is missing on read, the property stays null.
        /// </summary>
        [XmlAttributeAttribute()]
        public string ActionChangementJour
        {
            get
            {
                return this.actionChangementJour;
            }
            set
            {
                this.actionChangementJour = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ActionDockConnecte
        {
            get
            {
                return this.actionDockConnecte;
            }
            set
            {
                this.actionDockConnecte = value;
            }
        }

        [XmlAttributeAttribute()]
        public string ActionDockDeconnecte
        {
            get
            {
                return this.actionDockDeconnecte;
            }
            set
            {
                this.actionDockDeconnecte = value;
            }
        }
    }
}
