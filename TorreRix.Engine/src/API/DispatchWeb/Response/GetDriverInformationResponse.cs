/*
 * Response holding a name, three phone number fields and photo bytes, plus the Errors and Status
 * inherited from ResponseType.
 */
using System;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class GetDriverInformationResponse : ResponseType
    {
        public string Name { get; set; }
        public string PhoneNumber1 { get; set; }
        public string PhoneNumber2 { get; set; }
        public string PhoneNumber3 { get; set; }
        public Byte[] Photo { get; set; }
    }
}
