/*
 * Describes one package by its quantity, barcode, code, type name and state text.
 */
namespace TorreRix.Engine.API.DispatchQuai
{
    public class DispatchPackage
    {
        public int Id { get; set; }
        /// <summary>
        /// Quantity is a decimal here, while the customer packaging default uses a double.
        /// </summary>
        public decimal Quantity { get; set; }
        public string Barcode { get; set; }
        public string Code { get; set; }
        public string TypeName { get; set; }
        public string State { get; set; }
    }
}
