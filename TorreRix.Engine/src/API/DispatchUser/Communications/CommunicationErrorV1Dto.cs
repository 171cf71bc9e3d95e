/*
 * Records one error tied to a communication event: an error type, a string intended for
 * localization, the time it was inserted, and the event's integer id. The properties pass values
 * straight to and from private fields.
 */
using System;
using Dispatch.Common.VersioningFramework.CodeGen;
using TorreRix.Engine.API.DispatchUser.Communications.Enums;

namespace TorreRix.Engine.API.DispatchUser.Communications
{
    public class CommunicationErrorV1Dto : IDispatchApiDto
    {
        private int _Id;
        private CommunicationErrorTypeEnumV1Dto _ErrorType;
        private string _LocalizableErrorString;
        /// <summary>
        /// The setter neither converts nor checks DateTimeKind, so keeping this value in UTC is the
        /// caller's job. If it is never set, it stays at DateTime.MinValue.
        /// </summary>
        private DateTime _InsertionDateTimeUtc;
        private int _CommunicationEventId;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public CommunicationErrorTypeEnumV1Dto ErrorType
        {
            get { return _ErrorType; }
            set { _ErrorType = value; }
        }

        public string LocalizableErrorString
        {
            get { return _LocalizableErrorString; }
            set { _LocalizableErrorString = value; }
        }

        public DateTime InsertionDateTimeUtc
        {
            get { return _InsertionDateTimeUtc; }
            set { _InsertionDateTimeUtc = value; }
        }

        public int CommunicationEventId
        {
            get { return _CommunicationEventId; }
            set { _CommunicationEventId = value; }
        }
    }
}
