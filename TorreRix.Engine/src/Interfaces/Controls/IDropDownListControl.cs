/*
 * Keeps UseDropDownList as a settable string beside a read-only bool, ComputedUseDropDownList,
 * that implementers supply.
 */
using System.Xml.Serialization;

namespace TorreRix.Engine.Interfaces.Controls
{
    public interface IDropDownListControl
    {
        string UseDropDownList { get; set; }

        bool ComputedUseDropDownList { get; }
    }
}
