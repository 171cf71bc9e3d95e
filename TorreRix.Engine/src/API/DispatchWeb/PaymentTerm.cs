/*
 * Pairs a payment term's numeric id with its display label.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class PaymentTerm
	{
		public int Id { get; set; }

		public string Label { get; set; }
	}
}
