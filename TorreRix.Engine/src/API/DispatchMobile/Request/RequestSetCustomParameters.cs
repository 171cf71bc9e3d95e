/*
 * Holds three lists of CustomOrderParameter, one each for customer, service and subcontractor
 * parameters, plus the Credential from RequestType. Each property hands back the same list it was
 * given, so adding to or removing from that list changes this request.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestSetCustomParameters : RequestType
    {
        public List<CustomOrderParameter> CustomerParams
        {
            get
            {
                return this.customerParams;
            }
            set
            {
                this.customerParams = value;
            }
        }

        public List<CustomOrderParameter> ServiceParams
        {
            get
            {
                return this.serviceParams;
            }
            set
            {
                this.serviceParams = value;
            }
        }

        public List<CustomOrderParameter> SubcontractorParams
        {
            get
            {
                return this.subcontractorParams;
            }
            set
            {
                this.subcontractorParams = value;
            }
        }

        /// <summary>
        /// No list is created here, so all three read null until they are set.
        /// </summary>
        private List<CustomOrderParameter> customerParams;
        private List<CustomOrderParameter> serviceParams;
        private List<CustomOrderParameter> subcontractorParams;
    }
}
