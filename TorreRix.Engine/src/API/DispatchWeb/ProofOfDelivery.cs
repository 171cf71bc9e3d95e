/*
 * Plain data for one proof-of-delivery document, identified by DocID and DocName and grouped by
 * CodeCategorie.
 */
namespace TorreRix.Engine.API.DispatchWeb
{
	public class ProofOfDelivery
	{
		public string CodeCategorie
		{
			get;
			set;
		}

		public string LibelleCategorie
		{
			get;
			set;
		}

		public string LibelleFichier
		{
			get;
			set;
		}

		public string DocName
		{
			get;
			set;
		}

		public int DocID
		{
			get;
			set;
		}
	}
}
