using System;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed class OrdererViewmodel : ViewModelBase, IViewModelConverter<OrdererViewmodel>
    {
        public OrdererViewmodel()
        {
        }

        public OrdererViewmodel(OrderingParty orderer, WorkflowContext workflowContext) : base(workflowContext)
        {
            // Fails fast so no view model exists with unset contact fields.
            if (orderer == null)
                throw new ArgumentNullException(nameof(orderer));

            Name = orderer.Name;
            Code = orderer.Code;
            Phone1 = orderer.Phone1;
            Phone2 = orderer.Phone2;
            Phone3 = orderer.Phone3;
            // The source field is Email, but this view model exposes it as Mail.
            Mail = orderer.Email;
            Reference1 = orderer.Reference1;
            Reference2 = orderer.Reference2;
            Reference3 = orderer.Reference3;
        }

        /// <summary>
        /// Throws InvalidCastException if the object is not an OrderingParty. A null input passes
        /// the cast, and the constructor then throws ArgumentNullException.
        /// </summary>
        public OrdererViewmodel ConvertToViewModel(object toConvert, WorkflowContext workflowContext) =>
            new OrdererViewmodel((OrderingParty) toConvert, workflowContext);

        public string Name { get; set; }
        public string Code { get; set; }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        public string Phone3 { get; set; }
        public string Mail { get; set; }
        public string Reference1 { get; set; }
        public string Reference2 { get; set; }
        public string Reference3 { get; set; }
    }
}
