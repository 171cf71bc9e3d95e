/*
 * Carries alert settings for a shipment: two channel flags, three event flags and two lists of
 * extra recipients. Every property is a plain get/set pair, so the flags default to false and the
 * lists to null until assigned.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchWeb
{
	public class AlertOnShipmentProgress
	{
		private bool alertByEmail;

		private bool alertBySMS;

		private List<string> additionalEmailAddress;

		private List<string> additionalPhoneNumber;

		private bool alertOnShipmentConfirmation;

		private bool alertOnPickup;

		private bool alertOnDelivery;

		public bool AlertByEmail
		{
			get
			{
				return this.alertByEmail;
			}
			set
			{
				this.alertByEmail = value;
			}
		}

		public bool AlertBySMS
		{
			get
			{
				return this.alertBySMS;
			}
			set
			{
				this.alertBySMS = value;
			}
		}

		/// <summary>
		/// The list is kept by reference, so changing it after setting it, or changing the list the
		/// getter returns, also changes this object's recipients.
		/// </summary>
		public List<string> AdditionalEmailAddress
		{
			get
			{
				return this.additionalEmailAddress;
			}
			set
			{
				this.additionalEmailAddress = value;
			}
		}

		public List<string> AdditionalPhoneNumber
		{
			get
			{
				return this.additionalPhoneNumber;
			}
			set
			{
				this.additionalPhoneNumber = value;
			}
		}

		public bool AlertOnShipmentConfirmation
		{
			get
			{
				return this.alertOnShipmentConfirmation;
			}
			set
			{
				this.alertOnShipmentConfirmation = value;
			}
		}

		public bool AlertOnPickup
		{
			get
			{
				return this.alertOnPickup;
			}
			set
			{
				this.alertOnPickup = value;
			}
		}

		public bool AlertOnDelivery
		{
			get
			{
				return this.alertOnDelivery;
			}
			set
			{
				this.alertOnDelivery = value;
			}
		}
	}
}
