namespace TorreRix.Engine.Controls.MutualizedControlSpecificApiImplementations.DispatchWeb
{
    internal static class PackageTypeListBox
    {
    }
}
