/*
 * Turns a planning entity DTO into a view model that holds the entity id as a customer id, plus
 * its main flag, and accepts only customer entities. ConvertToViewModel casts an untyped object to
 * that DTO and calls the constructor.
 */
using TorreRix.Engine.API.DispatchUser.Appointments.PlanningEntity;
using TorreRix.Engine.API.DispatchUser.Customers;
using TorreRix.Engine.Core;
using TorreRix.Engine.Enums;
using TorreRix.Engine.Functions;
using System;

namespace TorreRix.Engine.ViewModels.DispatchUser
{
    public sealed class PlanningRendezVousEntityViewModel : ViewModelBase, IViewModelConverter<PlanningRendezVousEntityViewModel>
    {
        private string _customerId;
        private bool _isMain;

        public PlanningRendezVousEntityViewModel()
        {
        }

        public PlanningRendezVousEntityViewModel(PlanningEntityV1Dto planningEntity, WorkflowContext workflowContext) : base(workflowContext)
        {
            // Any entity type other than Customer throws NotSupportedException carrying the type
            // name, so such a DTO never yields a view model and IsMain is never assigned.
            switch (planningEntity.EntityType)
            {
                case EntityTypeV1Dto.Customer:
                    CustomerId = planningEntity.EntityId;
                    break;
                default:
                    throw new NotSupportedException(planningEntity.EntityType.ToString());
            }
            IsMain = planningEntity.IsMain;
        }

        public PlanningRendezVousEntityViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new PlanningRendezVousEntityViewModel((PlanningEntityV1Dto)toConvert, workflowContext);
        }

        public string CustomerId
        {
            get { return _customerId; }
            set { _customerId = value; }
        }

        public bool IsMain
        {
            get { return _isMain; }
            set { _isMain = value; }
        }

        /// <summary>
        /// Uses string equality, which is ordinal and case-sensitive. With a null CustomerId, only
        /// an item whose Id is also null matches.
        /// </summary>
        private bool IsSameCustomer(CustomerV1Dto item)
        {
            return item.Id == CustomerId;
        }
    }
}
