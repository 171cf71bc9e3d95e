/*
 * Builds a VehicleTypeResource from the action's attributes, with tags replaced, and appends it to
 * the current frame's list under ElementMetierEnum.AttributTypesVehiculeDisponibles. Repeated runs
 * add vehicle types in run order.
 */
using TorreRix.Engine.Interfaces.DispatchMobile;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine.Actions.DispatchMobile
{
	/// <summary>
	/// Vehicle-type resource entity with quantity and type code as string attributes.
	/// </summary>
	[XmlRoot("NewVehicleTypeResourceEntity", Namespace = "", IsNullable = false)]
	public sealed class NewVehicleTypeResourceEntity : ProcessAction
	{
		[XmlAttribute]
		public string Quantity { get; set; }

		[XmlAttribute]
		public string VehicleTypeCode { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// Quantity is parsed through ParsingTools as a 32-bit integer after tag replacement,
			// unlike the subservice quantities, which become decimals. Code is kept as text.
			VehicleTypeResource resource = new VehicleTypeResource
			{
				Code = WorkflowEngine.ReplaceTagsInternal(context, this.VehicleTypeCode, this.DataSource),
				Quantity = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.Quantity, this.DataSource), true, context)
			};
			Frame frame = context.GetCurrentFrame();
			// Data that is absent or is not a List<VehicleTypeResource> is replaced by a new list,
			// which SetValue then stores on the frame.
			List<VehicleTypeResource> resources = frame.GetValue(context, ElementMetierEnum.AttributTypesVehiculeDisponibles).Data as List<VehicleTypeResource> ?? new List<VehicleTypeResource>();
			resources.Add(resource);
			frame.SetValue<List<VehicleTypeResource>>(ElementMetierEnum.AttributTypesVehiculeDisponibles, resources);
			return new WorkflowResponse { Succeeded = true };
		}
	}
}
