/*
 * Holds two XML-attribute strings, a label and a user control name for a simple-order pagination
 * form, and adds no skin parameters or setup checks of its own.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchWeb
{
    [XmlType("TemplateControlesWeb", Namespace = "")]
    public class TemplateControlesWeb : WorkflowTemplateAbstract
    {
     
        /// <summary>
        /// Both strings stay null when their attribute is absent, because no constructor sets a
        /// default.
        /// </summary>
        private string libelleFrmPaginationOrdreSimple;
        [XmlAttribute()]
        public string LibelleFrmPaginationOrdreSimple
        {
            get
            {
                return libelleFrmPaginationOrdreSimple;
            }
            set
            {
                libelleFrmPaginationOrdreSimple = value;
            }
        }

        private string nomControleUtilisateurPaginationOrdreSimple;
        [XmlAttribute()]
        public string NomControleUtilisateurPaginationOrdreSimple
        {
            get
            {
                return nomControleUtilisateurPaginationOrdreSimple;
            }
            set
            {
                nomControleUtilisateurPaginationOrdreSimple = value;
            }
        }
    }
}
