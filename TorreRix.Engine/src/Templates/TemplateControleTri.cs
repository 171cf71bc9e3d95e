/*
 * Holds the settings of a sort indicator, with symbols for ascending, descending and unsorted
 * states plus the icon's colour and size, filled from XML attributes by XmlSerializer. The
 * constructor gives the icon size a default. GetDynamicProperties resolves the three symbols and
 * the colour against fixed fallback literals. GetSetupError rejects a setup whose ElementMetier is
 * NonDefini and otherwise defers to the base check.
 */
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Data;
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates
{
    [XmlType("TemplateControleTri", Namespace = "")]
    public class TemplateControleTri : WorkflowTemplateAbstract
    {
        private string symboleAscendant;
        private string symboleDescendant;
        private string symbolePasDeTri;
        private string couleurPictogramme;
        /// <summary>
        /// This is an int attribute, so the XML value must parse as an integer or deserialization
        /// fails.
        /// </summary>
        private int taillePictogramme;

        private ElementMetierEnum elementMetier;

        /// <summary>
        /// XmlSerializer calls this parameterless constructor before it applies attributes, so the
        /// default set here holds only when the XML omits the attribute.
        /// </summary>
        public TemplateControleTri()
        {
            // For example, XML without TaillePictogramme gives 12, while TaillePictogramme="0"
            // replaces it with 0.
            this.TaillePictogramme = 12;
        }

        /// <summary>
        /// Four entries are built, one per string setting; TaillePictogramme and ElementMetier are
        /// not passed through here.
        /// </summary>
        internal override FlowDictionary<string, string> GetDynamicProperties(string templateName, WorkflowContext ctx)
        {
            FlowDictionary<string, string> modele = new FlowDictionary<string, string>();
            // Each entry pairs the configured symbol with a fixed literal, so an unset
            // SymboleAscendant leaves FirstNonBlank the literal as its other choice.
            modele.Add("SymboleAscendantEvalue", ParsingTools.FirstNonBlank(new string[] { SymboleAscendant, "SymboleAscendantDefaut" }));
            modele.Add("SymboleDescendantEvalue", ParsingTools.FirstNonBlank(new string[] { SymboleDescendant, "SymboleDescendantDefaut" }));
            modele.Add("SymbolePasDeTriEvalue", ParsingTools.FirstNonBlank(new string[] { SymbolePasDeTri, "SymbolePasDeTriDefaut" }));
            // The colour is kept as a string, so any format is accepted here unchanged.
            modele.Add("CouleurPictogrammeEvalue", ParsingTools.FirstNonBlank(new string[] { CouleurPictogramme, "CouleurPictogrammeDefaut" }));

            return modele;
        }

        [XmlAttribute]
        public string SymboleAscendant
        {
            get { return this.symboleAscendant; }
            set { this.symboleAscendant = value; }
        }

        [XmlAttribute]
        public string SymboleDescendant
        {
            get { return this.symboleDescendant; }
            set { this.symboleDescendant = value; }
        }

        [XmlAttribute]
        public string SymbolePasDeTri
        {
            get { return this.symbolePasDeTri; }
            set { this.symbolePasDeTri = value; }
        }

        [XmlAttribute]
        public string CouleurPictogramme
        {
            get { return this.couleurPictogramme; }
            set { this.couleurPictogramme = value; }
        }

        [XmlAttribute]
        public ElementMetierEnum ElementMetier
        {
            get { return this.elementMetier; }
            set { this.elementMetier = value; }
        }

        [XmlAttribute]
        public int TaillePictogramme
        {
            get { return this.taillePictogramme; }
            set { this.taillePictogramme = value; }
        }

        internal override IWorkflowResponse GetSetupError(WorkflowContext ctx)
        {
            // The same user-facing message as the other templates is returned, saying that the
            // business element to update must be filled in.
            if (ElementMetier == ElementMetierEnum.NonDefini)
            {
                return new WorkflowResponse()
                {
                    Succeeded = (FlowBoolean)false,
                    UserFriendlyErrorMessage = "L'élément métier à mettre à jour doit être renseigné."
                };
            }
            // With ElementMetier set, validation falls through to the base class.
            return base.GetSetupError(ctx);
        }
    }
}
