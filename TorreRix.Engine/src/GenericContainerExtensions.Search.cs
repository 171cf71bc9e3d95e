using TorreRix.Engine.Controls;

namespace TorreRix.Engine
{
    public static partial class GenericContainerExtensions
    {
        /// <summary>
        /// True when the container holds a control of type T, at any depth.
        /// </summary>
        internal static bool ContainsControlByType<T>(this IGraphicalContainer container)
        {
            if (container == null || container.Contenu == null)
                return false;
            foreach (var control in container.Contenu)
            {
                if (control is T)
                    return true;
                if (control is IGraphicalContainer inner && ContainsControlByType<T>(inner))
                    return true;
            }

            return false;
        }
    }
}
