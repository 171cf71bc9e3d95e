/*
 * Builds an UpdateSubService from the action's attributes, with tags replaced, and appends it to
 * the list on the current frame under ElementMetierEnum.AttributSousPrestations. Each run adds one
 * entry.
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
	/// Subservice entity; identifier, code, quantities and unit are all read as string attributes.
	/// </summary>
	[XmlRoot("NewSubserviceEntity", Namespace = "", IsNullable = false)]
	public sealed class NewSubserviceEntity : ProcessAction
	{
		/// <summary>
		/// SubserviceId is stored as the Guid string as it comes out of tag replacement, with no
		/// parsing.
		/// </summary>
		[XmlAttribute]
		public string SubserviceId { get; set; }

		[XmlAttribute]
		public string SubserviceCode { get; set; }

		[XmlAttribute]
		public string PurchaseQuantity { get; set; }

		[XmlAttribute]
		public string SellQuantity { get; set; }

		[XmlAttribute]
		public string UnitCode { get; set; }

		internal override IWorkflowResponse RunCore(WorkflowContext context)
		{
			// A quantity given (tags replaced) is forced on the subservice; a blank one leaves the
			// server's quantity.
			string purchase = WorkflowEngine.ReplaceTagsInternal(context, this.PurchaseQuantity, this.DataSource);
			// Each quantity is replaced once into a local, so its blank test and its value come
			// from the same string. Example: purchase "5" and sell "" set ForceBuyingQuantity true
			// from the converted "5", while ForceSellingQuantity stays false and SellingQuantity
			// stays 0m.
			string sell = WorkflowEngine.ReplaceTagsInternal(context, this.SellQuantity, this.DataSource);
			UpdateSubService subservice = new UpdateSubService
			{
				Guid = WorkflowEngine.ReplaceTagsInternal(context, this.SubserviceId, this.DataSource),
				Code = WorkflowEngine.ReplaceTagsInternal(context, this.SubserviceCode, this.DataSource),
				UnitCode = WorkflowEngine.ReplaceTagsInternal(context, this.UnitCode, this.DataSource),
				ForceBuyingQuantity = !purchase.IsNullOrWhiteSpace(),
				BuyingQuantity = purchase.IsNullOrWhiteSpace() ? 0m : (decimal)(FlowNumeric)purchase,
				ForceSellingQuantity = !sell.IsNullOrWhiteSpace(),
				SellingQuantity = sell.IsNullOrWhiteSpace() ? 0m : (decimal)(FlowNumeric)sell
			};
			Frame frame = context.GetCurrentFrame();
			// A missing value, or one whose Data is not a List<UpdateSubService>, starts a new
			// list. SetValue then stores that list on the frame, so the first subservice creates
			// it.
			List<UpdateSubService> subservices = frame.GetValue(context, ElementMetierEnum.AttributSousPrestations).Data as List<UpdateSubService> ?? new List<UpdateSubService>();
			subservices.Add(subservice);
			frame.SetValue<List<UpdateSubService>>(ElementMetierEnum.AttributSousPrestations, subservices);
			return new WorkflowResponse { Succeeded = true };
		}
	}
}
