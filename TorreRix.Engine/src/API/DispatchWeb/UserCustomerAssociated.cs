/*
 * Links a user to one customer by code and says whether that customer is visible on dispatch web;
 * both values sit in plain backing fields.
 */
#pragma warning disable 108 // Members that hide inherited members

using TorreRix.Engine.API.DispatchWeb;


namespace TorreRix.Engine.API.DispatchWeb
{
    public class UserCustomerAssociated
    {
        private string _customerCode = null;
        /// <summary>Customer code (unique)</summary>
        public string CustomerCode
        {
            get { return _customerCode; }
            set { _customerCode = value; }
        }
        
        /// <summary>
        /// Defaults to false, so an association is hidden unless set.
        /// </summary>
        private bool _visibleOnDispatchWeb = default(bool);
        /// <summary>Is customer visible on dispatch web</summary>
        public bool VisibleOnDispatchWeb
        {
            get { return _visibleOnDispatchWeb; }
            set { _visibleOnDispatchWeb = value; }
        }
        
    }
}
