using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    /// <summary>
    /// Orders missions by a workflow's specific sort: comma-separated property names of the mission,
    /// each optionally followed by " desc" (e.g. "Reference1Value, MissionNumber desc"); a name
    /// prefixed "Point." reads the point shown (pickup or delivery). Null missions come last.
    /// </summary>
    internal sealed class MissionComparer
    {
        private readonly List<(string Name, bool OnPoint, bool Descending)> keys;

        internal MissionComparer(string specificSort, WorkflowContext workflowContext)
        {
            keys = (specificSort ?? string.Empty)
                .Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(part => part.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                .Where(words => words.Length > 0)
                .Select(words => (Name: words[0].StartsWith("Point.", StringComparison.Ordinal) ? words[0].Substring(6) : words[0],
                                  OnPoint: words[0].StartsWith("Point.", StringComparison.Ordinal),
                                  Descending: words.Length > 1 && string.Equals(words[1], "desc", StringComparison.OrdinalIgnoreCase)))
                .ToList();
        }

        internal int Compare(Mission x, Mission y)
        {
            return Compare(x, y, ReferencePointEnum.PickUpPoint, ReferencePointEnum.PickUpPoint);
        }

        internal int Compare(Mission x, Mission y, ReferencePointEnum xPoint, ReferencePointEnum yPoint)
        {
            if (ReferenceEquals(x, y)) return 0;
            if (x == null) return 1;
            if (y == null) return -1;
            foreach (var key in keys)
            {
                var result = CompareValues(Read(x, key.Name, key.OnPoint, xPoint), Read(y, key.Name, key.OnPoint, yPoint));
                if (result != 0)
                    return key.Descending ? -result : result;
            }
            return 0;
        }

        private static object Read(Mission mission, string name, bool onPoint, ReferencePointEnum point)
        {
            object source = onPoint ? (point == ReferencePointEnum.DeliveryPoint ? mission.DeliveryPoint : mission.PickedUpPoint) : mission;
            return source?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(source);
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null) return b == null ? 0 : 1;
            if (b == null) return -1;
            if (a is IComparable comparable && a.GetType() == b.GetType())
                return comparable.CompareTo(b);
            return string.Compare(Convert.ToString(a, CultureInfo.InvariantCulture), Convert.ToString(b, CultureInfo.InvariantCulture), StringComparison.Ordinal);
        }
    }
}
