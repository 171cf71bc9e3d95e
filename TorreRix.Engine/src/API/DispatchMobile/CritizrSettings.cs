/*
 * Two code lists, one of customers and one of services, named for satisfaction surveys.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class CritizrSettings
    {
        public List<string> MilatroSatisfactionSurveyCustomerCodes { get; set; }
        public List<string> MilatroSatisfactionSurveyServiceCodes { get; set; }
    }
}
