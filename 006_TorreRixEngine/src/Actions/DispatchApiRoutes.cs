using System;

namespace TorreRix.Engine
{
    /// <summary>
    /// The one place where the route of a Dispatch API call is named: the API/ DTO's own name without
    /// its Request/Response marker (GetTransportsRequest -> GetTransports, RequestSetAbsence -> SetAbsence,
    /// GetTimeManagementTypesResponseType -> GetTimeManagementTypes). The server stand-in serves the same names.
    /// </summary>
    internal static class DispatchApiRoutes
    {
        internal static string RouteOf(Type dto)
        {
            string name = dto.Name;
            int generic = name.IndexOf('`');
            if (generic >= 0)
            {
                name = name.Substring(0, generic);
            }

            foreach (string suffix in new[] { "ResponseType", "RequestType", "Response", "Request" })
            {
                if (name.Length > suffix.Length && name.EndsWith(suffix, StringComparison.Ordinal))
                {
                    return name.Substring(0, name.Length - suffix.Length);
                }
            }

            return name.StartsWith("Request", StringComparison.Ordinal) && name.Length > 7 ? name.Substring(7) : name;
        }
    }
}
