/*
 * Gathers what describes one email: subject and body content, an optional SMTP configuration id,
 * flags for an HTML body and for acknowledgement requests, a priority, and three lists. Those
 * lists hold the recipients, attachments and alternate views defined in the neighbouring classes.
 * Each property is a plain getter and setter with no validation. Every child object carries its
 * own CommunicationDocumentId, and nothing here sets it or compares it with this object's Id, so
 * code that builds the graph must keep them consistent.
 */
using System;
using System.Collections.Generic;
using Dispatch.Common.VersioningFramework.CodeGen;
using TorreRix.Engine.API.DispatchUser.Communications.Enums;

namespace TorreRix.Engine.API.DispatchUser.Communications
{
    public class CommunicationEmailDocumentV1Dto : IDispatchApiDto
    {
        private int _Id;
        /// <summary>
        /// Nullable ids let null mean that no content is linked, which a plain int could only show
        /// with a sentinel such as 0. The matching content object is a separate field, so it may be
        /// set, null, or not match the id.
        /// </summary>
        private Nullable<int> _BodyContentId;
        private CommunicationContentV1Dto _BodyContent;
        private Nullable<int> _SubjectContentId;
        private CommunicationContentV1Dto _SubjectContent;
        private Nullable<int> _SmtpConfigId;
        private bool _IsBodyHtml;
        private bool _AskAckForReceipt;
        private bool _AskAckForReading;
        private EmailPriorityEnumV1Dto _EmailPriority;
        /// <summary>
        /// All three lists start as null rather than empty, so readers must check for null before
        /// iterating. The setters store the caller's list reference as given.
        /// </summary>
        private IList<CommunicationEmailAddressV1Dto> _CommunicationEmailAddresses;
        private IList<CommunicationEmailAttachmentV1Dto> _CommunicationEmailAttachments;
        private IList<CommunicationEmailAlternateViewV1Dto> _CommunicationEmailAlternateViews;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public Nullable<int> BodyContentId
        {
            get { return _BodyContentId; }
            set { _BodyContentId = value; }
        }

        public CommunicationContentV1Dto BodyContent
        {
            get { return _BodyContent; }
            set { _BodyContent = value; }
        }

        public Nullable<int> SubjectContentId
        {
            get { return _SubjectContentId; }
            set { _SubjectContentId = value; }
        }

        public CommunicationContentV1Dto SubjectContent
        {
            get { return _SubjectContent; }
            set { _SubjectContent = value; }
        }

        public Nullable<int> SmtpConfigId
        {
            get { return _SmtpConfigId; }
            set { _SmtpConfigId = value; }
        }

        public bool IsBodyHtml
        {
            get { return _IsBodyHtml; }
            set { _IsBodyHtml = value; }
        }

        public bool AskAckForReceipt
        {
            get { return _AskAckForReceipt; }
            set { _AskAckForReceipt = value; }
        }

        public bool AskAckForReading
        {
            get { return _AskAckForReading; }
            set { _AskAckForReading = value; }
        }

        public EmailPriorityEnumV1Dto EmailPriority
        {
            get { return _EmailPriority; }
            set { _EmailPriority = value; }
        }

        public IList<CommunicationEmailAddressV1Dto> CommunicationEmailAddresses
        {
            get { return _CommunicationEmailAddresses; }
            set { _CommunicationEmailAddresses = value; }
        }

        public IList<CommunicationEmailAttachmentV1Dto> CommunicationEmailAttachments
        {
            get { return _CommunicationEmailAttachments; }
            set { _CommunicationEmailAttachments = value; }
        }

        public IList<CommunicationEmailAlternateViewV1Dto> CommunicationEmailAlternateViews
        {
            get { return _CommunicationEmailAlternateViews; }
            set { _CommunicationEmailAlternateViews = value; }
        }
    }
}
