/*
 * Copies a user's contact data one field at a time from UserPersonalData into settable string
 * properties: an email, a fax number, three phone numbers and six notes. Its only constructor is
 * internal, so code outside the assembly cannot create it directly.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using TorreRix.Engine.API.DispatchMobile;

    public class UserPersonalDataViewModel : ViewModelBase
    {
        internal UserPersonalDataViewModel(UserPersonalData userPersonalData)
        {
            // Values are copied as they are, nulls included; a null userPersonalData throws
            // NullReferenceException on this first read.
            this.Email = userPersonalData.Email;
            this.FaxNumber = userPersonalData.FaxNumber;
            this.PhoneNumber1 = userPersonalData.PhoneNumber1;
            this.PhoneNumber2 = userPersonalData.PhoneNumber2;
            this.PhoneNumber3 = userPersonalData.PhoneNumber3;
            this.Note1 = userPersonalData.Note1;
            this.Note2 = userPersonalData.Note2;
            this.Note3 = userPersonalData.Note3;
            this.Note4 = userPersonalData.Note4;
            this.Note5 = userPersonalData.Note5;
            this.Note6 = userPersonalData.Note6;
        }

        public string Note1 { get; set; }
        
        public string Note2 { get; set; }
        
        public string Note3 { get; set; }
        
        public string Note4 { get; set; }
        
        public string Note5 { get; set; }
        
        public string Note6 { get; set; }
        
        public string Email { get; set; }
        
        public string PhoneNumber1 { get; set; }
        
        public string PhoneNumber2 { get; set; }
        
        public string PhoneNumber3 { get; set; }
        
        public string FaxNumber { get; set; }
    }
}
