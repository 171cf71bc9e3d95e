/*
 * Groups mission entry defaults, each a DefaultValueDto pairing a value with a KeepPrevious flag.
 */
namespace TorreRix.Engine.API.DispatchUser.Users
{
    public class WebFrontendUserMissionEntryDefaultValuesV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// As a struct it is never null, so an unset property gives default(T) and false; change a
        /// property by assigning a whole new instance.
        /// </summary>
        public struct DefaultValueDto<T> : IDispatchApiDto
        {
            public T DefaultValue { get; set; }

            public bool KeepPrevious { get; set; }
        }

        public DefaultValueDto<MissionEntryTypeEnumV1Dto> MissionEntryType { get; set; }

        public DefaultValueDto<string> Service { get; set; }

        public DefaultValueDto<string> Country { get; set; }

        public DefaultValueDto<string> Customer { get; set; }
    }
}
