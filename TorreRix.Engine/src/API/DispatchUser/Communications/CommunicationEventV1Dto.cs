/*
 * Describes one communication event: which user it belongs to and when it was created, the kind of
 * document involved, processing flags, a free-form data string, and the documents attached to it.
 * Every property is a plain accessor over a private field, so the class enforces no rules between
 * values. For example, IsCreatingContent and IsContentCreated can both be true unless callers
 * prevent it.
 */
using System;
using System.Collections.Generic;
using Dispatch.Common.VersioningFramework.CodeGen;
using TorreRix.Engine.API.DispatchUser.Communications.Enums;
using TorreRix.Engine.API.DispatchUser.Users;

namespace TorreRix.Engine.API.DispatchUser.Communications
{
    public class CommunicationEventV1Dto : IDispatchApiDto
    {
        private int _Id;
        /// <summary>
        /// UserId and User are independent fields, and setting one does not update the other. Code
        /// that fills both must keep them matching.
        /// </summary>
        private int _UserId;
        /// <summary>
        /// Unlike InsertionDateTimeUtc in the error class, this name states no time zone, and
        /// nothing here sets the DateTimeKind.
        /// </summary>
        private DateTime _CreatedDateTime;
        private CommunicationDocumentKindEnumV1Dto _DocumentKind;
        private int _EnabledModeId;
        private bool _IsCreatingContent;
        private bool _IsContentCreated;
        private string _Data;
        private bool _IsPreviewOnly;
        private string _DebugLicenseCode;
        private UserV1Dto _User;
        /// <summary>
        /// The list is null until assigned. The setter keeps the caller's list reference, so later
        /// changes to that list show through this property.
        /// </summary>
        private IList<CommunicationDocumentV1Dto> _CommunicationDocuments;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public int UserId
        {
            get { return _UserId; }
            set { _UserId = value; }
        }

        public DateTime CreatedDateTime
        {
            get { return _CreatedDateTime; }
            set { _CreatedDateTime = value; }
        }

        public CommunicationDocumentKindEnumV1Dto DocumentKind
        {
            get { return _DocumentKind; }
            set { _DocumentKind = value; }
        }

        public int EnabledModeId
        {
            get { return _EnabledModeId; }
            set { _EnabledModeId = value; }
        }

        public bool IsCreatingContent
        {
            get { return _IsCreatingContent; }
            set { _IsCreatingContent = value; }
        }

        public bool IsContentCreated
        {
            get { return _IsContentCreated; }
            set { _IsContentCreated = value; }
        }

        public string Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        public bool IsPreviewOnly
        {
            get { return _IsPreviewOnly; }
            set { _IsPreviewOnly = value; }
        }

        public string DebugLicenseCode
        {
            get { return _DebugLicenseCode; }
            set { _DebugLicenseCode = value; }
        }

        public UserV1Dto User
        {
            get { return _User; }
            set { _User = value; }
        }

        public IList<CommunicationDocumentV1Dto> CommunicationDocuments
        {
            get { return _CommunicationDocuments; }
            set { _CommunicationDocuments = value; }
        }
    }
}
