/*
 * Describes one email attachment: a name, a media type string, a content object, and the integer
 * ids of its content and of its owning document. Its shape matches the alternate view class,
 * except that a Name replaces the transfer encoding. Each property simply stores and returns its
 * backing field.
 */
using Dispatch.Common.VersioningFramework.CodeGen;

namespace TorreRix.Engine.API.DispatchUser.Communications
{
    public class CommunicationEmailAttachmentV1Dto : IDispatchApiDto
    {
        private int _Id;
        /// <summary>
        /// The name is null until set, and the class neither requires it nor alters it.
        /// </summary>
        private string _Name;
        private int _ContentId;
        private CommunicationContentV1Dto _Content;
        private int _CommunicationDocumentId;
        private string _ContentMediaType;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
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
