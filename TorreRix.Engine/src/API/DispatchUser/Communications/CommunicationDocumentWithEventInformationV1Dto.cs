/*
 * Adds event-level details to a communication document: the user both by id and by object, the
 * event creation time, the document kind, several flags and a raw string payload.
 */
using System;
using TorreRix.Engine.API.DispatchUser.Communications.Enums;
using TorreRix.Engine.API.DispatchUser.Users;

namespace TorreRix.Engine.API.DispatchUser.Communications
{
  public class CommunicationDocumentWithEventInformationV1Dto : CommunicationDocumentV1Dto
  {
    public int UserId { get; set; }

    /// <summary>
    /// Unlike the inherited timestamps this one has no Utc suffix, and this type does not fix its
    /// DateTime kind.
    /// </summary>
    public DateTime EventCreatedDateTime { get; set; }

    public CommunicationDocumentKindEnumV1Dto DocumentKind { get; set; }

    public int EnabledModeId { get; set; }

    public bool IsCreatingContent { get; set; }

    public bool IsContentCreated { get; set; }

    public string Data { get; set; }

    public bool IsPreviewOnly { get; set; }

    public string DebugLicenseCode { get; set; }

    public UserV1Dto User { get; set; }
  }
}
