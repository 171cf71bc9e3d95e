/*
 * Gathers what a mission state change can carry: the mission identification trio, the target state
 * from EnumState, and optional details such as signature, dispute and anomaly codes, local and UTC
 * dates, comment, position, receipt and substate. Each property wraps one backing field with no
 * validation, so no combination of values is rejected here. It also carries a CommunicationContext
 * and a RequestBehaviours value, both null until set.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
	using Interfaces.DispatchMobile;
	using System;
	
    public class RequestMissionSetAction : RequestType
	  , ITransportRequest
    {
        /// <summary>
        /// Members take the values 0 to 4 in declaration order, so RejectMission is 0 and a request
        /// whose State is never set holds RejectMission; reordering members changes the stored
        /// numbers.
        /// </summary>
        public enum EnumState
        {
            RejectMission,
            AcceptMission,
            PickupMission,
            DeliverMission,
			RestartMission
        }

        #region "mission identification"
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
        #endregion

		EnumState state;
		public EnumState State
        {
            get { return state; }
            set { state = value; }
        }
		
		string signature;
		public string Signature
        {
            get { return signature; }
            set { signature = value; }
        }
		
		string disputeCode;
		public string DisputeCode
        {
            get { return disputeCode; }
            set { disputeCode = value; }
        }
		
		string anomalyCode;
		public string AnomalyCode
        {
            get { return anomalyCode; }
            set { anomalyCode = value; }
        }
		
		/// <summary>
		/// Date and DateUtc are separate nullable fields; nothing here derives one from the other,
		/// so each must be set on its own.
		/// </summary>
		DateTime? date;
		public DateTime? Date
        {
            get { return date; }
            set { date = value; }
        }
		
		DateTime? dateUtc;
		public DateTime? DateUtc
        {
            get { return dateUtc; }
            set { dateUtc = value; }
        }
		
		string comment;
		public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }
		
		/// <summary>
		/// Latitude and longitude are nullable, so null means no position was given; neither value
		/// is range-checked here.
		/// </summary>
		double? latitude;
		public double? Latitude
        {
            get { return latitude; }
            set { latitude = value; }
        }
		
		double? longitude;
		public double? Longitude
        {
            get { return longitude; }
            set { longitude = value; }
        }
		
		string receipt;
		public string Receipt
        {
            get { return receipt; }
            set { receipt = value; }
        }
		
		string substate;
		public string Substate
        {
            get { return substate; }
            set { substate = value; }
        }

		string anomalyComment;
		public string AnomalyComment
        {
            get { return anomalyComment; }
            set { anomalyComment = value; }
        }

        CommunicationContext cc;
        public CommunicationContext CommunicationContext
        {
            get { return cc; }
            set { cc = value; }
        }
		
		RequestBehaviours setMissionActionBehaviours;
		public RequestBehaviours SetMissionActionBehaviours
        {
            get { return setMissionActionBehaviours; }
            set { setMissionActionBehaviours = value; }
        }

    }
}
