/*
 * Sealed class holding two private string fields, both null until assigned.
 */
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 239
using Newtonsoft.Json;

internal sealed class CodePair
{
    private string idCustomer;
    private string drarenoCustomerCode;
}
