namespace TorreRix.AndroidMobile
{
    public partial class AndroidPlatformSpecific
    {
        /// <summary>
        /// The app's Android package name (its manifest's package).
        /// </summary>
        public override string PackageName => global::Android.App.Application.Context.PackageName;

        /// <summary>
        /// This one app serves every credential type, so each role's package is the app's own.
        /// </summary>
        public override string ChauffeurPackageName => PackageName;

        public override string DonneurOrdrePackageName => PackageName;

        public override string UtilisateurPackageName => PackageName;

        public override string ExploitantPackageName => PackageName;
    }
}
