/*
 * Holds one alternate view of an email: its transfer encoding, a media type string, a content
 * object, and the integer ids linking it to content and to a document. The properties are bare
 * pass-throughs over private fields, so nothing here validates the media type or keeps the values
 * consistent with one another.
 */
using Dispatch.Common.VersioningFramework.CodeGen;
using TorreRix.Engine.API.DispatchUser.Communications.Enums;

namespace TorreRix.Engine.API.DispatchUser.Communications
{
    public class CommunicationEmailAlternateViewV1Dto : IDispatchApiDto
    {
        private int _Id;
        private CommunicationTransfertEncodingEnumV1Dto _TransfertEncoding;
        /// <summary>
        /// ContentId and Content are stored separately, and setting one does not change the other.
        /// A caller may fill either, both or neither, so readers should not assume they agree.
        /// </summary>
        private int _ContentId;
        private CommunicationContentV1Dto _Content;
        private int _CommunicationDocumentId;
        private string _ContentMediaType;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public CommunicationTransfertEncodingEnumV1Dto TransfertEncoding
        {
            get { return _TransfertEncoding; }
            set { _TransfertEncoding = value; }
        }

        public int ContentId
        {
            get { return _ContentId; }
            set { _ContentId = value; }
        }

        public CommunicationContentV1Dto Content
        {
            get { return _Content; }
            set { _Content = value; }
        }

        public int CommunicationDocumentId
        {
            get { return _CommunicationDocumentId; }
            set { _CommunicationDocumentId = value; }
        }

        public string ContentMediaType
        {
            get { return _ContentMediaType; }
            set { _ContentMediaType = value; }
        }
    }
}
