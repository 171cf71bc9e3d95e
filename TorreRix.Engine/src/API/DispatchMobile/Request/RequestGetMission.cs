/*
 * Holds the inputs of a get-mission request as plain properties, each reading and writing its own
 * backing field with no checks; it derives from RequestType and implements ITransportRequest.
 */
namespace TorreRix.Engine.API.DispatchMobile.Request
{
	using Interfaces.DispatchMobile;
    
    public class RequestGetMission : RequestType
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
		/// Both load flags default to false, so neither is on in a new request unless the caller
		/// sets it.
		/// </summary>
		bool loadDriverInformation;
		public bool LoadDriverInformation
        {
            get { return loadDriverInformation; }
            set { loadDriverInformation = value; }
        }
		
		bool loadHistory;
		public bool LoadHistory
        {
            get { return loadHistory; }
            set { loadHistory = value; }
        }
    }
}
