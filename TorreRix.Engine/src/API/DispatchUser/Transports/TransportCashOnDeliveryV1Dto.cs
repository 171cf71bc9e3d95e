using TorreRix.Engine.API.DispatchUser.Services;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
   ///<summary>
   /// CashOnDelivery 
   ///</summary>
   public class TransportCashOnDeliveryV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// Defaults to false; Price is still kept when this is false, so readers should check this
        /// flag before using Price.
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
        /// No sign or range check; zero is a valid value distinct from the option being disabled.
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
    }
}
