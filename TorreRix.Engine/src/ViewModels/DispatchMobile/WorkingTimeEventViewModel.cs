/*
 * Builds the view models for one working-time event, its input values and its recorded value
 * declarations. Each event is built from a TimeManagementType and a Begin/End status. That status
 * decides whether the event closes the period, which code it carries and which value list it
 * shows. A parent event is linked back to this one only when EvenementParent is read. Value view
 * models wrap one TimeManagementTypeValue each, and declaration view models are built from a
 * SocialValueDeclaration through ConvertToViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorreRix.Engine.API;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
	#region WorkingTimeEventViewModel
	/// <summary>
	/// Classe représentant un évènement de travail enregistré
	/// </summary>
	public sealed class WorkingTimeEventViewModel : ViewModelBase
	{
		#region Enum
		/// <summary>
		/// Passed to the constructor; End makes the event closable and selects the ending code and
		/// ending values.
		/// </summary>
		internal enum TimeManagementTypeStatus
		{
			Begin,
			End,
		}
		#endregion
		#region Fields

		private bool _withValues;
		private string _code;
		private string _beginningCode;
		private string _endingCode;
		private string _parentCode;
		private bool _isProvidingService;
		private string _label;
		private bool _privateMode;
		private bool _closable;
		private List<WorkingTimeValueViewModel> _values;
		private WorkingTimeEventViewModel _currentOpenedEvent;
		private WorkingTimeEventViewModel _nextEvent;
		private TimeManagementType _type;

		#endregion

		#region Constructor 

		/// <summary>
		/// Valeurs is never null after construction. A closable event uses EndingValues when
		/// present; otherwise it falls back to BeginningValues, even when closing. For example, End
		/// status with EndingValues null and BeginningValues of two items yields those two
		/// beginning values. With both lists null, Valeurs is an empty list.
		/// </summary>
		internal WorkingTimeEventViewModel(TimeManagementType type, TimeManagementTypeStatus status, WorkingTimeEventViewModel oppenedCurrentEvent, WorkflowContext workflowContext)
		{
			TimeManagementType = type;
			// Only stores the parent; the parent's ProchainEvenement is not set until the
			// EvenementParent getter runs.
			EvenementParent = oppenedCurrentEvent;
			CodeDebut = type.CodeStart;
			CodeFin = type.CodeEnd;
			CodeParent = type.ParentCode;
			PriseDeService = type.InService;
			Libelle = type.Label;
			ModePrive = type.GeolocationPrivacyMode;
			Cloturable = status == TimeManagementTypeStatus.End;

			if (Cloturable && type.EndingValues != null)
			{
				Valeurs = type.EndingValues.SafeConvertAll(item => new WorkingTimeValueViewModel(item));
			}
			else if (type.BeginningValues != null)
			{
				Valeurs = type.BeginningValues.SafeConvertAll(item => new WorkingTimeValueViewModel(item));
			}
			else
			{
				Valeurs = new List<WorkingTimeValueViewModel>();
			}

			// Runs after Valeurs is assigned, so the base-class helper receives the list that was
			// just chosen.
			SetViewModelsFlags(workflowContext, Valeurs, null);

			// Example: with CodeStart "A", CodeEnd "B" and End status, Code is "B".
			Code = Cloturable ? CodeFin : CodeDebut;
			// True only if at least one value has a code other than "E_Rubrique_Ind_Produc". An
			// empty list, or a list holding only that code, gives false.
			AvecValeurs = Valeurs.Any(val => val.Code != "E_Rubrique_Ind_Produc");
		}
		#endregion

		#region Methods

		public override string ToString()
		{
			return Libelle;
		}
		#endregion
		#region Properties
		public bool AvecValeurs
		{
			get { return _withValues; }
			set { _withValues = value; }
		}
		public string Code
		{
			get { return _code; }
			set { _code = value; }
		}
		public string CodeDebut
		{
			get { return _beginningCode; }
			set { _beginningCode = value; }
		}
		public string CodeFin
		{
			get { return _endingCode; }
			set { _endingCode = value; }
		}
		public string CodeParent
		{
			get { return _parentCode; }
			set { _parentCode = value; }
		}
		public bool PriseDeService
		{
			get { return _isProvidingService; }
			set { _isProvidingService = value; }
		}
		public string Libelle
		{
			get { return _label; }
			set { _label = value; }
		}
		public bool ModePrive
		{
			get { return _privateMode; }
			set { _privateMode = value; }
		}
		public bool Cloturable
		{
			get { return _closable; }
			set { _closable = value; }
		}
		public List<WorkingTimeValueViewModel> Valeurs
		{
			get { return _values; }
			set { _values = value; }
		}

		/// <summary>
		/// Reading this property has a side effect: each read sets the parent's ProchainEvenement
		/// to this event. If two events share a parent, the one read last becomes its next event.
		/// If the property is never read, the parent keeps its previous link.
		/// </summary>
		public WorkingTimeEventViewModel EvenementParent
		{
			get
			{
				if (_currentOpenedEvent != null)
				{
					_currentOpenedEvent.ProchainEvenement = this;
				}
				return _currentOpenedEvent;
			}
			set { _currentOpenedEvent = value; }
		}

		public WorkingTimeEventViewModel ProchainEvenement
		{
			get { return _nextEvent; }
			set { _nextEvent = value; }
		}

		/// <summary>
		/// Assigned only in the constructor; it keeps the source type for code that needs more than
		/// the copied fields.
		/// </summary>
		internal TimeManagementType TimeManagementType
		{
			get { return _type; }
			private set { _type = value; }
		}

		#endregion
	}
	#endregion

	public sealed class WorkingTimeValueViewModel : ViewModelBase
	{
		#region Fields

		private string _code;
		private string _libelle;
		private bool _photoMandatory;
		private string _value;
		private int _idDeclarationTDS;
		private TimeManagementTypeValue _timeManagementTypeValue;

		#endregion
		#region Constructor

		/// <summary>
		/// Copies code, label and the photo flag. Valeur stays null and IdDeclarationTDS stays 0
		/// until they are set.
		/// </summary>
		internal WorkingTimeValueViewModel(TimeManagementTypeValue val)
		{
			TimeManagementTypeValue = val;
			Code = val.Code;
			Libelle = val.Label;
			PhotoObligatoire = val.MandatoryPhoto;
		}
		#endregion
		#region Methods

		public override string ToString()
		{
			return Libelle;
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
		public bool PhotoObligatoire
		{
			get { return _photoMandatory; }
			set { _photoMandatory = value; }
		}
		public string Valeur
		{
			get { return _value; }
			set { _value = value; }
		}
		public int IdDeclarationTDS
		{
			get { return _idDeclarationTDS; }
			set { _idDeclarationTDS = value; }
		}
		internal TimeManagementTypeValue TimeManagementTypeValue
		{
			get { return _timeManagementTypeValue; }
			private set { _timeManagementTypeValue = value; }
		}
		#endregion
	}

	#region WorkingTimeValueDeclarationViewModel

	/// <summary>
	/// Classe ViewModel. Représente une déclaration du temps de travail.
	/// </summary>
	public sealed class WorkingTimeValueDeclarationViewModel : ViewModelBase, IViewModelConverter<TorreRix.Engine.ViewModels.DispatchMobile.WorkingTimeValueDeclarationViewModel>
	{

		#region Fields

		private string _code;
		private string _value;
		private string _label;

		#endregion

		/// <summary>
		/// Ignores this instance's state and workflowContext. An object that is not a
		/// SocialValueDeclaration throws InvalidCastException. A null input passes the cast and
		/// then fails in the constructor with NullReferenceException.
		/// </summary>
		public WorkingTimeValueDeclarationViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
		{
			SocialValueDeclaration valueDeclaration = (SocialValueDeclaration)toConvert;
			WorkingTimeValueDeclarationViewModel response = new WorkingTimeValueDeclarationViewModel(valueDeclaration);
			return response;
		}

		#region Constructor

		/// <summary>
		/// Leaves Code, Value and Label null; such an instance can still serve to call
		/// ConvertToViewModel.
		/// </summary>
		public WorkingTimeValueDeclarationViewModel()
		{
		}

		internal WorkingTimeValueDeclarationViewModel(SocialValueDeclaration valueDeclaration)
		{
			Code = valueDeclaration.Code;
			Value = valueDeclaration.Value;
			Label = valueDeclaration.Label;
		}
		#endregion

		#region Properties
		/// <summary>
		/// Code du temps de travail
		/// </summary>
		public string Code
		{
			get { return _code; }
			set { _code = value; }
		}
		/// <summary>
		/// Valeur du temps de travail
		/// </summary>
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public string Label
		{
			get { return _label; }
			set { _label = value; }
		}

		#endregion
	}
	#endregion
}
