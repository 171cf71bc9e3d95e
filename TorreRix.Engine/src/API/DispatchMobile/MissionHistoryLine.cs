/*
 * Holds one entry of a mission's state history, with each timestamp kept in both local and UTC
 * form.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class MissionHistoryLine
    {
        public string StateCode { get; set; }
        public string SubstateCode { get; set; }
        public DateTime ActionLocalDate { get; set; }
        public DateTime ActionUtcDate { get; set; }
        public string Comment { get; set; }
        public string LabelState { get; set; }
        public string LabelSubstate { get; set; }
        /// <summary>
        /// The insertion dates are nullable, unlike the action dates, so an entry may lack them.
        /// </summary>
        public DateTime? InsertionLocalDate { get; set; }
        public DateTime? InsertionUtcDate { get; set; }
        public string UserName { get; set; }
    }
}
