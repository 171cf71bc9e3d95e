namespace TorreRix.Engine.API.DispatchMobile
{
    /// <summary>
    /// Ordering party of a mission (Mission.OrderingParty), as the mobile API sends it.
    /// </summary>
    public class OrderingParty
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Phone1 { get; set; }

        public string Phone2 { get; set; }

        public string Phone3 { get; set; }

        public string Email { get; set; }

        public string Reference1 { get; set; }

        public string Reference2 { get; set; }

        public string Reference3 { get; set; }
    }
}
