using TorreRix.Engine.API.DispatchUser.Services;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
   ///<summary>
   /// a data transfert object that contains the value of a package line reference 
   ///</summary>
   public class PackageLineReferenceValueV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// No range is checked here, so any int including zero or a negative value is kept as
        /// given; the index pairs this value with a reference slot of the package line.
        /// </summary>
        private int _ReferenceIndex;
   ///<summary>
   ///A set property that represents the index of a reference 
   ///</summary>
        public int ReferenceIndex
        {
            get { return this._ReferenceIndex; }
            set { this._ReferenceIndex = value; }
        }
        /// <summary>
        /// Null and empty strings are both accepted and stored unchanged.
        /// </summary>
        private string _Value;
   ///<summary>
   ///A set property that represents the value of a reference 
   ///</summary>
        public string Value
        {
            get { return this._Value; }
            set { this._Value = value; }
        }
    }
}
