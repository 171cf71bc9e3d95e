/*
 * Adds a single private string field to a RequestHandlerBase subclass; the field stays null until
 * assigned.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;

internal sealed partial class ExtendedRequestHandler : RequestHandlerBase
{
    private string drarenoCodeToReadFromCustomer;
}
