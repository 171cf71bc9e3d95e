/*
 * Holds the filters and paging of a mission query (date range, date actions, mission numbers,
 * states, employees and round type), plus flags for related data to load.
 */
using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class GetPaginatedMissionsRequest : RequestType
    {
        public bool LoadMissionOriginAddresses { get; set; }
        public bool LoadMissionHistory { get; set; }
        public List<int> SubcontractorEmployeesIds { get; set; }
        public List<ActionDate> DateActions { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public List<int> MissionNumbers { get; set; }
        public Pagination Pagination { get; set; }
        public List<MissionState> States { get; set; }
        /// <summary>
        /// Unlike the Load flags, these bools are nullable, so they also allow a third, null state.
        /// </summary>
        public bool? HasFileAttachment { get; set; }
        public bool? HasProofOfDelivery { get; set; }
        public bool LoadMissionDriver { get; set; }
        public RoundMissionTypes? RoundMissionType { get; set; }
    }
}
