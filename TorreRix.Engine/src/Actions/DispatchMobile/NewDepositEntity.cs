/*
 * Builds one Deposit from the action's attributes, with tags replaced, each time it runs, and
 * appends it to the list kept on the current frame under ElementMetierEnum.AttributConsignes. Each
 * run adds one entry after the deposits already in that frame value.
 */
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Interfaces.DispatchMobile;
using System.Xml.Serialization;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Actions.DispatchMobile
{
	/// <summary>
	/// Deposit entity described by XML attributes; every quantity is kept as a string as written in
	/// the workflow.
	/// </summary>
	[XmlRoot("NewDepositEntity", Namespace = "", IsNullable = false)]
	public sealed class NewDepositEntity : ProcessAction
	{
		[XmlAttribute]
		public string PackageId { get; set; }

		/// <summary>
		/// RunCore maps the four quantity attributes by position: loaded at pickup goes to
		/// QuantityLoaded, unloaded goes to QuantityUnloaded, collected at delivery goes to
		/// QuantityRetrieved, and invoiced goes to QuantityInvoiced. The attribute names differ
		/// from those Deposit field names.
		/// </summary>
		[XmlAttribute]
		public string QuantityLoadedAtPickupPoint { get; set; }

		[XmlAttribute]
		public string QuantityUnloadedByCarrierAtPickupPoint { get; set; }

		[XmlAttribute]
		public string QuantityCollectedAtDeliveryPointByCarrier { get; set; }

		[XmlAttribute]
		public string QuantityInvoicedByCarrier { get; set; }

		[XmlAttribute]
		public string Comment { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// The deposit (tags replaced, blank quantities left unset) joins the current frame's deposits,
			// which the next transaction sends with its transport.
			Deposit deposit = new Deposit
			{
				PackageId = ParsingTools.ParseInt32(WorkflowEngine.ReplaceTagsInternal(context, this.PackageId, this.DataSource), true, context),
				QuantityLoaded = (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, this.QuantityLoadedAtPickupPoint, this.DataSource),
				QuantityUnloaded = (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, this.QuantityUnloadedByCarrierAtPickupPoint, this.DataSource),
				QuantityRetrieved = (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, this.QuantityCollectedAtDeliveryPointByCarrier, this.DataSource),
				QuantityInvoiced = (FlowNumeric)WorkflowEngine.ReplaceTagsInternal(context, this.QuantityInvoicedByCarrier, this.DataSource),
				Comment = WorkflowEngine.ReplaceTagsInternal(context, this.Comment, this.DataSource)
			};
			Frame frame = context.GetCurrentFrame();
			// If the frame holds no value yet, or its Data is not a List<Deposit>, a new empty
			// list is started. The first deposit in a frame therefore creates the list.
			List<Deposit> deposits = frame.GetValue(context, ElementMetierEnum.AttributConsignes).Data as List<Deposit> ?? new List<Deposit>();
			deposits.Add(deposit);
			// Writing the list back keeps the frame holding it in both cases, including a list
			// created just above that the frame did not have yet.
			frame.SetValue<List<Deposit>>(ElementMetierEnum.AttributConsignes, deposits);
			return new WorkflowResponse { Succeeded = true };
		}
	}
}
