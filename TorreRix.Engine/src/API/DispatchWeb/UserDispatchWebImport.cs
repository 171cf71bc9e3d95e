#pragma warning disable 108 // Members that hide inherited members

using System;
using TorreRix.Engine.API.DispatchWeb;
using System.Linq;
using System.Collections.Generic;


namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Dispatch-web settings for importing a user. Several members are nullable on purpose so that
    /// null ("leave as is") differs from an explicit value.
    /// </summary>
    public class UserDispatchWebImport
    {
        /// <summary>
        /// Null means no choice was sent, which differs from an explicit false.
        /// </summary>
        private bool? _enableDispatchWeb = null;
        /// <summary>Is dispatch web enabled</summary>
        public bool? EnableDispatchWeb
        {
            get { return _enableDispatchWeb; }
            set { _enableDispatchWeb = value; }
        }
        
        private string _login = null;
        /// <summary>Login of the account (it can be different than email)</summary>
        public string Login
        {
            get { return _login; }
            set { _login = value; }
        }
        
        private string _password = null;
        /// <summary>Password of the user</summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        
        /// <summary>
        /// Null and empty differ here. Null keeps the current profiles, or applies the defaults for
        /// a new user. A non-empty list replaces all links, e.g. 1,2,4 becomes 5,6.
        /// </summary>
        private List<System.Int32> _userRightsProfilsIds = null;
        /// <summary>Links the user to user rights profiles (see Dispatch Web Admin documentation)
        /// 
        /// The specified ids must exist. 
        /// 
        /// If this collection is null, then... 
        /// 1) If the user is being created, then the user is linked to the following user rights profiles: 
        /// DWU_CliStartForwarderUse, DWU_CliStartForwarderRead, DWU_ThirdPartyForwarderUse, DWU_ThirdPartyForwarderRead
        /// 
        /// 2) If the user already exists, then the user links to its current user rights profiles
        /// 
        /// If the collection contains ids, then the user will link to the new profiles and delink from the old profiles
        /// Example : User has the following current user rights ids = 1, 2, 4, then calls the import function with updated user rights id 5 and 6
        /// At the end, the user will be linked to 5,6 and no longer to 1,2,4
        /// 
        /// </summary>
        public List<System.Int32> UserRightsProfilsIds
        {
            get { return _userRightsProfilsIds; }
            set { _userRightsProfilsIds = value; }
        }
        
        /// <summary>
        /// Order matters: pickup first, then delivery. When set, the list must hold exactly two
        /// entries and replaces the existing links.
        /// </summary>
        private List<Service> _specialServicesLinkedList = null;
        /// <summary>List of special services linked to the user
        /// 
        /// If specified, must not be null and contain exactly two entries. One for each special service type (Pickup or Delivery). In that special order.
        /// 
        /// SpecialServiceTypeCode must be provided (usually "PUS" or "DES")
        /// SpecialServiceCode is optionnal, TransportMode default value is "*"
        /// 
        /// The specified special service code must exist, and its transport mode must match the specified transport mode code (or be a wildcard "*").
        /// 
        /// If collection is specified and not null, new values will be updated and old values will be delinked
        /// </summary>
        public List<Service> SpecialServicesLinkedList
        {
            get { return _specialServicesLinkedList; }
            set { _specialServicesLinkedList = value; }
        }
        
    }
}
