/*
 * Holds one absence as plain data: an optional id, a reason code and label, and begin and end
 * times each kept twice, as a plain value and a Utc value, set independently with no conversion
 * here.
 */
using System;
using Newtonsoft.Json;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class Absence
    {
        /// <summary>
        /// Nullable, so an absence can be built before it has an id.
        /// </summary>
        public int? Id
        {
            get;
            set;
        }
        public string ReasonCode
        {
            get;
            set;
        }
        public string ReasonLabel
        {
            get;
            set;
        }
        public DateTime? Begin
        {
            get;
            set;
        }
        public DateTime? BeginUtc
        {
            get;
            set;
        }
        public DateTime? End
        {
            get;
            set;
        }
        public DateTime? EndUtc
        {
            get;
            set;
        }
    }
}
