/*
 * Pairs a document type number with a template id as two settable integers.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class CommunicationDocumentConfiguration
    {
        public int DocumentType { get; set; }
        public int TemplateId { get; set; }
    }
}
