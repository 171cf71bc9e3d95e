/*
 * Presents a customer for the mobile dispatch views. Scalar fields are copied from the Customer
 * when the object is built. The favorite addresses, the address and the tags are built lazily from
 * the retained Customer on first access. Each lazily built child gets its own workflow context
 * from CreateWorkflowContext, and SetViewModelFlags or SetViewModelsFlags is applied with this
 * object. The lazy properties are excluded from XML and JSON serialization.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public class CustomerViewModel : ViewModelBase, IViewModelConverter<CustomerViewModel>
    {
        private string _code;
        private string _label;
        private string _familyCode;
        private string _familyLabel;
        private string _agencyCode;
        private List<AddressViewModel> favoriteAdresses;
        private AddressViewModel address;
        private List<CustomerTagViewModel> tags;
        private string _notes;
        private int? _billingReminderLevel;

        /// <summary>
        /// The customer field stays null here, so AdressesFavorites, Address and Tags can be read
        /// only on instances made by the internal constructor.
        /// </summary>
        public CustomerViewModel()
        {
        }

        internal CustomerViewModel(string code, Customer customer, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            this.customer = customer;
            this.Code = code;
            this.Label = customer.Label;
            this.FamilyCode = customer.FamilyCode;
            this.FamilyLabel = customer.FamilyName;
            this.AgencyCode = customer.AgencyCode;
            this.Notes = customer.Notes;
            BillingReminderLevel = customer.BillingReminderLevel;
        }

        /// <summary>
        /// Ignores this instance's state and returns a new view model with an empty Code; toConvert
        /// must be a Customer or the cast throws.
        /// </summary>
        public CustomerViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            return new CustomerViewModel(
                string.Empty,
                (Customer)toConvert,
                workflowContext
                );
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string FamilyCode
        {
            get { return _familyCode; }
            set { _familyCode = value; }
        }

        public string FamilyLabel
        {
            get { return _familyLabel; }
            set { _familyLabel = value; }
        }

        public string AgencyCode
        {
            get { return _agencyCode; }
            set { _agencyCode = value; }
        }

        [XmlIgnore]
        [JsonIgnore]
        internal List<AddressViewModel> AdressesFavorites
        {
            get
            {
                if (this.favoriteAdresses == null)
                {
                    this.favoriteAdresses = new List<AddressViewModel>();
                }

                // A non-empty cache is returned as is. An empty cache is returned only when the
                // customer has no favorites; otherwise the list is rebuilt from the customer.
                if (this.favoriteAdresses.Count > 0 || this.customer.FavoriteAddresses.IsListNullOrEmpty())
                {
                    return this.favoriteAdresses;
                }

                // The new children get a fresh context and then receive their flags with this
                // object passed in, as Address and Tags also do.
                WorkflowContext workflowContext = CreateWorkflowContext();

                this.favoriteAdresses = this.customer.FavoriteAddresses.SafeConvertAll(addr =>
                    new AddressViewModel(addr, workflowContext));

                SetViewModelsFlags(workflowContext, this.favoriteAdresses, this);

                return this.favoriteAdresses;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public AddressViewModel Address
        {
            get
            {
                // After the first read the same AddressViewModel is reused, even if the underlying
                // customer address changes.
                if (this.address != null)
                {
                    return this.address;
                }

                WorkflowContext workflowContext = CreateWorkflowContext();

                this.address = new AddressViewModel(this.customer.Address, workflowContext);

                SetViewModelFlags(workflowContext, this.address, this);

                return this.address;
            }
        }

        [XmlIgnore]
        [JsonIgnore]
        public List<CustomerTagViewModel> Tags
        {
            get
            {
                if (this.tags != null)
                {
                    return this.tags;
                }

                WorkflowContext workflowContext = this.CreateWorkflowContext();

                // Nothing is cached in this case, so each read returns a new empty list and edits
                // to it are lost.
                if (this.customer.Tags == null)
                {
                    return new List<CustomerTagViewModel>();
                }

                // Each tag gets its flags set as it is converted, all sharing the single context
                // created above.
                this.tags = this.customer.Tags.ConvertAll(
                    t =>
                    {
                        CustomerTagViewModel viewModel = new CustomerTagViewModel(t, workflowContext);
                        ViewModelBase.SetViewModelFlags(workflowContext, viewModel, this);
                        return viewModel;
                    });

                return this.tags;
            }
        }

        public string Notes
        {
            get { return _notes; }
            set { _notes = value; }
        }

        public int? BillingReminderLevel
        {
            get
            {
                return _billingReminderLevel;
            }
            set
            {
                _billingReminderLevel = value;
            }
        }

        /// <summary>
        /// Assigned only by the internal constructor; it is the source for every lazily built
        /// property above.
        /// </summary>
        private readonly Customer customer;
    }
}
