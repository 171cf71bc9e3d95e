namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchWeb
{
    internal static partial class PackageTypeListBox
    {
    }
}
