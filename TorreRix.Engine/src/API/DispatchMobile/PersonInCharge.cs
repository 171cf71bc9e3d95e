/*
 * Holds a full name and a phone number as two independent read-write strings with no checks, so
 * each stays null until set and keeps any value given.
 */
namespace TorreRix.Engine.API.DispatchMobile
{
    public class PersonInCharge
    {
        string fullName;
        public string FullName
        {
            get
            {
                return fullName;
            }
            set
            {
                fullName = value;
            }
        }

        string phoneNumber;
        public string PhoneNumber
        {
            get
            {
                return phoneNumber;
            }
            set
            {
                phoneNumber = value;
            }
        }
    }
}
