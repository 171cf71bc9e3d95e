/*
 * Attaches up to eight free-text comments to a mission, which is named by the same id, barcode
 * configuration id and barcode trio as the other mission requests. Every property only reads or
 * writes its backing field.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
	using Interfaces.DispatchMobile;
	
    public class RequestMissionSetComment : RequestType
	  , ITransportRequest
    {
		#region mission identification
		/// <summary>
		/// The three identification fields start as 0, 0 and null; this class does not choose which
		/// of them identifies the mission.
		/// </summary>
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
		
		/// <summary>
		/// The eight comment slots are independent strings, each null until set; none is checked
		/// for length or content, and nothing requires them to be filled in order.
		/// </summary>
		string comment1;
		public string Comment1
        {
            get { return comment1; }
            set { comment1 = value; }
        }
		
		string comment2;
		public string Comment2
        {
            get { return comment2; }
            set { comment2 = value; }
        }
		
		string comment3;
		public string Comment3
        {
            get { return comment3; }
            set { comment3 = value; }
        }
		
		string comment4;
		public string Comment4
        {
            get { return comment4; }
            set { comment4 = value; }
        }
		
		string comment5;
		public string Comment5
        {
            get { return comment5; }
            set { comment5 = value; }
        }
		
		string comment6;
		public string Comment6
        {
            get { return comment6; }
            set { comment6 = value; }
        }
		
		string comment7;
		public string Comment7
        {
            get { return comment7; }
            set { comment7 = value; }
        }
		
		string comment8;
		public string Comment8
        {
            get { return comment8; }
            set { comment8 = value; }
        }
    }
}
