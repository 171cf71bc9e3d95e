/*
 * Pairs a unit string with a numeric quantity and two flags saying how that quantity was reached;
 * each property reads or writes its own field, so nothing checks that the unit and quantity agree.
 */
#pragma warning disable 108 // Members that hide inherited members

using TorreRix.Engine.API.DispatchWeb;


namespace TorreRix.Engine.API.DispatchWeb
{
    public class UnitQuantity
    {
        private string _unit = null;
        /// <summary>Unit</summary>
        public string Unit
        {
            get { return _unit; }
            set { _unit = value; }
        }
        
        /// <summary>
        /// Starts at 0.0, and the setter accepts any double, including negative or fractional
        /// values.
        /// </summary>
        private double _quantity = default(double);
        /// <summary>Quantity</summary>
        public double Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
        
        /// <summary>
        /// Both flags start false and are set independently of each other.
        /// </summary>
        private bool _forcedByUser = false;
        /// <summary>Quantity was manually modified by user</summary>
        public bool ForcedByUser
        {
            get { return _forcedByUser; }
            set { _forcedByUser = value; }
        }
        
        private bool _noEquivalenceDone = false;
        /// <summary>No equivalence is done for this Quantity</summary>
        public bool NoEquivalenceDone
        {
            get { return _noEquivalenceDone; }
            set { _noEquivalenceDone = value; }
        }
        
    }
}
