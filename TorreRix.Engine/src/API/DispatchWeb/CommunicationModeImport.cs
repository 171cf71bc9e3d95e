/*
 * Holds three optional channel flags for email, fax and SMS. Each is a nullable bool, so null
 * keeps "not given" apart from an explicit false.
 */
using System;

namespace TorreRix.Engine.API.DispatchWeb
{
	public class CommunicationModeImport
	{
		private System.Nullable<bool> email;

		private System.Nullable<bool> fax;

		private System.Nullable<bool> sms;

		public System.Nullable<bool> Email
		{
			get
			{
				return this.email;
			}
			set
			{
				this.email = value;
			}
		}

		public System.Nullable<bool> Fax
		{
			get
			{
				return this.fax;
			}
			set
			{
				this.fax = value;
			}
		}

		public System.Nullable<bool> SMS
		{
			get
			{
				return this.sms;
			}
			set
			{
				this.sms = value;
			}
		}
	}
}
