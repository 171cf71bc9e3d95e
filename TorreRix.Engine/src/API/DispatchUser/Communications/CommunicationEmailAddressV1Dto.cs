/*
 * Carries one email recipient as plain data: an address string, a display name, a recipient type
 * and the integer id of the document it belongs to. Each property reads and writes its own private
 * field with no checks, so null strings or a zero id pass through unchanged.
 */
using Dispatch.Common.VersioningFramework.CodeGen;
using TorreRix.Engine.API.DispatchUser.Communications.Enums;

namespace TorreRix.Engine.API.DispatchUser.Communications
{
    public class CommunicationEmailAddressV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// An unassigned instance holds 0 for both ids, null for both strings, and the zero-valued
        /// member of the enum for the recipient type.
        /// </summary>
        private int _Id;
        private string _EmailAddress;
        private string _DisplayName;
        private CommunicationRecipientTypeEnumV1Dto _RecipientType;
        private int _CommunicationDocumentId;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public string EmailAddress
        {
            get { return _EmailAddress; }
            set { _EmailAddress = value; }
        }

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        public CommunicationRecipientTypeEnumV1Dto RecipientType
        {
            get { return _RecipientType; }
            set { _RecipientType = value; }
        }

        public int CommunicationDocumentId
        {
            get { return _CommunicationDocumentId; }
            set { _CommunicationDocumentId = value; }
        }
    }
}
