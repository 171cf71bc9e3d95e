/*
 * Holds the XML-configured settings of an hour-and-minute template and turns them into named
 * values for the workflow engine. GetDynamicProperties maps the bounds and steps of the hour and
 * minute lists to tags. It takes each setting as written, or a stored fallback when the setting is
 * blank. GetSetupError refuses a template whose ElementMetier was left undefined, and otherwise
 * hands the remaining checks to the base class.
 */
using System.Text;
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Templates
{
    /// <summary>
    /// Serialized as an element named TemplateHeureEtMinute with no XML namespace; every setting
    /// below is read from an attribute of that element.
    /// </summary>
    [XmlType("TemplateHeureEtMinute", Namespace = "")]
    public class TemplateHeureEtMinute : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Each tag gets the first non-blank value among its template property and a fallback read
        /// from StreamStateHolder. The hour minimum and the minute minimum share the same fallback
        /// key, while each maximum and each increment uses its own key.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string fonctionnalite, WorkflowContext workflowContext)
        {
            return new FlowDictionary<string, string>
            {
                { "VALEUR_LISTE_HEURE_MINIMUM", ParsingTools.FirstNonBlank(new[] { HeureMinimum, StreamStateHolder.GetString(-2037943668) }) },
                { "VALEUR_LISTE_HEURE_MAXIMUM", ParsingTools.FirstNonBlank(new[] { HeureMaximum, StreamStateHolder.GetString(-2038078809) }) },
                { "VALEUR_LISTE_MINUTE_MINIMUM", ParsingTools.FirstNonBlank(new[] { MinuteMinimum, StreamStateHolder.GetString(-2037943668) }) },
                { "VALEUR_LISTE_MINUTE_MAXIMUM", ParsingTools.FirstNonBlank(new[] { MinuteMaximum, StreamStateHolder.GetString(-2038078858) }) },
                { "VALEUR_INCREMENT_HEURE", ParsingTools.FirstNonBlank(new[] { IncrementationHeure, StreamStateHolder.GetString(-2037957593) }) },
                { "VALEUR_INCREMENT_MINUTE", ParsingTools.FirstNonBlank(new[] { IncrementationMinute, StreamStateHolder.GetString(-2038001604) }) }
            };
        }

        [XmlAttribute]
        public ElementMetierEnum ElementMetier { get; set; }
        [XmlAttribute]
        public string DateLocale { get; set; }
        [XmlAttribute]
        public string HeureLocaleInitiale { get; set; }
        [XmlAttribute]
        public string HeureMinimum { get; set; }
        [XmlAttribute]
        public string HeureMaximum { get; set; }
        [XmlAttribute]
        public string IncrementationHeure { get; set; }
        [XmlAttribute]
        public string ModuloHeure { get; set; }
        [XmlAttribute]
        public string MinuteLocaleInitiale { get; set; }
        [XmlAttribute]
        public string MinuteMinimum { get; set; }
        [XmlAttribute]
        public string MinuteMaximum { get; set; }
        [XmlAttribute]
        public string IncrementationMinute { get; set; }
        [XmlAttribute]
        public string ModuloMinute { get; set; }
        [XmlAttribute]
        public bool SauvegarderEnUtc { get; set; }
        [XmlAttribute]
        public string DescriptionChampHeure { get; set; }
        [XmlAttribute]
        public string DescriptionChampMinute { get; set; }

        /// <summary>
        /// Fails fast with a user-facing message when ElementMetier is NonDefini; only a defined
        /// element lets the base template's own setup checks run.
        /// </summary>
        internal override IWorkflowResponse GetSetupError(WorkflowContext context)
        {
            if (ElementMetier == ElementMetierEnum.NonDefini)
            {
                return new WorkflowResponse
                {
                    Succeeded = false,
                    UserFriendlyErrorMessage = "Vous devez définir votre élément sur lequel porte les heures et les minutes."
                };
            }

            return base.GetSetupError(context);
        }
    }
}
