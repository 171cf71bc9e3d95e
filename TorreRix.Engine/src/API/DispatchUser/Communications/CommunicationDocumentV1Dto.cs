/*
 * Describes a communication document's sending mode, status and timestamps, and links to its event
 * by id and to an optional error both by nullable id and by object.
 */
using System;
using TorreRix.Engine.API.DispatchUser.Communications.Enums;

namespace TorreRix.Engine.API.DispatchUser.Communications
{
  public class CommunicationDocumentV1Dto : IDispatchApiDto
  {
    public int Id { get; set; }

    public CommunicationSendingModeEnumV1Dto SendingMode { get; set; }

    public CommunicationDocumentStatusEnumV1Dto Status { get; set; }

    public DateTime InsertionDateTimeUtc { get; set; }

    /// <summary>
    /// Nullable, unlike InsertionDateTimeUtc, so a missing completion time can be represented; the
    /// Utc suffix is a naming rule only, since DateTime kind is not enforced.
    /// </summary>
    public DateTime? CompletedDateTimeUtc { get; set; }

    public int CommunicationEventId { get; set; }

    public int? CommunicationErrorId { get; set; }

    public CommunicationErrorV1Dto CommunicationError { get; set; }

    public CommunicationEmailDocumentV1Dto CommunicationEmailDocument { get; set; }
  }
}
