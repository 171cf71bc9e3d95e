/*
 * Defines the web mission detail template. Its two header colours are passed to the skin with CSS
 * variable fallbacks, and its user control name for the action menu is only stored as a property.
 */
using TorreRix.Engine;
using TorreRix.Engine.Core;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Templates.DispatchWeb
{
    [XmlType("TemplateDetailMissionWeb", Namespace = "")]
    public class TemplateDetailMissionWeb : WorkflowTemplateAbstract
    {

        /// <summary>
        /// Returns the two header colours under keys equal to their property names; cssMobile and
        /// context are ignored.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string cssMobile, WorkflowContext context)
        {
            var additionnalSkinParams = new FlowDictionary<string, string>();
            // The fallback is a CSS var() expression, so when no colour is configured the
            // stylesheet's --c-default variable applies, and the hex value after the comma applies
            // only if that variable is undefined.
            additionnalSkinParams.Add("CouleurFondEntetePartie", ParsingTools.FirstNonBlank($@"{CouleurFondEntetePartie}", $@"var(--c-default, #f37134)"));
            // Same scheme, using the --c-default--on variable with its own hex fallback.
            additionnalSkinParams.Add("CouleurLibelleEntetePartie", ParsingTools.FirstNonBlank($@"{CouleurLibelleEntetePartie}", $@"var(--c-default--on, #ffffff)"));
            return additionnalSkinParams;
        }

        private string couleurFondEntetePartie;
        [XmlAttribute()]
        public string CouleurFondEntetePartie
        {
            get
            {
                return couleurFondEntetePartie;
            }
            set
            {
                couleurFondEntetePartie = value;
            }
        }

        private string couleurLibelleEntetePartie;
        [XmlAttribute()]
        public string CouleurLibelleEntetePartie
        {
            get
            {
                return couleurLibelleEntetePartie;
            }
            set
            {
                couleurLibelleEntetePartie = value;
            }
        }

        private string nomControleUtilisateurMenuAction;
        [XmlAttribute()]
        public string NomControleUtilisateurMenuAction
        {
            get
            {
                return nomControleUtilisateurMenuAction;
            }
            set
            {
                nomControleUtilisateurMenuAction = value;
            }
        }
    }
}
