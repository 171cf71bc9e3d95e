/*
 * Contenu has no setter, so children are changed through the list itself.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;
using TorreRix.Engine.Controls;

namespace TorreRix.Engine
{
	public interface IInnerControls
	{
		List<FlowControl> Contenu
		{
			get;
		}
	}
}
