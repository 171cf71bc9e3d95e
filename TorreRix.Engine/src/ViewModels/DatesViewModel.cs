/*
 * Holds a list of dates with a label and works out the earliest and latest date when asked. Those
 * two bounds are marked to be left out of JSON and XML serialization, so only the list and the
 * label are written.
 */
namespace TorreRix.Engine.ViewModels
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;

    public sealed class DatesViewModel
        : ViewModelBase
    {
        [JsonIgnore]
        [XmlIgnore]
        internal DateTime? From
        {
            get
            {
                // A null or empty list gives null here, because Min, like Max below, would throw
                // on an empty sequence.
                if (this.Dates.IsCollectionNullOrEmpty())
                    return (DateTime?)null;
                return new DateTime?(this.Dates.Min());
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        internal DateTime? To
        {
            get
            {
                if (this.Dates.IsCollectionNullOrEmpty())
                    return (DateTime?)null;
                return new DateTime?(this.Dates.Max());
            }
        }

        public DatesViewModel()
        {
            this.Dates = new List<DateTime>();
        }

        public List<DateTime> Dates { get; set; }

        public string Label { get; set; }
    }
}
