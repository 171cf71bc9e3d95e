/*
 * List input bound to one ElementMetierEnum, exposing its items as an untyped IList.
 */
using System.Collections;
using TorreRix.Engine.Actions;

namespace TorreRix.Engine
{
	public interface IGraphicalListInput : IOptionalValueControl
	{
	    ElementMetierEnum BusinessObject { get; }

        IList ViewModels { get; }

	    bool ControlVisible { get; }
	}
}
