/*
 * Holds contact details as six string properties, each a plain pass-through to its own private
 * field with no validation or conversion. Because it derives from ResponseType, a new instance
 * starts with Status OK and an empty Errors list, while every contact field stays null until
 * assigned.
 */
namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetDriverContactInfoResponseType : ResponseType
    {
        public string Name
        {
            get
            {
				return name;
			}
            set
            {
				name = value;
			}
        }
        public string Phone
        {
            get
            {
				return phone;
			}
            set
            {
				phone = value;
			}
        }
        public string MobilePhone
        {
            get
            {
				return mobilePhone;
			}
            set
            {
				mobilePhone = value;
			}
        }
        public string Fax
        {
            get
            {
				return fax;
			}
            set
            {
				fax = value;
			}
        }
        public string Email
        {
            get
            {
				return email;
			}
            set
            {
				email = value;
			}
        }
        public string Language
        {
            get
            {
				return language;
			}
            set
            {
				language = value;
			}
        }
		/// <summary>
		/// All six start null; none has a default value.
		/// </summary>
		private string name; private string phone; private string mobilePhone; private string fax; private string email; private string language;
	}
}
