/*
 * Wraps one allowed value of a custom parameter for display, keeping a link to the owning
 * parameter view model and to the source value. Null arguments are rejected before any state is
 * set. The displayed text and the type are copied once, so later changes on the parent do not flow
 * down to this object.
 */
using System;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed class CustomParameterValueViewModel : ViewModelBase
    {
        private string _commentaire;
        private string _libelle;
        private string _valeur;
        private string _type;

        internal CustomParameterValueViewModel(CustomOrderParameterViewModel parameterViewModel, CustomParameterValue parameterValue)
        {
            if (parameterViewModel == null)
            {
                throw new ArgumentNullException("parameterViewModel");
            }
            if (parameterValue == null)
            {
                throw new ArgumentNullException("parameterValue");
            }
            this.Parametre = parameterViewModel;
            this.CustomParameterValue = parameterValue;
            // Libelle and Commentaire both take the source value's Comment; the raw value only
            // goes to Valeur.
            this.Libelle = parameterValue.Comment;
            this.Valeur = parameterValue.Value;
            this.Commentaire = parameterValue.Comment;
            // Copied at construction time, so this relies on the parent having set its Type before
            // it builds its allowed-values list.
            this.Type = parameterViewModel.Type;
        }

        /// <summary>
        /// Lists bound to these objects therefore show the raw value rather than the comment text.
        /// </summary>
        public override string ToString()
        {
            return Valeur;
        }

        public string Commentaire
        {
            get { return _commentaire; }
            set { _commentaire = value; }
        }

        public string Libelle
        {
            get { return _libelle; }
            set { _libelle = value; }
        }

        public string Valeur
        {
            get
            {
                return _valeur;
            }
            set
            {
                _valeur = value;
            }
        }

        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        internal CustomParameterValue CustomParameterValue { get; private set; }
        internal CustomOrderParameterViewModel Parametre { get; private set; }
    }
}
