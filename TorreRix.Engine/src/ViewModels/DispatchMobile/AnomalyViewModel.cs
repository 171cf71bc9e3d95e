/*
 * Exposes an anomaly record's code, label, customer code and substate code as view properties,
 * copied once at construction while the record itself is kept.
 */
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
	public sealed class AnomalyViewModel : ViewModelBase
	{
		public string Code
		{
			get;
			set;
		}

		public string Libelle
		{
			get;
			set;
		}

		public string CodeClient
		{
			get;
			set;
		}

		public string CodeSousEtat
		{
			get;
			set;
		}

		internal Anomaly Anomaly
		{
			get;
			private set;
		}

		internal AnomalyViewModel(Anomaly anomaly)
		{
			Anomaly = anomaly;
			Code = anomaly.Code;
			Libelle = anomaly.Label;
			CodeClient = anomaly.CustomerCode;
			CodeSousEtat = anomaly.SubstateCode;
		}

		public override string ToString()
		{
			// A null label falls back to the code, but an empty label is returned as it is.
			return Libelle ?? Code;
		}
	}
}
