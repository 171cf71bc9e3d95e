using TorreRix.Engine.API.DispatchUser.Services;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
   ///<summary>
   /// a data transfert object that represents the total bulk size of passed packages 
   ///</summary>
   public class PackagesTotalBulkSizeV1Dto:IDispatchApiDto
    {
        /// <summary>
        /// Value has no meaning without this code; both must be read together.
        /// </summary>
        private string _UnitCode;
   ///<summary>
   ///A string value represents the unit code of the passed value 
   ///</summary>
        public string UnitCode
        {
            get {return this._UnitCode;} 
            set {this._UnitCode = value;} 
        }
        /// <summary>
        /// Defaults to false, so a record built without setting it counts as user input.
        /// </summary>
        private bool _IsAutoComputed;
   ///<summary>
   ///A boolean value that represents if the value is automatically computed and not inputed by user 
   ///</summary>
        public bool IsAutoComputed
        {
            get {return this._IsAutoComputed;} 
            set {this._IsAutoComputed = value;} 
        }
        /// <summary>
        /// Stored as given; nothing here recomputes it from the package lines even when
        /// IsAutoComputed is true.
        /// </summary>
        private decimal _Value;
   ///<summary>
   ///A decimal value that represents the value of PackagesTotalBulkSize 
   ///</summary>
        public decimal Value
        {
            get {return this._Value;} 
            set {this._Value = value;} 
        }
    }
}
