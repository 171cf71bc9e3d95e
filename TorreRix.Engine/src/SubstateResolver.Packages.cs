namespace TorreRix.Engine
{
    internal static partial class SubstateResolver
    {
        /// <summary>
        /// The frame delivers a package to the customer (LivrerColis, WaypointLivraisonColis).
        /// </summary>
        internal static bool IsCustomerPackageValidation(Frame frame)
        {
            return frame != null && (frame.ActionARealiser == ActionARealiserEnum.LivrerColis || frame.ActionARealiser == ActionARealiserEnum.WaypointLivraisonColis);
        }

        /// <summary>
        /// The frame picks a package up (EnleverColis, WaypointEnlevementColis).
        /// </summary>
        internal static bool IsPackagePickedUp(Frame frame)
        {
            return frame != null && (frame.ActionARealiser == ActionARealiserEnum.EnleverColis || frame.ActionARealiser == ActionARealiserEnum.WaypointEnlevementColis);
        }
    }
}
