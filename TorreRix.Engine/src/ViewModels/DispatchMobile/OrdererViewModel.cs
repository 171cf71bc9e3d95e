/*
 * Copies the fields of an OrderingParty into a flat view model with settable string properties.
 * The copy happens either in the two-argument constructor or through ConvertToViewModel, which
 * casts an untyped object and passes it to that constructor. The parameterless constructor copies
 * nothing and leaves every property null.
 */
using System;

using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed class OrdererViewModel : ViewModelBase, IViewModelConverter<OrdererViewModel>
    {
        public OrdererViewModel()
        {
        }

        /// <summary>
        /// The base constructor receives the workflow context before the null check runs. A null
        /// orderer then throws ArgumentNullException, so no property is copied.
        /// </summary>
        public OrdererViewModel(OrderingParty orderer, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            if (orderer == null)
            {
                throw new ArgumentNullException(nameof(orderer));
            }

            this.Name = orderer.Name;
            this.Code = orderer.Code;
            this.Phone1 = orderer.Phone1;
            this.Phone2 = orderer.Phone2;
            this.Phone3 = orderer.Phone3;
            // The source member is named Email, but it is exposed here as Mail.
            this.Mail = orderer.Email;
            this.Reference1 = orderer.Reference1;
            this.Reference2 = orderer.Reference2;
            this.Reference3 = orderer.Reference3;
        }

        public OrdererViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // A non-null object of another type throws InvalidCastException here. A null cast
            // succeeds and then makes the constructor throw ArgumentNullException.
            return new OrdererViewModel((OrderingParty)toConvert, workflowContext);
        }

        public string Name
        {
            get;
            set;
        }

        public string Code
        {
            get;
            set;
        }

        public string Phone1
        {
            get;
            set;
        }

        public string Phone2
        {
            get;
            set;
        }

        public string Phone3
        {
            get;
            set;
        }

        public string Mail
        {
            get;
            set;
        }

        public string Reference1
        {
            get;
            set;
        }

        public string Reference2
        {
            get;
            set;
        }

        public string Reference3
        {
            get;
            set;
        }
    }
}
