/*
 * Container of child controls. Id here is read-only, unlike the Id in IFlowControl.
 */
using TorreRix.Engine.Controls;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
	public interface IGraphicalContainer : IInnerControls
	{
		bool ControlVisible
		{
			get;
		}
 
		string Id
		{
			get;
		}
	}
}
