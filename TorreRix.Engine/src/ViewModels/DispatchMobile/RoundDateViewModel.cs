/*
 * Wraps one UTC date for a round. It keeps the raw value and its parent
 * RoundAvailableDatesViewModel, and builds FormatedDate by converting the date to local time
 * through the workflow context, then formatting it with DateTimeTools.FullDateFormat in French
 * culture. Only FormatedDate is public; the other members are internal and marked to be skipped by
 * the JSON and XML serializers.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using ExtensionMethods;
    using Newtonsoft.Json;
    using System;
    using System.Xml.Serialization;
    using Tools;

    public sealed class RoundDateViewModel : ViewModelBase
    {
        internal RoundDateViewModel(RoundAvailableDatesViewModel vm, DateTime utc, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            this.ViewModel = vm;
            this.UtcDate = utc;
            var l = this.UtcDate.UtcToLocal(workflowContext);
            this.FormatedDate = l.ToString(DateTimeTools.FullDateFormat, EmbeddedLocalization.FrenchCultureInfo);
        }

        public string FormatedDate { get; set; }

        [JsonIgnore]
        [XmlIgnore]
        internal RoundDateViewModel Self
        {
            get
            {
                return this;
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal DateTime UtcDate { get; private set; }

        [JsonIgnore]
        [XmlIgnore]
        internal RoundAvailableDatesViewModel ViewModel { get; private set; }
    }
}
