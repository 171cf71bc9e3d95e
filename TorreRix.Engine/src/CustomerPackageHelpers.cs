/// <summary>
/// Holds no members, so nothing calls through it.
/// </summary>
static partial class CustomerPackageHelpers
{
}
