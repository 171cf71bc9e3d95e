/*
 * Response returning CustomField entries, with Errors and Status inherited from ResponseType.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb.Response
{
    class GetCustomFieldsConfigResponse : ResponseType
    {
        public List<CustomField> CustomFieldList { get; set; }
    }
}
