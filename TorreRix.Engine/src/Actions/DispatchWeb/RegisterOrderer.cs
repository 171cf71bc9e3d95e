/*
 * Registers a new orderer account on DispatchWeb from the action's XML-configured attributes.
 * RunCore first makes sure a DispatchWeb session exists, signing in anonymously when none is
 * logged. It then builds a registration, fills its address, validates it, and sends it through
 * DispatchWebModels.RegisterOrdererAccount. A creation that fails because the orderer already
 * exists goes to HandleExistingOrderer, which runs a configured workflow action or shows an error
 * dialog. After a successful creation, AuthentificationAutomatique decides whether the session is
 * replaced by a login with the new account's email and password.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.ComponentModel;
using TorreRix.Engine.Actions;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Enums;
using TorreRix.Engine.API.DispatchWeb;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    [XmlRoot("RegisterOrderer", Namespace="", IsNullable=false)]
    public sealed partial class RegisterOrderer : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// Backing fields for the XML attributes below; the setters store values exactly as given,
        /// with no checks or trimming.
        /// </summary>
        private String _nom;
        private String _email;
        private String _motDePasse;
        private String _reference1;
        private String _reference2;
        private String _reference3;
        private String _description;
        private String _societe;
        private String _genre;
        private String _idVille;
        private String _numeroTvaIntraCommunautaire;
        /// <summary>
        /// Wait-screen flag, forwarded both to the anonymous sign-in and to the account-creation
        /// request.
        /// </summary>
        private Boolean _ecranAttente;
        /// <summary>
        /// When true, a successful registration is followed by a sign-out and a login with the new
        /// credentials.
        /// </summary>
        private Boolean _authentificationAutomatique;
        /// <summary>
        /// Workflow action run when the server reports that the orderer already exists; when blank,
        /// only the error dialog is shown.
        /// </summary>
        private String _actionDonneurOrdreDejaExistant;
        /// <summary>
        /// Handed to Authenticate as its OnSuccess action during the automatic login.
        /// </summary>
        private String _actionAuthentificationReussie;

        /// <summary>
        /// Each stage returns early on failure, so the caller gets the first failing response
        /// untouched: the anonymous sign-in, then validation, then account creation.
        /// </summary>
        internal override TorreRix.Engine.Core.Interfaces.IWorkflowResponse RunCore(TorreRix.Engine.WorkflowContext context)
        {
            // Without a logged-in DispatchWeb session, the registration signs in anonymously first.
            if  (  !  (  context.Engine.GetLocalizationService(  )  .GetSession(  RequestApiDestinationEnum.DispatchWeb  )  .IsLogged  )  )
            {
                // EcranAttente is passed here as well, so the sign-in uses the same wait-screen
                // setting as the later creation call.
                TorreRix.Engine.Core.Interfaces.IWorkflowResponse authResponse = Authenticate.RunAnonymousAuthentication(  context, EcranAttente  );
                if  (  !  authResponse.Succeeded  )
                {
                    // A failed anonymous sign-in stops the registration before anything is read or
                    // sent.
                    return authResponse;
                }

            }

            // ReadRegistration and FillRegistrationAddress must run before ValidateRegistration,
            // which reads LastName, Email, Password and Address from the object they produce.
            TorreRix.Engine.API.DispatchWeb.UserAccountRegistration registration = ReadRegistration(  context  );
            FillRegistrationAddress(  registration, context  );
            TorreRix.Engine.Core.Interfaces.IWorkflowResponse validation = ValidateRegistration(  registration, context  );
            if  (  !  validation.Succeeded  )
            {
                return validation;
            }

            // Only a registration that passed every check reaches the server, and the returned
            // holder is inspected only when the call fails.
            WorkflowResponse<DispatchWebModels.OrderingPartyHolder> createResponse = DispatchWebModels.RegisterOrdererAccount(  EcranAttente, registration, context  );
            if  (  !  createResponse.Succeeded  )
            {
                // A failed creation is treated as an already existing orderer only when it carries
                // data and that data's AlreadyExists() holds. Any other failure is returned as is.
                if  (  (  createResponse.Data != null  )  && (  createResponse.Data.AlreadyExists(  )  )  )
                {
                    return HandleExistingOrderer( context );
                }

                return createResponse;
            }

            // When AuthentificationAutomatique is off, the session used for registration (possibly
            // the anonymous one) is left as it is.
            if  (  AuthentificationAutomatique  )
            {
                return AuthenticateRegisteredOrderer(  registration, context  );
            }

            return new WorkflowResponse(  ) {Succeeded = true};
        }

        /// <summary>
        /// The configured action runs first, and its response replaces the error dialog only when
        /// it sets ReturnThisResponseToCaller. If the action is blank, or its response lacks that
        /// flag, the translated error dialog is shown anyway, so an action that only records
        /// something still ends in the dialog.
        /// </summary>
        private TorreRix.Engine.Core.Interfaces.IWorkflowResponse HandleExistingOrderer(TorreRix.Engine.WorkflowContext context)
        {
            if  (  !  ActionDonneurOrdreDejaExistant.IsNullOrWhiteSpace(  )  )
            {
                TorreRix.Engine.Core.Interfaces.IWorkflowResponse actionResponse = WorkflowEngine.Exec(  ActionDonneurOrdreDejaExistant, context, DataSource  );
                if  (  actionResponse.ReturnThisResponseToCaller  )
                {
                    return actionResponse;
                }
            }

            return ShowDialog.ShowErrorDialog(  context, EmbeddedLocalization.GetTranslation(  StreamStateHolder.GetString(-2037964526), context)  );
        }

        /// <summary>
        /// The checks run in a fixed order and the first failure wins, each with its own translated
        /// UserFriendlyErrorMessage: last name, email presence, the further email check, password,
        /// then address. Example: a registration with a blank last name and a blank password
        /// reports only the last-name message.
        /// </summary>
        private static TorreRix.Engine.Core.Interfaces.IWorkflowResponse ValidateRegistration(TorreRix.Engine.API.DispatchWeb.UserAccountRegistration registration, TorreRix.Engine.WorkflowContext context)
        {
            if  (  registration.LastName.IsNullOrWhiteSpace(  )  )
            {
                return new WorkflowResponse(  ) {Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(  StreamStateHolder.GetString(-2037964091), context)};
            }

            if  (  registration.Email.IsNullOrWhiteSpace(  )  )
            {
                return new WorkflowResponse(  ) {Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(  StreamStateHolder.GetString(-2037964139), context)};
            }

            if  (  !  TorreRix.Engine.StringExtensions.ParseFlowBoolean(  registration.Email  )  )
            {
                return new WorkflowResponse(  ) {Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(  StreamStateHolder.GetString(-2037964117), context)};
            }

            if  (  registration.Password.IsNullOrWhiteSpace(  )  )
            {
                return new WorkflowResponse(  ) {Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(  StreamStateHolder.GetString(-2037943771), context)};
            }

            // Reached only when every field check above passes; the address result becomes the
            // validation result.
            return ValidateAddress(  registration.Address, context  );
        }

        /// <summary>
        /// A blank first telephone passes. Only a non-blank one is checked, and no other address
        /// field is examined here.
        /// </summary>
        private static TorreRix.Engine.Core.Interfaces.IWorkflowResponse ValidateAddress(TorreRix.Engine.API.DispatchWeb.Address address, TorreRix.Engine.WorkflowContext context)
        {
            if  (  !  address.Telephone1.IsNullOrWhiteSpace(  )  )
            {
                if  (  !  TorreRix.Engine.StringExtensions.ParseFlowBooleanAlt(  address.Telephone1  )  )
                {
                    return new WorkflowResponse(  ) {Succeeded = false, UserFriendlyErrorMessage = EmbeddedLocalization.GetTranslation(  StreamStateHolder.GetString(-2037964165), context)};
                }

            }

            return new WorkflowResponse(  ) {Succeeded = true};
        }

        /// <summary>
        /// The sign-out drops the session RunCore used for registration, which may be the anonymous
        /// one, so that Authenticate logs in as the newly created orderer.
        /// </summary>
        private TorreRix.Engine.Core.Interfaces.IWorkflowResponse AuthenticateRegisteredOrderer(TorreRix.Engine.API.DispatchWeb.UserAccountRegistration registration, TorreRix.Engine.WorkflowContext context)
        {
            context.Engine.GetLocalizationService(  )  .SignOut(  RequestApiDestinationEnum.DispatchWeb, context  );
            return new Authenticate(  ) {DispatchWebLogin = registration.Email, DispatchWebPassword = registration.Password, ReplaceTags = false, OnSuccess = ActionAuthentificationReussie}.Do(  context  );
        }

        /// <summary>
        /// Plain numeric cast: each Gender value maps to the EGender value with the same underlying
        /// number. A number with no matching EGender member still casts without error.
        /// </summary>
        private static TorreRix.Engine.API.DispatchWeb.EGender ConvertGender(TorreRix.Engine.Enums.Gender gender)
        {
            return  (  EGender  )  gender;
        }

        /// <summary>
        /// Each public property is serialized as an XML attribute of the RegisterOrderer element,
        /// under the property's own name.
        /// </summary>
        [XmlAttribute]
        public String Nom
        {
            get
            {
                return _nom;
            }

            set
            {
                _nom = value;
            }
        }

        [XmlAttribute]
        public String Email
        {
            get
            {
                return _email;
            }

            set
            {
                _email = value;
            }
        }

        [XmlAttribute]
        public String MotDePasse
        {
            get
            {
                return _motDePasse;
            }

            set
            {
                _motDePasse = value;
            }
        }

        [XmlAttribute]
        public String Reference1
        {
            get
            {
                return _reference1;
            }

            set
            {
                _reference1 = value;
            }
        }

        [XmlAttribute]
        public String Reference2
        {
            get
            {
                return _reference2;
            }

            set
            {
                _reference2 = value;
            }
        }

        [XmlAttribute]
        public String Reference3
        {
            get
            {
                return _reference3;
            }

            set
            {
                _reference3 = value;
            }
        }

        [XmlAttribute]
        public String Description
        {
            get
            {
                return _description;
            }

            set
            {
                _description = value;
            }
        }

        [XmlAttribute]
        public String Societe
        {
            get
            {
                return _societe;
            }

            set
            {
                _societe = value;
            }
        }

        [XmlAttribute]
        public String Genre
        {
            get
            {
                return _genre;
            }

            set
            {
                _genre = value;
            }
        }

        [XmlAttribute]
        public String IdVille
        {
            get
            {
                return _idVille;
            }

            set
            {
                _idVille = value;
            }
        }

        [XmlAttribute]
        public String NumeroTvaIntraCommunautaire
        {
            get
            {
                return _numeroTvaIntraCommunautaire;
            }

            set
            {
                _numeroTvaIntraCommunautaire = value;
            }
        }

        /// <summary>
        /// DefaultValue(false) makes XmlSerializer omit the attribute when it is false, and a
        /// missing attribute leaves the field false.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public Boolean EcranAttente
        {
            get
            {
                return _ecranAttente;
            }

            set
            {
                _ecranAttente = value;
            }
        }

        /// <summary>
        /// Same default as EcranAttente; read after a successful creation to decide whether the
        /// automatic login happens.
        /// </summary>
        [DefaultValue(false)]
        [XmlAttribute]
        public Boolean AuthentificationAutomatique
        {
            get
            {
                return _authentificationAutomatique;
            }

            set
            {
                _authentificationAutomatique = value;
            }
        }

        /// <summary>
        /// When set, this action is executed through WorkflowEngine.Exec with this action's
        /// DataSource.
        /// </summary>
        [XmlAttribute]
        public String ActionDonneurOrdreDejaExistant
        {
            get
            {
                return _actionDonneurOrdreDejaExistant;
            }

            set
            {
                _actionDonneurOrdreDejaExistant = value;
            }
        }

        [XmlAttribute]
        public String ActionAuthentificationReussie
        {
            get
            {
                return _actionAuthentificationReussie;
            }

            set
            {
                _actionAuthentificationReussie = value;
            }
        }
    }
}
