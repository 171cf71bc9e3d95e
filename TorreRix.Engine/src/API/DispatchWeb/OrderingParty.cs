using System;
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Class OrderingParty.
    /// Implements the <see cref="System.Object" />
    /// </summary>
    /// <seealso cref="System.Object" />
    public class OrderingParty
    {
        /// <summary>
        /// Gets or sets the code.
        /// </summary>
        /// <value>The code.</value>
        public string Code { get; set; }
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }
        /// <summary>
        /// Gets or sets the login.
        /// </summary>
        /// <value>The login.</value>
        public string Login { get; set; }
        /// <summary>
        /// Gets or sets the password.
        /// </summary>
        /// <value>The password.</value>
        public string Password { get; set; }
        /// <summary>
        /// Gets or sets the email.
        /// </summary>
        /// <value>The email.</value>
        public string Email { get; set; }
        /// <summary>
        /// Gets or sets the reference1.
        /// </summary>
        /// <value>The reference1.</value>
        public string Reference1 { get; set; }
        /// <summary>
        /// Gets or sets the reference2.
        /// </summary>
        /// <value>The reference2.</value>
        public string Reference2 { get; set; }
        /// <summary>
        /// Gets or sets the reference3.
        /// </summary>
        /// <value>The reference3.</value>
        public string Reference3 { get; set; }
        /// <summary>
        /// Gets or sets the default agency code.
        /// </summary>
        /// <value>The default agency code.</value>
        public string DefaultAgencyCode { get; set; }
        /// <summary>
        /// Gets or sets the telephone1.
        /// </summary>
        /// <value>The telephone1.</value>
        public string Telephone1 { get; set; }
        /// <summary>
        /// Gets or sets the telephone2.
        /// </summary>
        /// <value>The telephone2.</value>
        public string Telephone2 { get; set; }
        /// <summary>
        /// Gets or sets the telephone3.
        /// </summary>
        /// <value>The telephone3.</value>
        public string Telephone3 { get; set; }
        /// <summary>
        /// Gets or sets the fax.
        /// </summary>
        /// <value>The fax.</value>
        public string Fax { get; set; }
        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>The language.</value>
        public string Lang { get; set; }
        /// <summary>
        /// Gets or sets my orderers.
        /// </summary>
        /// <value>My orderers.</value>
        public List<UserWebProfile> WebProfileList { get; set; }
        /// <summary>
        /// Gets or sets my customers.
        /// </summary>
        /// <value>My customers.</value>
        public List<string> CustomerWebAccount { get; set; }
        /// <summary>
        /// Gets or sets my address.
        /// </summary>
        /// <value>My address.</value>
        public Address DefaultAddress { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [drareno maps access].
        /// </summary>
        /// <value><c>true</c> if [drareno maps access]; otherwise, <c>false</c>.</value>
        public bool DrarenoMapsAccess { get; set; }
        /// <summary>
        /// Gets or sets the special services linked list.
        /// </summary>
        /// <value>The special services linked list.</value>
        public List<Service> SpecialServicesLinkedList { get; set; }
        /// <summary>
        /// Gets or sets the ordering parties dependent of approval.
        /// </summary>
        /// <value>The ordering parties dependent of approval.</value>
        public List<ApprobationOrderer> OrderingPartiesDependentOfApproval { get; set; }
        /// <summary>
        /// Gets or sets the ordering parties approvers.
        /// </summary>
        /// <value>The ordering parties approvers.</value>
        public List<ApprobationOrderer> OrderingPartiesApprovers { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [approval on request].
        /// </summary>
        /// <value><c>true</c> if [approval on request]; otherwise, <c>false</c>.</value>
        public bool ApprovalOnRequest { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is approver.
        /// </summary>
        /// <value><c>true</c> if this instance is approver; otherwise, <c>false</c>.</value>
        public bool IsApprover { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is under approval.
        /// </summary>
        /// <value><c>true</c> if this instance is under approval; otherwise, <c>false</c>.</value>
        public bool IsUnderApproval { get; set; }
        /// <summary>
        /// Gets or sets the orderers with delegations.
        /// </summary>
        /// <value>The orderers with delegations.</value>
        public List<DelegationOrderer> BeingTheDelegateOf { get; set; }
        /// <summary>
        /// Gets or sets the orderers with delegations.
        /// </summary>
        /// <value>The orderers with delegations.</value>
        public List<DelegationOrderer> GiveTheDelegationTo { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is public.
        /// </summary>
        /// <value><c>true</c> if this instance is public; otherwise, <c>false</c>.</value>
        public bool IsPublic { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance is e commerce.
        /// </summary>
        /// <value><c>true</c> if this instance is e commerce; otherwise, <c>false</c>.</value>
        public bool IsECommerce { get; set; }
    }
}
