using TorreRix.Engine.API.DispatchUser.Services;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TorreRix.Engine.API.DispatchUser.Transports
{
   ///<summary>
   /// a data transfert object that represent a package line 
   ///</summary>
   public class PackageLineV1Dto : IDispatchApiDto
    {
        /// <summary>
        /// Nullable so that a line can carry only the Nature text with no id; null is distinct from
        /// zero.
        /// </summary>
        private int? _NatureId;
   ///<summary>
   ///A set property that represents a packageline nature id 
   ///</summary>
        public int? NatureId
        {
            get { return this._NatureId; }
            set { this._NatureId = value; }
        }
        /// <summary>
        /// Free text kept alongside NatureId; nothing here keeps the two consistent.
        /// </summary>
        private string _Nature;
   ///<summary>
   ///A set property that represents a packageline nature 
   ///</summary>
        public string Nature
        {
            get { return this._Nature; }
            set { this._Nature = value; }
        }
        /// <summary>
        /// Decimal, so fractional quantities are allowed; no check rejects zero or negative values.
        /// </summary>
        private decimal _Quantity;
   ///<summary>
   ///A set property that represents the package line quantity 
   ///</summary>
        public decimal Quantity
        {
            get { return this._Quantity; }
            set { this._Quantity = value; }
        }
        /// <summary>
        /// Length, Width and Height are plain numbers whose meaning depends on DimensionUnit;
        /// comparing lines with different units needs a conversion first.
        /// </summary>
        private decimal _Length;
   ///<summary>
   ///A set property that represents the package line length 
   ///</summary>
        public decimal Length
        {
            get { return this._Length; }
            set { this._Length = value; }
        }
        private decimal _Width;
   ///<summary>
   ///A set property that represents the package line width 
   ///</summary>
        public decimal Width
        {
            get { return this._Width; }
            set { this._Width = value; }
        }
        private decimal _Height;
   ///<summary>
   ///A set property that represents the package line height 
   ///</summary>
        public decimal Height
        {
            get { return this._Height; }
            set { this._Height = value; }
        }
        /// <summary>
        /// Null or empty leaves the three dimensions without a stated unit.
        /// </summary>
        private string _DimensionUnit;
   ///<summary>
   ///A set property that represents the dimension's unit 
   ///</summary>
        public string DimensionUnit
        {
            get { return this._DimensionUnit; }
            set { this._DimensionUnit = value; }
        }
        /// <summary>
        /// Defaults to null rather than an empty list, so callers must check for null before
        /// enumerating or adding.
        /// </summary>
        private List<PackageLineReferenceValueV1Dto> _References;
   ///<summary>
   ///A set property that represents a set of reference of the package line 
   ///</summary>
        public List<PackageLineReferenceValueV1Dto> References
        {
            get { return this._References; }
            set { this._References = value; }
        }
    }
}
