/*
 * Returns SMS templates as a list on a ResponseType.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile.Response
{
    internal class GetSmsTemplatesResponse : ResponseType
    {
        /// <summary>
        /// Creates an empty SmsTemplates list after the base constructor runs, so a new response
        /// holds zero templates rather than null.
        /// </summary>
        public GetSmsTemplatesResponse()
            : base()
        {
            this.SmsTemplates = new List<SmsTemplate>();
        }

        public List<SmsTemplate> SmsTemplates
        {
            get
            {
				return smsTemplates;
			}
            set
            {
				smsTemplates = value;
			}
        }
		private List<SmsTemplate> smsTemplates;
	}
}
