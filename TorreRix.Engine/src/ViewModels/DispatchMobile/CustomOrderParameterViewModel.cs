/*
 * Builds the mobile-facing view of one custom parameter on a mission by merging the parameter's
 * definition with the value stored on the mission, if there is one. The constructor copies the
 * label, code, input rules and default from the definition, and turns the definition's parameter
 * type into a type name string. It then wraps each allowed value in a
 * CustomParameterValueViewModel that points back to this object and copies its Type. Type must
 * therefore be assigned before that list is built.
 */
using System;
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed class CustomOrderParameterViewModel : ViewModelBase
    {
        private string _type;
        private bool _modifiable;
        private bool _saisieLibre;
        private bool _saisieObligatoire;
        private string _libelle;
        private string _valeur;
        private string _valeurParDefaut;
        private string _code;
        private string _codeConfigEDI;
        private List<CustomParameterValueViewModel> _valeursPossibles;
        private int _idOm;
        private int _idOt;

        /// <summary>
        /// Type name used for the Varchar type and as the fallback for any parameter type missing
        /// from Types.
        /// </summary>
        private const string TextType = "texte";
        /// <summary>
        /// Maps each known parameter type to the type name exposed through Type; for example,
        /// PositiveDecimal gives "decimalPositif".
        /// </summary>
        private static readonly Dictionary<CustomParameterType, string> Types = new Dictionary<CustomParameterType, string>
        {
            { CustomParameterType.DateTime, "date" },
            { CustomParameterType.Varchar, TextType },
            { CustomParameterType.Integer, "numerique" },
            { CustomParameterType.Decimal, "decimal" },
            { CustomParameterType.PositiveInteger , "numeriquePositif"},
            { CustomParameterType.PositiveDecimal, "decimalPositif"}
        };

        /// <summary>
        /// Returns the label, so a list or picker bound to these objects shows the label text. It
        /// is null when Libelle was never set.
        /// </summary>
        /// <summary>
        /// One parameter of the configuration configCode for a mission: its definition gives the
        /// type, rules, label and allowed values, the mission's value (if any) the current value.
        /// </summary>
        internal CustomOrderParameterViewModel(string configCode, CustomParameter definition, CustomOrderParameter value, Mission mission, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            CustomOrderParameter = value;
            Mission = mission;
            Code = definition.Code;
            Libelle = definition.Label;
            CodeConfigEDI = configCode;
            // A parameter type with no entry in Types falls back to "texte", so Type is never null
            // after construction.
            Type = Types.TryGetValue(definition.ParameterType, out var type) ? type : TextType;
            // Editable only when mobile visibility is exactly Write; any other right leaves the
            // parameter read-only.
            Modifiable = definition.MobileVisibility == CustomParameterRight.Write;
            SaisieLibre = definition.FreeInput;
            SaisieObligatoire = definition.Mandatory;
            ValeurParDefaut = definition.DefaultValue;
            // The mission's stored value wins even when that value is null or empty; the
            // definition's default is used only when no CustomOrderParameter was passed.
            Valeur = value != null ? value.Value : definition.DefaultValue;
            IdOm = mission.MissionNumber;
            IdOt = mission.InternalMissionID;
            // The list is always created, so a definition with null ExhaustiveValues yields an
            // empty list rather than null.
            ValeursPossibles = new List<CustomParameterValueViewModel>();
            if (definition.ExhaustiveValues != null)
                foreach (var possibleValue in definition.ExhaustiveValues)
                    ValeursPossibles.Add(new CustomParameterValueViewModel(this, possibleValue));
        }

        public override string ToString()
        {
            return Libelle;
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public bool Modifiable
        {
            get { return _modifiable; }
            set { _modifiable = value; }
        }

        public bool SaisieLibre
        {
            get { return _saisieLibre; }
            set { _saisieLibre = value; }
        }

        public bool SaisieObligatoire
        {
            get { return _saisieObligatoire; }
            set { _saisieObligatoire = value; }
        }

        public string Libelle
        {
            get { return _libelle; }
            set { _libelle = value; }
        }

        public string Valeur
        {
            get { return _valeur; }
            set { _valeur = value; }
        }

        public string ValeurParDefaut
        {
            get { return _valeurParDefaut; }
            set { _valeurParDefaut = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string CodeConfigEDI
        {
            get { return _codeConfigEDI; }
            set { _codeConfigEDI = value; }
        }

        public List<CustomParameterValueViewModel> ValeursPossibles
        {
            get { return _valeursPossibles; }
            set { _valeursPossibles = value; }
        }

        public int IdOm
        {
            get { return _idOm; }
            set { _idOm = value; }
        }

        public int IdOt
        {
            get { return _idOt; }
            set { _idOt = value; }
        }

        /// <summary>
        /// The stored value passed at construction; it is null when the mission had none and Valeur
        /// came from the default.
        /// </summary>
        internal CustomOrderParameter CustomOrderParameter { get; private set; }
        internal Mission Mission { get; private set; }
    }
}
