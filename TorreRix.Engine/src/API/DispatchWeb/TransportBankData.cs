#pragma warning disable 108 // Members that hide inherited members

using TorreRix.Engine.API.DispatchWeb;


namespace TorreRix.Engine.API.DispatchWeb
{
    /// <summary>
    /// Bank payment details for a shipment. Both strings start null, so a missing bank answer reads
    /// as null rather than an empty string.
    /// </summary>
    public class TransportBankData
    {
        private string _bankResponse = null;
        /// <summary>The value passed as an answer by bank server at the end of the payment</summary>
        public string BankResponse
        {
            get { return _bankResponse; }
            set { _bankResponse = value; }
        }
        
        /// <summary>
        /// Null here means no payment term code was supplied.
        /// </summary>
        private string _paymentTermCode = null;
        /// <summary>Payment term code</summary>
        public string PaymentTermCode
        {
            get { return _paymentTermCode; }
            set { _paymentTermCode = value; }
        }
        
    }
}
