using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobileQuai
{
	#region PackageStateViewModel

	/// <summary>
	/// Classe ViewModel. Représente un état du colis.
	/// </summary>
	public sealed class PackageStateViewModel : ViewModelBase
	{
		#region Fields

		private string _code;
		private string _label;
		private string _firstPackageStateChangeSubstateCode;
		private string _substateCode;
		private string _lastPackageStateChangeSubstateCode;
		private PackageState _packageState;

		#endregion

		#region Constructors

		/// <summary>
		/// Each of the three sub-state codes comes from its own lookup on the same package state,
		/// one for the first change, one for every change and one for the last.
		/// </summary>
		internal PackageStateViewModel(TorreRix.Engine.API.DispatchMobile.PackageState packageState)
		{
			PackageState = packageState;
			Code = packageState.Code;
			Libelle = packageState.Label;
			CodeSousEtatAuPremierChangementEtatColis = SubstateLookup.GetCodeSubstateToFirstChangeOfStatus(packageState);
			CodeSousEtatAChaqueChangementEtatColis = SubstateLookup.GetCodeSubstateToEveryChangeOfStatus(packageState);
			CodeSousEtatAuDernierChangementEtatColis = SubstateLookup.GetCodeSubstateToLastStatusChange(packageState);
		}

		/// <summary>
		/// A quai package state keeps no source model and sets no sub-state codes, so PackageState
		/// and the three sub-state properties stay null for it. Callers must handle those nulls.
		/// </summary>
		internal PackageStateViewModel(Engine.API.DispatchQuai.DispatchPackageState packageState)
		{
			PackageState = null;
			Code = packageState.Code;
			Libelle = packageState.Label;
		}
		#endregion
		#region Methods

		public override string ToString()
		{
			// Falls back to the code when there is no label, which is the case when the source
			// state has none.
			return Libelle ?? Code;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Code de l'état
		/// </summary>
		public string Code
		{
			get { return _code; }
			set { _code = value; }
		}
		/// <summary>
		/// libélé de l'état
		/// </summary>
		public string Libelle
		{
			get { return _label; }
			set { _label = value; }
		}
		/// <summary>
		/// Code du sous-état Spécifique à l'état Package, s'il existe, à déclencher au premier changement de l'état
		/// </summary>
		public string CodeSousEtatAuPremierChangementEtatColis
		{
			get { return _firstPackageStateChangeSubstateCode; }
			set { _firstPackageStateChangeSubstateCode = value; }
		}
		/// <summary>
		/// Code du sous-état Spécifique à l'état Package, s'il existe, à déclencher à chaque changement de l'état
		/// </summary>
		public string CodeSousEtatAChaqueChangementEtatColis
		{
			get { return _substateCode; }
			set { _substateCode = value; }
		}
		/// <summary>
		/// Code du sous-état Spécifique à l'état Package, s'il existe, à déclencher au dernier changement de l'état
		/// </summary>
		public string CodeSousEtatAuDernierChangementEtatColis
		{
			get { return _lastPackageStateChangeSubstateCode; }
			set { _lastPackageStateChangeSubstateCode = value; }
		}
		/// <summary>
		/// PackageState Model
		/// </summary>
		internal PackageState PackageState
		{
			get { return _packageState; }
			private set { _packageState = value; }
		}
		#endregion
	}
	#endregion

	#region SubstateFamilyViewModel
	public sealed class SubstateFamilyViewModel : ViewModelBase
	{
		#region Fields

		private string _code;
		private string _libelle;

		#endregion

		#region Constructor

		/// <summary>
		/// Only code and label are copied; no reference to the source family is kept.
		/// </summary>
		internal SubstateFamilyViewModel(SubstateFamily substateFamily)
		{
			Code = substateFamily.Code;
			Libelle = substateFamily.Label;
		}
		#endregion
		#region Properties
		public string Code
		{
			get { return _code; }
			set { _code = value; }
		}
		public string Libelle
		{
			get { return _libelle; }
			set { _libelle = value; }
		}
		#endregion
	}
	#endregion
}
