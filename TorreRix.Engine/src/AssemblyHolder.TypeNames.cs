using System.Linq;
using System.Reflection;

internal static partial class AssemblyHolder
{
    /// <summary>
    /// The full names of the types an assembly declares (those it can load).
    /// </summary>
    internal static string[] GetTypeNames(Assembly assembly)
    {
        try
        {
            return assembly.GetTypes().Select(t => t.FullName).ToArray();
        }
        catch (ReflectionTypeLoadException ex)
        {
            return ex.Types.Where(t => t != null).Select(t => t.FullName).ToArray();
        }
    }
}
