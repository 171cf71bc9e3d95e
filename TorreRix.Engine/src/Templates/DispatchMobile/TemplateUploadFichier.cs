/*
 * XML-serializable workflow template whose only field of its own is the IdOt string, written as an
 * attribute.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.Templates.DispatchMobile
{
    [XmlType( "TemplateUploadFichier", Namespace = "" )]
    public class TemplateUploadFichier : WorkflowTemplateAbstract
    {
        private string _idOt;

        [XmlAttribute]
        public string IdOt
        {
            get { return _idOt; }
            set { _idOt = value; }
        }
    }
}
