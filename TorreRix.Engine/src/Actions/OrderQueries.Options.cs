internal static partial class OrderQueries
{
    internal partial class OrderFormBase
    {
        /// <summary>
        /// The transports searched: every active one (GetPackages reads the driver's cached transports).
        /// </summary>
        internal bool? ActiveTransportsForState { get; set; }

        /// <summary>
        /// Only the packages of transports whose packing is stopped.
        /// </summary>
        internal bool? IsColisageArete { get; set; }

        /// <summary>
        /// Only transports not finished yet (false: finished ones too).
        /// </summary>
        internal bool? WithOnlyNotFinishedTransports { get; set; }

        internal void SetActiveTransportsForState(bool value) => ActiveTransportsForState = value;

        internal void SetIsColisageArete(bool value) => IsColisageArete = value;

        internal void SetWithOnlyNotFinishedTransports(bool value) => WithOnlyNotFinishedTransports = value;
    }
}
