using TorreRix.Engine.API.DispatchUser.Services;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
   ///<summary>
   /// CashOnDelivery 
   ///</summary>
   public class TransportCashOnDeliveryDto : IDispatchApiDto
    {
        /// <summary>
        /// Defaults to false; Price, Label and PaymentMethod stay set even when disabled.
        /// </summary>
        private bool _IsEnabled;
   ///<summary>
   ///A boolean value represents if the transport timing is a cash one 
   ///</summary>
        public bool IsEnabled
        {
            get {return this._IsEnabled;} 
            set {this._IsEnabled = value;} 
        }
        /// <summary>
        /// Display text only; nothing ties it to IsEnabled or PaymentMethod.
        /// </summary>
        private string _Label;
   ///<summary>
   ///A set property that represents the label of the transport cash option 
   ///</summary>
        public string Label
        {
            get {return this._Label;} 
            set {this._Label = value;} 
        }
        /// <summary>
        /// Decimal keeps currency amounts exact; no currency is carried with it.
        /// </summary>
        private decimal _Price;
   ///<summary>
   ///A decimal value that represents the supplement of the order if the transport is a code one 
   ///</summary>
        public decimal Price
        {
            get {return this._Price;} 
            set {this._Price = value;} 
        }
        /// <summary>
        /// Nullable, so null means no method was chosen, unlike the first enum member, which is a
        /// real choice.
        /// </summary>
        private CashOnDeliveryPaymentMethodEnumDto? _PaymentMethod;
   ///<summary>
   ///A set property, represents the payment method of the cash on delivery 
   ///</summary>
        public CashOnDeliveryPaymentMethodEnumDto? PaymentMethod
        {
            get {return this._PaymentMethod;} 
            set {this._PaymentMethod = value;} 
        }
    }
}
