/*
 * Copies a PersonInCharge's full name and phone number into settable properties; the internal
 * constructor limits building these view models to this assembly.
 */
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.API.Enums;
using Newtonsoft.Json;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public class PersonInChargeViewModel : ViewModelBase
    {
        internal PersonInChargeViewModel(PersonInCharge person)
        {
            this.PhoneNumber = person.PhoneNumber;
            this.FullName = person.FullName;
        }

        public string FullName { get; set; }
        public string PhoneNumber { get; set; }
    }
}
