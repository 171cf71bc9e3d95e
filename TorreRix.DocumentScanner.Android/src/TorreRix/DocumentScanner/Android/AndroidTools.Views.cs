using Android.Views;

namespace TorreRix.DocumentScanner.Android
{
    public static partial class AndroidTools
    {
        /// <summary>
        /// The view itself or the first view of type T among its descendants (depth first), or null.
        /// </summary>
        internal static T GetInnerViewByType<T>(View view) where T : View
        {
            if (view is T found)
            {
                return found;
            }

            if (view is ViewGroup group)
            {
                for (var i = 0; i < group.ChildCount; i++)
                {
                    var inner = GetInnerViewByType<T>(group.GetChildAt(i));
                    if (inner != null)
                    {
                        return inner;
                    }
                }
            }

            return null;
        }
    }
}
