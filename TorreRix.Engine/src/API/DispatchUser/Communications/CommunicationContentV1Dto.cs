/*
 * Holds one content value as a string with its nature enum, linked to its document by integer id
 * rather than by object reference.
 */
using TorreRix.Engine.API.DispatchUser.Communications.Enums;

namespace TorreRix.Engine.API.DispatchUser.Communications
{
  public class CommunicationContentV1Dto : IDispatchApiDto
  {
    public int Id { get; set; }

    public CommunicationContentNatureEnumV1Dto ContentNature { get; set; }

    public string ContentValue { get; set; }

    public int CommunicationDocumentId { get; set; }
  }
}
