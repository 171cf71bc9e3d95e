/*
 * Reports a last-update date for eight named categories, such as anomalies, substates and SMS
 * templates, as eight nullable DateTime properties on a ResponseType. Each property is a plain
 * pass-through to its own field. All eight start null, so a new instance gives no date for any
 * category until the matching value is set.
 */
using System;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetUpdatedDispatchParametersResponseType : ResponseType
    {
        /// <summary>
        /// The names say UTC, but values are stored as given; nothing converts them or checks their
        /// Kind, so a local time assigned here stays local.
        /// </summary>
        public DateTime? AnomaliesLastUpdateUtcDate
        {
            get
            {
				return anomaliesLastUpdateUtcDate;
			}
            set
            {
				anomaliesLastUpdateUtcDate = value;
			}
        }
        public DateTime? SubStatesLastUpdateUtcDate
        {
            get
            {
				return subStatesLastUpdateUtcDate;
			}
            set
            {
				subStatesLastUpdateUtcDate = value;
			}
        }
        public DateTime? PackageHistoryStatesLastUpdateUtcDate
        {
            get
            {
				return packageHistoryStatesLastUpdateUtcDate;
			}
            set
            {
				packageHistoryStatesLastUpdateUtcDate = value;
			}
        }
        public DateTime? DisputesLastUpdateUtcDate
        {
            get
            {
				return disputesLastUpdateUtcDate;
			}
            set
            {
				disputesLastUpdateUtcDate = value;
			}
        }
        public DateTime? SmsTemplatesLastUpdateUtcDate
        {
            get
            {
				return smsTemplatesLastUpdateUtcDate;
			}
            set
            {
				smsTemplatesLastUpdateUtcDate = value;
			}
        }
        public DateTime? ConfigurationBarCodeLastUpdateUtcDate
        {
            get
            {
				return configurationBarCodeLastUpdateUtcDate;
			}
            set
            {
				configurationBarCodeLastUpdateUtcDate = value;
			}
        }
        public DateTime? WorkingTimeTypesLastUpdateUtcDate
        {
            get
            {
				return workingTimeTypesLastUpdateUtcDate;
			}
            set
            {
				workingTimeTypesLastUpdateUtcDate = value;
			}
        }
        /// <summary>
        /// Each date is independent of the others; setting one leaves the rest untouched, so a
        /// response may carry any mix of null and set values.
        /// </summary>
        public DateTime? PackageNaturesLastUpdateUtcDate
        {
            get
            {
				return packageNaturesLastUpdateUtcDate;
			}
            set
            {
				packageNaturesLastUpdateUtcDate = value;
			}
        }
		/// <summary>
		/// Null means no date was supplied; it is not replaced by DateTime.MinValue or any other
		/// default.
		/// </summary>
		private DateTime? anomaliesLastUpdateUtcDate; private DateTime? subStatesLastUpdateUtcDate; private DateTime? packageHistoryStatesLastUpdateUtcDate; private DateTime? disputesLastUpdateUtcDate; private DateTime? smsTemplatesLastUpdateUtcDate; private DateTime? configurationBarCodeLastUpdateUtcDate; private DateTime? workingTimeTypesLastUpdateUtcDate; private DateTime? packageNaturesLastUpdateUtcDate;
	}
}
