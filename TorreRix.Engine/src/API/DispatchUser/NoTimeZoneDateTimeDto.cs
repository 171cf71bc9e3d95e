using System;

namespace TorreRix.Engine.API.DispatchUser
{
    /// <summary>
    /// A no time zone datetime DTO
    /// </summary>
    public class NoTimeZoneDateTimeDto
    {
        /// <summary>
        /// The DateTimeOffset property
        /// </summary>
        public DateTimeOffset DateTimeOffset { get; set; }

        /// <summary>
        /// The DateTime property
        /// </summary>
        public DateTime DateTime
        {
            // Returns the clock time with Kind Unspecified, ignoring the offset.
            get => this.DateTimeOffset.DateTime;
            // Ticks are kept whatever the Kind, so 14:00 stays 14:00; the offset becomes the
            // machine's local one.
            set => this.DateTimeOffset = new DateTimeOffset(value.Kind == DateTimeKind.Unspecified ? value : new DateTime(value.Ticks, DateTimeKind.Unspecified));
        }
    }
}
