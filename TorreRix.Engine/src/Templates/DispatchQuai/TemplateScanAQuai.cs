/*
 * Defines the quay-scan workflow template with two XML-attribute display flags, plus skin
 * parameters that default both menu actions to a name built from the CSS prefix. Whether those
 * skin parameters are built at all depends on the platform's exit permission.
 */
using TorreRix.Engine;
using TorreRix.Engine.Core;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Templates.DispatchQuai
{
    [XmlType("TemplateScanAQuai", Namespace = "")]
    public class TemplateScanAQuai : WorkflowTemplateAbstract
    {
        /// <summary>
        /// Runs before XmlSerializer applies attributes, so AfficherCodeTournee stays true unless
        /// the XML sets it false, while AfficherLibelleTournee keeps the bool default of false.
        /// </summary>
        public TemplateScanAQuai() : base()
        {
            AfficherCodeTournee = true;
        }
     
        private bool afficherCodeTournee;
        [XmlAttribute()]
        public bool AfficherCodeTournee
        {
            get
            {
                return afficherCodeTournee;
            }
            set
            {
                afficherCodeTournee = value;
            }
        }

        private bool afficherLibelleTournee;
        [XmlAttribute()]
        public bool AfficherLibelleTournee
        {
            get
            {
                return afficherLibelleTournee;
            }
            set
            {
                afficherLibelleTournee = value;
            }
        }

        internal override FlowDictionary<string, string> GetDynamicProperties(string cssMobile, WorkflowContext context)
        {
            // When the platform reports that the user may not leave the application, no dictionary
            // is built and the caller receives null.
            if (!WorkflowEngine.PlatformSpecific.IsUserAllowedToExitApplication())
            {
                return null;
            }

            var additionnalSkinParams = new FlowDictionary<string, string>();
            // The fallback is the CSS prefix followed by ScanAQuai, e.g. cssMobile "x" gives
            // "xScanAQuai"; both menu actions share this fallback.
            additionnalSkinParams.Add("ActionMenuParent", ParsingTools.FirstNonBlank($@"{ActionMenuParent}", $@"{cssMobile}ScanAQuai"));
            additionnalSkinParams.Add("ActionMenuPrincipal", ParsingTools.FirstNonBlank($@"{ActionMenuPrincipal}", $@"{cssMobile}ScanAQuai"));
            return additionnalSkinParams;
        }
    }
}
