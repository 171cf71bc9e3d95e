/*
 * Carries the general part of a user import: identity code and label, contact numbers and email,
 * three references, language, allowed communication modes and approval settings. Every property is
 * a plain pass-through to its field. Most fields start null, so an import that omits a value
 * leaves null behind; the plain bool ApprovalOnRequest instead falls back to false.
 */
#pragma warning disable 108 // Members that hide inherited members

using TorreRix.Engine.API.DispatchWeb;


namespace TorreRix.Engine.API.DispatchWeb
{
    public class UserGeneralImport
    {
        /// <summary>
        /// Starts null; the class neither requires it nor checks it for uniqueness.
        /// </summary>
        private string _userCode = null;
        /// <summary>UserCode</summary>
        public string UserCode
        {
            get { return _userCode; }
            set { _userCode = value; }
        }
        
        private string _userLabel = null;
        /// <summary>User label (generally a person's full name or FirstName + LastName)</summary>
        public string UserLabel
        {
            get { return _userLabel; }
            set { _userLabel = value; }
        }
        
        /// <summary>
        /// Phone, fax and email fields are free text; no number or address format is enforced.
        /// </summary>
        private string _phone1 = null;
        /// <summary>Phone 1</summary>
        public string Phone1
        {
            get { return _phone1; }
            set { _phone1 = value; }
        }
        
        private string _phone2 = null;
        /// <summary>Phone 2</summary>
        public string Phone2
        {
            get { return _phone2; }
            set { _phone2 = value; }
        }
        
        private string _phone3 = null;
        /// <summary>Phone 3</summary>
        public string Phone3
        {
            get { return _phone3; }
            set { _phone3 = value; }
        }
        
        private string _fax = null;
        /// <summary>Fax</summary>
        public string Fax
        {
            get { return _fax; }
            set { _fax = value; }
        }
        
        private string _eMail = null;
        /// <summary>EMail</summary>
        public string EMail
        {
            get { return _eMail; }
            set { _eMail = value; }
        }
        
        private string _reference1 = null;
        /// <summary>Reference 1</summary>
        public string Reference1
        {
            get { return _reference1; }
            set { _reference1 = value; }
        }
        
        private string _reference2 = null;
        /// <summary>Reference 2</summary>
        public string Reference2
        {
            get { return _reference2; }
            set { _reference2 = value; }
        }
        
        private string _reference3 = null;
        /// <summary>Reference 3</summary>
        public string Reference3
        {
            get { return _reference3; }
            set { _reference3 = value; }
        }
        
        /// <summary>
        /// Any string is accepted; nothing here checks that it follows the culture-name form shown
        /// in the example.
        /// </summary>
        private string _lang = null;
        /// <summary>Language (fr-FR, en-GB, ...)</summary>
        /// <example>fr-FR</example>
        public string Lang
        {
            get { return _lang; }
            set { _lang = value; }
        }
        
        /// <summary>
        /// Has no initializer, so it holds the default for CommunicationModeImport until assigned.
        /// </summary>
        private CommunicationModeImport _allowedCommunicationModes;
        /// <summary>Allowed communication modes</summary>
        public CommunicationModeImport AllowedCommunicationModes
        {
            get { return _allowedCommunicationModes; }
            set { _allowedCommunicationModes = value; }
        }
        
        /// <summary>
        /// A plain bool, so an import that never sets it yields false, indistinguishable from an
        /// explicit false.
        /// </summary>
        private bool _approvalOnRequest = default(bool);
        /// <summary>Does he requires transport quotation approval (only for dispatch web users)</summary>
        public bool ApprovalOnRequest
        {
            get { return _approvalOnRequest; }
            set { _approvalOnRequest = value; }
        }
        
        /// <summary>
        /// Nullable, so three states are possible: true, false, or null when no value was given.
        /// </summary>
        private bool? _isApprover = null;
        /// <summary>Is the user approver (only for dispatch web users)</summary>
        public bool? IsApprover
        {
            get { return _isApprover; }
            set { _isApprover = value; }
        }
        
        /// <summary>
        /// Also nullable and starts null, so a consumer can tell an omitted value apart from an
        /// explicit false.
        /// </summary>
        private bool? _isUnderApproval = null;
        /// <summary>Is the user under transport dispatch approval</summary>
        public bool? IsUnderApproval
        {
            get { return _isUnderApproval; }
            set { _isUnderApproval = value; }
        }
        
    }
}
