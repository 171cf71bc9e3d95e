/*
 * Collects the details needed to register a user account: names, company, login email, password,
 * address, three reference slots, gender, a description and a VAT number. Each property reads or
 * writes its own backing field with no validation or conversion, so values come back exactly as
 * assigned and any checking is left to whatever consumes the object.
 */
#pragma warning disable 108 // Members that hide inherited members

using TorreRix.Engine.API.DispatchWeb;


namespace TorreRix.Engine.API.DispatchWeb
{
    public class UserAccountRegistration
    {
        /// <summary>
        /// Every string field here starts null, so an unset name, email or reference reads back as
        /// null rather than as an empty string.
        /// </summary>
        private string _firstName = null;
        /// <summary>First name of the user</summary>
        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; }
        }
        
        private string _lastName = null;
        /// <summary>Last name of the user</summary>
        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
        
        private string _companyName = null;
        /// <summary>Name of the company</summary>
        public string CompanyName
        {
            get { return _companyName; }
            set { _companyName = value; }
        }
        
        private string _email = null;
        /// <summary>Email (also account login)</summary>
        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }
        
        private string _password = null;
        /// <summary>Password</summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        
        /// <summary>
        /// Has no initializer, so it holds the default for the Address type until assigned.
        /// </summary>
        private Address _address;
        /// <summary>Address</summary>
        public Address Address
        {
            get { return _address; }
            set { _address = value; }
        }
        
        /// <summary>
        /// Three interchangeable free-text slots; nothing here gives any of them a fixed meaning or
        /// format.
        /// </summary>
        private string _reference1 = null;
        /// <summary>Reference number 1</summary>
        public string Reference1
        {
            get { return _reference1; }
            set { _reference1 = value; }
        }
        
        private string _reference2 = null;
        /// <summary>Reference number 2</summary>
        public string Reference2
        {
            get { return _reference2; }
            set { _reference2 = value; }
        }
        
        private string _reference3 = null;
        /// <summary>Reference number 3</summary>
        public string Reference3
        {
            get { return _reference3; }
            set { _reference3 = value; }
        }
        
        /// <summary>
        /// Has no initializer, so it starts at the zero value of EGender, the default for any enum
        /// field.
        /// </summary>
        private EGender _gender;
        /// <summary>Gender</summary>
        public EGender Gender
        {
            get { return _gender; }
            set { _gender = value; }
        }
        
        private string _description = null;
        /// <summary>Description</summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        
        /// <summary>
        /// Kept as free text; no country prefix or digit format is checked.
        /// </summary>
        private string _intraCommunityVatNumber = null;
        /// <summary>Community VAT Number (formerly Community Registration Number) is the community VAT number.</summary>
        public string IntraCommunityVatNumber
        {
            get { return _intraCommunityVatNumber; }
            set { _intraCommunityVatNumber = value; }
        }
        
    }
}
