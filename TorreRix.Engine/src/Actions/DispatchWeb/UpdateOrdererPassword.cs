/*
 * Changes the signed-in orderer's DispatchWeb password, or asks for a reset link when
 * MotDePassePerdu is set. When no DispatchWeb session is logged, RunCore does nothing and reports
 * success. Otherwise it chooses between AskForPasswordResetLink and ChangePassword.
 * HandleUnknownOrderer handles the unknown-orderer case through a configurable workflow action and
 * falls back to a translated error dialog.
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
    [XmlRoot("UpdateOrdererPassword", Namespace="", IsNullable=false)]
    public sealed partial class UpdateOrdererPassword : ProcessAction, IWaitScreenAction
    {
        private String _telephone1;
        private String _email;
        private String _identifiant;
        private String _ancienMotDePasse;
        private String _nouveauMotDePasse;
        /// <summary>
        /// Selects the branch in RunCore: true asks for a reset link, false changes the password.
        /// </summary>
        private Boolean _motDePassePerdu;
        private Boolean _emailEtLoginDifferent;
        /// <summary>
        /// Workflow action for an unknown orderer; when blank, only the error dialog is shown.
        /// </summary>
        private String _actionDonneurOrdreInconnu;
        private Boolean _ecranAttente;

        internal override TorreRix.Engine.Core.Interfaces.IWorkflowResponse RunCore(TorreRix.Engine.WorkflowContext context)
        {
            // Without a logged DispatchWeb session, the step is skipped but still reports success,
            // so the workflow carries on as if it had run.
            if  (  !  context.Engine.GetLocalizationService(  )  .GetSession(  RequestApiDestinationEnum.DispatchWeb  )  .IsLogged  )
            {
                return new WorkflowResponse(  ) {Succeeded = true};
            }

            if  (  MotDePassePerdu  )
            {
                return AskForPasswordResetLink( context );
            }

            return ChangePassword(  context  );
        }

        /// <summary>
        /// Same pattern as the already-exists case in RegisterOrderer. The action's response is
        /// returned only when it sets ReturnThisResponseToCaller. Otherwise, or when no action is
        /// configured, the error dialog still follows.
        /// </summary>
        private TorreRix.Engine.Core.Interfaces.IWorkflowResponse HandleUnknownOrderer(TorreRix.Engine.WorkflowContext context)
        {
            if  (  !  ActionDonneurOrdreInconnu.IsNullOrWhiteSpace(  )  )
            {
                TorreRix.Engine.Core.Interfaces.IWorkflowResponse actionResponse = WorkflowEngine.Exec(  ActionDonneurOrdreInconnu, context, DataSource  );
                if  (  actionResponse.ReturnThisResponseToCaller  )
                {
                    return actionResponse;
                }
            }

            return ShowDialog.ShowErrorDialog(  context, EmbeddedLocalization.GetTranslation(  StreamStateHolder.GetString(-2037963864), context)  );
        }

        [XmlAttribute]
        public String Telephone1
        {
            get
            {
                return _telephone1;
            }

            set
            {
                _telephone1 = value;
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
        public String Identifiant
        {
            get
            {
                return _identifiant;
            }

            set
            {
                _identifiant = value;
            }
        }

        [XmlAttribute]
        public String AncienMotDePasse
        {
            get
            {
                return _ancienMotDePasse;
            }

            set
            {
                _ancienMotDePasse = value;
            }
        }

        [XmlAttribute]
        public String NouveauMotDePasse
        {
            get
            {
                return _nouveauMotDePasse;
            }

            set
            {
                _nouveauMotDePasse = value;
            }
        }

        /// <summary>
        /// Because of DefaultValue, the attribute is left out of the XML when false, and an absent
        /// attribute means a normal password change.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public Boolean MotDePassePerdu
        {
            get
            {
                return _motDePassePerdu;
            }

            set
            {
                _motDePassePerdu = value;
            }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public Boolean EmailEtLoginDifferent
        {
            get
            {
                return _emailEtLoginDifferent;
            }

            set
            {
                _emailEtLoginDifferent = value;
            }
        }

        [XmlAttribute]
        public String ActionDonneurOrdreInconnu
        {
            get
            {
                return _actionDonneurOrdreInconnu;
            }

            set
            {
                _actionDonneurOrdreInconnu = value;
            }
        }

        /// <summary>
        /// Omitted from serialized XML when false; stays false when the attribute is absent.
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
    }
}
