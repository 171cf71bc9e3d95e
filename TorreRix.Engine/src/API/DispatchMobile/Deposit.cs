/*
 * Records quantities for one package id at four stages (loaded, unloaded, retrieved and invoiced),
 * plus a comment. Each quantity is a nullable decimal, so null marks a stage with no figure and
 * stays distinct from 0. No property relates the quantities to each other or rejects negative
 * values.
 */
using System.Xml.Serialization;


using TorreRix.Engine.API.Dispatch;
using TorreRix.Engine.API.Referential;
using TorreRix.Engine.API.Subject;

namespace TorreRix.Engine.API.DispatchMobile
{
	public class Deposit
	{
		/// <summary>
		/// Not nullable, so it reads 0 until it is set.
		/// </summary>
		private int packageId;
		private decimal? quantityLoaded;
		private decimal? quantityUnloaded;
		private decimal? quantityRetrieved;
		private decimal? quantityInvoiced;
		private string comment;

		public int PackageId
		{
			get
			{
				return packageId;
			}
			set
			{
				packageId = value;
			}
		}
		public decimal? QuantityLoaded
		{
			get
			{
				return quantityLoaded;
			}
			set
			{
				quantityLoaded = value;
			}
		}
		public decimal? QuantityUnloaded
		{
			get
			{
				return quantityUnloaded;
			}
			set
			{
				quantityUnloaded = value;
			}
		}
		public decimal? QuantityRetrieved
		{
			get
			{
				return quantityRetrieved;
			}
			set
			{
				quantityRetrieved = value;
			}
		}
		public decimal? QuantityInvoiced
		{
			get
			{
				return quantityInvoiced;
			}
			set
			{
				quantityInvoiced = value;
			}
		}
		public string Comment
		{
			get
			{
				return comment;
			}
			set
			{
				comment = value;
			}
		}
	}
}
