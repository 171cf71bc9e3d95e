/*
 * Sends the orderer's profile fields to the DispatchOrderer API as a PUT request. Every XML
 * attribute is a plain string except the wait-screen flag. RunCore runs tag replacement on each
 * string against this action's DataSource and packs the results into an anonymous object. It hands
 * that object to DispatchApiRoutes.Send with OrderingPartyV1Dto as the expected response type.
 * Whatever Send returns becomes this action's result.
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
using TorreRix.Engine.API.DispatchOrderer;

namespace TorreRix.Engine.Actions.DispatchWeb
{
    /// <summary>
    /// Unlike the two other actions here, this class is not partial, so RunCore below is its whole
    /// behaviour.
    /// </summary>
    [XmlRoot("UpdateOrdererProfile", Namespace="", IsNullable=false)]
    public sealed class UpdateOrdererProfile : ProcessAction, IWaitScreenAction
    {
        /// <summary>
        /// These fields hold the raw attribute text, tags included. Replacement happens only when
        /// RunCore runs, so the same instance can produce different values for different DataSource
        /// contents.
        /// </summary>
        private String _nom;
        private String _email;
        private String _fax;
        private String _telephone1;
        private String _telephone2;
        private String _telephone3;
        private String _langue;
        private String _reference1;
        private String _reference2;
        private String _reference3;
        /// <summary>
        /// The three communication permissions are kept as text so that a tag can supply them;
        /// nothing in this class parses them into booleans.
        /// </summary>
        private String _autoriserCommunicationParSms;
        private String _autoriserCommunicationParFax;
        private String _autoriserCommunicationParEmail;
        /// <summary>
        /// Wait-screen flag, handed straight to DispatchApiRoutes.Send.
        /// </summary>
        private Boolean _ecranAttente;

        /// <summary>
        /// Each property maps to an XML attribute with the property's own name.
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
        public String Fax
        {
            get
            {
                return _fax;
            }

            set
            {
                _fax = value;
            }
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
        public String Telephone2
        {
            get
            {
                return _telephone2;
            }

            set
            {
                _telephone2 = value;
            }
        }

        [XmlAttribute]
        public String Telephone3
        {
            get
            {
                return _telephone3;
            }

            set
            {
                _telephone3 = value;
            }
        }

        [XmlAttribute]
        public String Langue
        {
            get
            {
                return _langue;
            }

            set
            {
                _langue = value;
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

        /// <summary>
        /// Whatever text remains after tag replacement is sent as it is; no check limits it to a
        /// true or false value.
        /// </summary>
        [XmlAttribute]
        public String AutoriserCommunicationParSms
        {
            get
            {
                return _autoriserCommunicationParSms;
            }

            set
            {
                _autoriserCommunicationParSms = value;
            }
        }

        [XmlAttribute]
        public String AutoriserCommunicationParFax
        {
            get
            {
                return _autoriserCommunicationParFax;
            }

            set
            {
                _autoriserCommunicationParFax = value;
            }
        }

        [XmlAttribute]
        public String AutoriserCommunicationParEmail
        {
            get
            {
                return _autoriserCommunicationParEmail;
            }

            set
            {
                _autoriserCommunicationParEmail = value;
            }
        }

        /// <summary>
        /// DefaultValue(false) lets XmlSerializer leave the attribute out when it is false.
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
        /// RunCore does no field validation of its own; any rejection reaches the workflow through
        /// the response Send returns.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // The signed-in orderer's profile takes the given fields (tags replaced); a blank field is
            // sent blank, so the server keeps what it has.
            Func<string, string> tags = value => WorkflowEngine.ReplaceTagsInternal(context, value, this.DataSource);
            // The member names of this anonymous type are the labels the values carry into Send.
            // The tags delegate runs once per field, in the order the members are written.
            var profile = new
            {
                Name = tags(this.Nom),
                Email = tags(this.Email),
                Fax = tags(this.Fax),
                Phone1 = tags(this.Telephone1),
                Phone2 = tags(this.Telephone2),
                Phone3 = tags(this.Telephone3),
                Locale = tags(this.Langue),
                Reference1 = tags(this.Reference1),
                Reference2 = tags(this.Reference2),
                Reference3 = tags(this.Reference3),
                AllowSmsCommunication = tags(this.AutoriserCommunicationParSms),
                AllowFaxCommunication = tags(this.AutoriserCommunicationParFax),
                AllowEmailCommunication = tags(this.AutoriserCommunicationParEmail)
            };
            // Targets DispatchOrderer rather than DispatchWeb, uses the PUT verb, and expects
            // OrderingPartyV1Dto back; the response is returned without being inspected here.
            return DispatchApiRoutes.Send<OrderingPartyV1Dto>(RequestApiDestinationEnum.DispatchOrderer, profile, typeof(OrderingPartyV1Dto), this.EcranAttente, context, HttpRequestParameter.PutHttpVerb);
        }
    }
}
