/*
 * Describes an anomaly reported on a mission, identified the same way as the other mission
 * requests by id, barcode configuration id and barcode. It carries pickup and delivery flags, an
 * anomaly code and comment, an optional UTC date, a Reserved string and a CommunicationContext;
 * all are plain field-backed properties with no checks.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
	using Interfaces.DispatchMobile;
	using System;
	
    public class RequestMissionSetAnomaly : RequestType
	  , ITransportRequest
    { 
		int idOT;
		public int IdOT
        {
            get { return idOT; }
            set { idOT = value; }
        }
		
		int barcodeConfigurationId;
		public int BarcodeConfigurationId
        {
            get { return barcodeConfigurationId; }
            set { barcodeConfigurationId = value; }
        }
		
		string barcode;
		public string Barcode
        {
            get { return barcode; }
            set { barcode = value; }
        }
		
		/// <summary>
		/// The pickup and delivery flags are independent fields that both start false, so a caller
		/// sets whichever applies.
		/// </summary>
		bool isPickupAnomaly;
		public bool IsPickupAnomaly
        {
            get { return isPickupAnomaly; }
            set { isPickupAnomaly = value; }
        }
		
		bool isDeliveryAnomaly;
		public bool IsDeliveryAnomaly
        {
            get { return isDeliveryAnomaly; }
            set { isDeliveryAnomaly = value; }
        }
		
		string anomalyCode;
		public string AnomalyCode
        {
            get { return anomalyCode; }
            set { anomalyCode = value; }
        }
		
		string anomalyComment;
		public string AnomalyComment
        {
            get { return anomalyComment; }
            set { anomalyComment = value; }
        }
		
		/// <summary>
		/// Only a UTC date is held here; null means none was given.
		/// </summary>
		DateTime? dateUtc;
		public DateTime? DateUtc
        {
            get { return dateUtc; }
            set { dateUtc = value; }
        }
		
		string reserved;
		public string Reserved
        {
            get { return reserved; }
            set { reserved = value; }
        }

        CommunicationContext cc;
        public CommunicationContext CommunicationContext
        {
            get { return cc; }
            set { cc = value; }
        }
    }
}
