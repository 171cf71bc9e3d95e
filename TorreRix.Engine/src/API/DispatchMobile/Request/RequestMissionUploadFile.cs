/*
 * Holds the fields of one request that carries a file's bytes with its name, category, signer and
 * comment. It is keyed by IdOT, BarcodeConfigurationId and Barcode, as RequestMissionSetSubstate
 * is. Every property reads and writes its backing field with no checks. It inherits a Credential
 * from RequestType and implements ITransportRequest.
 */
using TorreRix.Engine.Interfaces.DispatchMobile;

namespace TorreRix.Engine.API.DispatchMobile.Request
{
    public class RequestMissionUploadFile : RequestType, ITransportRequest
    {
        public int IdOT
        {
            get
            {
                return this.idOT;
            }
            set
            {
                this.idOT = value;
            }
        }

        public int BarcodeConfigurationId
        {
            get
            {
                return this.barcodeConfigurationId;
            }
            set
            {
                this.barcodeConfigurationId = value;
            }
        }

        public string Barcode
        {
            get
            {
                return this.barcode;
            }
            set
            {
                this.barcode = value;
            }
        }

        /// <summary>
        /// The setter stores the array reference rather than a copy, so changes the caller makes to
        /// the array afterwards show up here. A null or empty array is accepted as it is.
        /// </summary>
        public byte[] Data
        {
            get
            {
                return this.data;
            }
            set
            {
                this.data = value;
            }
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                this.category = value;
            }
        }

        public string Signer
        {
            get
            {
                return this.signer;
            }
            set
            {
                this.signer = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
            }
        }

        /// <summary>
        /// Left unset, the ints read 0 and the array and strings read null.
        /// </summary>
        private int idOT;
        private int barcodeConfigurationId;
        private string barcode;
        private byte[] data;
        private string fileName;
        private string category;
        private string signer;
        private string comment;
    }
}
