#pragma warning disable 108 // Members that hide inherited members

using TorreRix.Engine.API.DispatchWeb;
using System.Linq;
using System.Collections.Generic;


namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Top-level import record for one user. General and DispatchWeb start null, and callers must
    /// handle either one being missing.
    /// </summary>
    public class UserImport
    {
        private UserGeneralImport _general;
        /// <summary>General information relating to the user</summary>
        public UserGeneralImport General
        {
            get { return _general; }
            set { _general = value; }
        }
        
        private UserDispatchWebImport _dispatchWeb;
        /// <summary>Dispatch web specific data relating to the user.</summary>
        public UserDispatchWebImport DispatchWeb
        {
            get { return _dispatchWeb; }
            set { _dispatchWeb = value; }
        }
        
        /// <summary>
        /// Null and empty mean different things. Not sent gives the configured default customers.
        /// Sent but null or empty removes every association. A list keeps only the customers in it
        /// and removes any other links.
        /// </summary>
        private List<UserCustomerAssociated> _associatedCustomers = null;
        /// <summary>List of customer codes that the user must be associated with.
        /// 
        /// If not specified, then...
        /// 1) The user is associated to...
        /// 1.1) The customer specified at the parameter DefaultCustomerCode of the Dispatch Web Configuration
        /// and 1.2) All the customer specified at the parameters DispatchWeb1_CustomerCode, ...., of the Dispatch Web Account parameters of the “Shipper” section. (Indexes of the parameters from 1 to the count of “Shipper” codes specified in the parameters of the account FlowEngine.API\Configuration\Partners.xml\[DispatchWeb account id]\Parameters\Shipper)
        /// 
        /// 2) Data regarding each customer is CustomerCode, VisibleOnWeb = false, DefaultAddress = Null
        /// 
        /// If specified but null / empty, then each association will be deleted
        /// 
        /// If specified, then some individuals might have already been linked with some customer codes. If an already linked customer doesn't appear in this list, then the link will be deleted. 
        /// </summary>
        public List<UserCustomerAssociated> AssociatedCustomers
        {
            get { return _associatedCustomers; }
            set { _associatedCustomers = value; }
        }
        
    }
}
