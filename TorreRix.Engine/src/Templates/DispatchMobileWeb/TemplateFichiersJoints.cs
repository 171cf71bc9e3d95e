/*
 * Workflow template serialized to XML whose UtiliserApplicationTiers flag starts true and is
 * cleared when dynamic properties are requested on a platform that is neither Android nor iOS; the
 * rest of the work is left to the base class.
 */
using System.Xml.Serialization;
using TorreRix.Engine.Core;
using TorreRix.Engine.Tools;

namespace TorreRix.Engine.Templates.DispatchMobileWeb
{
    [XmlType( "TemplateFichiersJoints", Namespace = "" )]
    public class TemplateFichiersJoints : WorkflowTemplateAbstract
    {
        private bool _utiliserApplicationTiers;

        public TemplateFichiersJoints()
        {
            // XmlSerializer runs this constructor first, so a document without the attribute
            // leaves the flag true.
            this.UtiliserApplicationTiers = true;
        }

        /// <summary>
        /// Récupère la liste des fichiers à capturer dans l'Attachment
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties( string ressourceKeyName, WorkflowContext context )
        {
            // The reset changes the template itself, so the flag stays false on every later read.
            if( this.UtiliserApplicationTiers && !PlatformSpecificTools.IsAndroid && !PlatformSpecificTools.IsiOS )
            {
                this.UtiliserApplicationTiers = false;
            }
            return base.GetDynamicProperties( ressourceKeyName, context );
        }

        [XmlAttribute]
        public bool UtiliserApplicationTiers
        {
            get { return _utiliserApplicationTiers; }
            set { _utiliserApplicationTiers = value; }
        }
    }
}
