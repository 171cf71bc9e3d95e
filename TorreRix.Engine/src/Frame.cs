using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.RequestAndOperation;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using System.Xml.Serialization;

namespace TorreRix.Engine
{
    /// <summary>
    /// Représente un enregistrement lors de l'enregistrement du lecteur
    /// </summary>
    public sealed partial class Frame : CloneableFrame
    {

        /// <summary>
        /// Backing store for ResultObject; serialized only through BarcodeResultWrapper, never
        /// directly.
        /// </summary>
        private object _barcodeResultWrapper;

        #region BarcodeResultWrapper (xml: BarcodeResultWrapper)
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SerializationWrapper BarcodeResultWrapper
        {
            // The getter builds a fresh wrapper on every read, so changes made to the returned
            // wrapper do not reach ResultObject; assign the property again instead.
            get { return SerializationWrapper.Create(ResultObject, false); }
            // A null wrapper is ignored rather than clearing the result, so deserializing a
            // missing element keeps the value already held.
            set { if (value != null) { ResultObject = value.GetObject(); } }
        }
        #endregion

        #region ResultObject

        /// <summary>
        /// Hidden from both serializers because the wrapper property above already carries this
        /// value; serializing both would write it twice.
        /// </summary>
        [XmlIgnore]
        [JsonIgnore]
        internal object ResultObject
        {
            get
            {
                return _barcodeResultWrapper;
            }
            set
            {
                _barcodeResultWrapper = value;
            }
        }

        #endregion

        /// <summary>
        /// Excluded from serialization so that only NbScan is written; the field is internal so
        /// that Interlocked can take it by reference.
        /// </summary>
        [JsonIgnore]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlIgnore]
        internal int nbScan;

        #region NbScan (xml: NbScan)
        /// <summary>
        /// Nombre de captures
        /// </summary>
        public int NbScan
        {
            get { return nbScan; }
            // The write is atomic through Interlocked.Exchange, but the getter is a plain read, so
            // a read-increment-write done through this property can still lose updates.
            set { System.Threading.Interlocked.Exchange(ref nbScan, value); }
        }
        #endregion

        private ActionARealiserEnum _actionARealiser;

        #region ActionARealiser (xml: ActionARealiser)
        /// <summary>
        /// Le type de l'action a réaliser
        /// </summary>
        public ActionARealiserEnum ActionARealiser
        {
            get { return _actionARealiser; }
            set { _actionARealiser = value; }
        }
        #endregion

        private SensActionARealiserEnum _sensAction;

        #region SensAction (xml: SensAction)
        /// <summary>
        /// Le sens de l'action a réaliser
        /// </summary>
        public SensActionARealiserEnum SensAction
        {
            get { return _sensAction; }
            set { _sensAction = value; }
        }
        #endregion

        private DateTime _insertionDate;

        #region InsertionDate (xml: InsertionDate)
        /// <summary>
        /// Date d'insertion
        /// </summary>
        public DateTime InsertionDateUtc
        {
            get { return _insertionDate; }
            set { _insertionDate = value; }
        }
        #endregion

        /// <summary>
        /// Readers for business values held outside the frame. A tag missing here falls through to
        /// GetForTagEngine in GetValue. The three user options dereference DispatchUser without a
        /// null check, so they throw when no user is set; GetValue turns that into a failed
        /// response.
        /// </summary>
        private static readonly Dictionary<ElementMetierEnum, ValueGetter> getActions = new Dictionary<ElementMetierEnum, ValueGetter>
            {
                {ElementMetierEnum.VariableGlobaleUtilisateur1, context => Session(context, RequestApiDestinationEnum.DispatchUser).GlobalVar1},
                {ElementMetierEnum.VariableGlobaleUtilisateur2, context => Session(context, RequestApiDestinationEnum.DispatchUser).GlobalVar2},
                {ElementMetierEnum.VariableGlobaleUtilisateur3, context => Session(context, RequestApiDestinationEnum.DispatchUser).GlobalVar3},
                {ElementMetierEnum.VariableSysteme1, context => WorkflowEngine.CurrentDeviceContext.SystemVar1},
                {ElementMetierEnum.VariableSysteme2, context => WorkflowEngine.CurrentDeviceContext.SystemVar2},
                {ElementMetierEnum.VariableSysteme3, context => WorkflowEngine.CurrentDeviceContext.SystemVar3},
                {ElementMetierEnum.VariableGlobale1, context => context.Engine.ScreenController.DefaultScreen.WorkflowContexts.GlobalVar1},
                {ElementMetierEnum.VariableGlobale2, context => context.Engine.ScreenController.DefaultScreen.WorkflowContexts.GlobalVar2},
                {ElementMetierEnum.VariableGlobale3, context => context.Engine.ScreenController.DefaultScreen.WorkflowContexts.GlobalVar3},
                {ElementMetierEnum.AttributCodeLicence, InitializeCodeLicenseMetadata },
                {ElementMetierEnum.AttributIdentifiantConnexion, context => Session(context, RequestApiDestinationEnum.DispatchMobile).Login},
                {ElementMetierEnum.AttributMotDePasseConnexion, context => Session(context, RequestApiDestinationEnum.DispatchMobile).Password},
                {ElementMetierEnum.DispatchMobilePassword, context => Session(context, RequestApiDestinationEnum.DispatchMobile).Password},
                {ElementMetierEnum.DispatchMobileLogin, context => Session(context, RequestApiDestinationEnum.DispatchMobile).Login},
                {ElementMetierEnum.AttributMotDePasseDonneurOrdre, context => Session(context, RequestApiDestinationEnum.DispatchOrderer).Password},
                {ElementMetierEnum.AttributIdentifiantDonneurOrdre, context => Session(context, RequestApiDestinationEnum.DispatchOrderer).Login},
                {ElementMetierEnum.IdIndividu, context => Session(context, RequestApiDestinationEnum.DispatchUser).Login},
            };

        /// <summary>
        /// Tags that SetValue answers by returning the current system option instead of writing it.
        /// The incoming value is ignored, so these three system options are read-only through
        /// SetValue.
        /// </summary>
        private static readonly Dictionary<ElementMetierEnum, ResponseHandler> getScanActions = new Dictionary<ElementMetierEnum, ResponseHandler>
        {
            {ElementMetierEnum.VariableSysteme1, (context, value) => new WorkflowResponse<object> { Data = WorkflowEngine.CurrentDeviceContext.SystemVar1, Succeeded = true }},
            {ElementMetierEnum.VariableSysteme2, (context, value) => new WorkflowResponse<object> { Data = WorkflowEngine.CurrentDeviceContext.SystemVar2, Succeeded = true }},
            {ElementMetierEnum.VariableSysteme3, (context, value) => new WorkflowResponse<object> { Data = WorkflowEngine.CurrentDeviceContext.SystemVar3, Succeeded = true }},
        };

        /// <summary>
        /// Writers matching getActions. The lookup order in SetValue checks this table first, so a
        /// tag present here and in getScanActions is written, not answered. DispatchScan and
        /// DispatchUser credentials are write-only here, since getActions has no entry for them.
        /// </summary>
        private static readonly Dictionary<ElementMetierEnum, ValueSetter> setActions = new Dictionary<ElementMetierEnum, ValueSetter>
            {
                {ElementMetierEnum.VariableGlobaleUtilisateur1, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchUser).GlobalVar1 = value},
                {ElementMetierEnum.VariableGlobaleUtilisateur2, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchUser).GlobalVar2 = value},
                {ElementMetierEnum.VariableGlobaleUtilisateur3, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchUser).GlobalVar3 = value},
                {ElementMetierEnum.VariableGlobale1, (context, value) =>context.Engine.ScreenController.DefaultScreen.WorkflowContexts.GlobalVar1 = value},
                {ElementMetierEnum.VariableGlobale2, (context, value) =>context.Engine.ScreenController.DefaultScreen.WorkflowContexts.GlobalVar2 = value},
                {ElementMetierEnum.VariableGlobale3, (context, value) =>context.Engine.ScreenController.DefaultScreen.WorkflowContexts.GlobalVar3 = value},
                {ElementMetierEnum.AttributCodeLicence, SetCodeLicensesMetadata },
                {ElementMetierEnum.DispatchMobilePassword, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchMobile).Password = value},
                {ElementMetierEnum.DispatchMobileLogin, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchMobile).Login= value},
                {ElementMetierEnum.AttributMotDePasseDonneurOrdre, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchOrderer).Password = value},
                {ElementMetierEnum.AttributIdentifiantDonneurOrdre, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchOrderer).Login= value},
                {ElementMetierEnum.DispatchScanLogin, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchQuai).Login= value},
                {ElementMetierEnum.DispatchScanPassword, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchQuai).Password = value},
                {ElementMetierEnum.DispatchUserLogin, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchUser).Login= value},
                {ElementMetierEnum.DispatchUserPassword, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchUser).Password = value},
                {ElementMetierEnum.AttributIdentifiantConnexion, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchMobile).Login= value},
                {ElementMetierEnum.AttributMotDePasseConnexion, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchMobile).Password = value},
                {ElementMetierEnum.IdIndividu, (context, value) =>Session(context, RequestApiDestinationEnum.DispatchUser).Login = value},
            };

        private IEntities _lastAcquiredEntity;

        #region LastEntityWrapper (xml: LastEntityWrapper)
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SerializationWrapper LastEntityWrapper
        {
            // Like BarcodeResultWrapper, each read builds a new wrapper around the last entity.
            get { return SerializationWrapper.Create(GetEntities(), false); }
            // The wrapped object must be an IEntities; a null wrapper leaves the current entity
            // unchanged.
            set { if (value != null) { SetEntities(value.GetObject<IEntities>()); } }
        }
        #endregion

        internal IEntities GetEntities()
        {
            return _lastAcquiredEntity;
        }
        internal void SetEntities(IEntities value)
        {
            _lastAcquiredEntity = value;
        }

        private FlowBoolean _createEntityInDispatchIfNotFound;

        #region CreateEntityInDispatchIfNotFound (xml: CreateEntityInDispatchIfNotFound)
        /// <summary>
        /// Créer l'entité dans le dispatch si la requête ne retourne aucun résultat
        /// </summary>
        public FlowBoolean CreateEntityInDispatchIfNotFound
        {
            get { return _createEntityInDispatchIfNotFound; }
            set { _createEntityInDispatchIfNotFound = value; }
        }
        #endregion

        private FlowBoolean _delegateActionToAssignedPerson;

        #region DelegateActionToAssignedPerson (xml: DelegateActionToAssignedPerson)
        public FlowBoolean DelegateActionToAssignedPerson
        {
            get { return _delegateActionToAssignedPerson; }
            set { _delegateActionToAssignedPerson = value; }
        }
        #endregion

        private FlowBoolean _useActionClosingDate;

        #region UseActionClosingDate (xml: UseActionClosingDate)
        public FlowBoolean UseActionClosingDate
        {
            get { return _useActionClosingDate; }
            set { _useActionClosingDate = value; }
        }
        #endregion

        private FlowBoolean _useLocalCredentials;

        #region UseLocalCredentials (xml: UseLocalCredentials)
        public FlowBoolean UseLocalCredentials
        {
            get { return _useLocalCredentials; }
            set { _useLocalCredentials = value; }
        }
        #endregion

        private FlowBoolean _sendTransactionImmediately;

        #region SendTransactionImmediately (xml: SendTransactionImmediately)
        /// <summary>
        /// Indique si la transaction doit être envoyée immédiatement au serveur
        /// </summary>
        public FlowBoolean SendTransactionImmediately
        {
            get { return _sendTransactionImmediately; }
            set { _sendTransactionImmediately = value; }
        }
        #endregion

        private DriverContextRestorePoint _restorePoint;

        #region RestorePoint (xml: RestorePoint)
        public DriverContextRestorePoint RestorePoint
        {
            get { return _restorePoint; }
            set { _restorePoint = value; }
        }
        #endregion

        private string _actionBeforeSendingRequest;

        #region ActionBeforeSendingRequest (xml: ActionBeforeSendingRequest)
        public string ActionBeforeSendingRequest
        {
            get { return _actionBeforeSendingRequest; }
            set { _actionBeforeSendingRequest = value; }
        }
        #endregion

        private string _actionAfterSendingRequest;

        #region ActionAfterSendingRequest (xml: ActionAfterSendingRequest)
        public string ActionAfterSendingRequest
        {
            get { return _actionAfterSendingRequest; }
            set { _actionAfterSendingRequest = value; }
        }
        #endregion

        private int _sortOrder;

        #region SortOrder (xml: SortOrder)
        public int SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; }
        }
        #endregion

        private int _index;

        #region Index (xml: Index)
        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        #endregion

        /// <summary>
        /// Resolution order is NombreDeScan first, then getActions, then the engine tag store. Any
        /// exception becomes a failed response with a readable message naming the tag, so callers
        /// must check Succeeded rather than catch.
        /// </summary>
        internal WorkflowResponse<object> GetValue(WorkflowContext context, ElementMetierEnum tag)
        {
            try
            {
                if (tag == ElementMetierEnum.NombreDeScan)
                {
                    return new WorkflowResponse<object>
                    {
                        Data = NbScan,
                        Succeeded = true
                    };
                }
                else if (getActions.ContainsKey(tag))
                {
                    return new WorkflowResponse<object>
                    {
                        Data = getActions[tag](context),
                        Succeeded = true
                    };
                }
                else
                {
                    return new WorkflowResponse<object>
                    {
                        Data = GetForTagEngine(tag),
                        Succeeded = true
                    };
                }
            }
            catch (Exception e)
            {
                return new WorkflowResponse<object>
                {
                    Succeeded = false,
                    Error = e,
                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037982586), tag)
                };
            }
        }
        /// <summary>
        /// A license code chosen by the license object takes priority; the configured CodeLicence
        /// is used only when that returns null.
        /// </summary>
        private static object InitializeCodeLicenseMetadata(WorkflowContext context)
        {
            return context.Engine.GetWorkflowLicense().GetLicenseCodeToUse() ?? context.Engine.Options.CodeLicence;
        }

        /// <summary>
        /// A null code is stored as an empty string in both places, so the temporary license and
        /// the options never disagree about null versus empty.
        /// </summary>
        private static void SetCodeLicensesMetadata(WorkflowContext context, string licenseCode)
        {
            context.Engine.GetWorkflowLicense().SetTemporaryLicenseCode(licenseCode ?? string.Empty);

            context.Engine.Options.CodeLicence = licenseCode ?? string.Empty;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal IWorkflowResponse SetValue(WorkflowContext context, ElementMetierEnum tag, string value, bool isTemporary)
        {
            try
            {
                if (tag == ElementMetierEnum.NombreDeScan)
                {
                    // NbScan is parsed from text; a parse failure throws and ends in the failed
                    // response below, leaving the count unchanged.
                    NbScan = ParsingTools.ParseInt32(value, true, context);
                    return new WorkflowResponse
                    {
                        Succeeded = true,
                    };
                }
                else if (setActions.ContainsKey(tag))
                {
                    setActions[tag](context, value);
                    return new WorkflowResponse
                    {
                        Succeeded = true,
                    };
                }
                else if (getScanActions.ContainsKey(tag))
                {
                    // The handler's own response is returned as is, so it may carry data even
                    // though nothing was written.
                    return getScanActions[tag](context, value);
                }


                // Tags with no dedicated setter end up in the frame's own property store.
                WriteProperty(tag, value, isTemporary, context);

                return new WorkflowResponse
                {
                    Succeeded = true,
                };
            }
            catch (Exception e)
            {
                // The message names both the tag and the rejected value.
                return new WorkflowResponse<object>
                {
                    Succeeded = false,
                    Error = e,

                    UserFriendlyErrorMessage = string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037982556), tag, value)
                };
            }
        }

        /// <summary>
        /// Sends a copy of the pending operations, then clears the list. If Send throws, the list
        /// is not cleared and the same operations stay pending.
        /// </summary>
        internal void FlushOperations(WorkflowContext context)
        {
            if (Operations.IsCollectionNullOrEmpty())
            {
                return;
            }

            ShipmentHandlerRegistry.Send(context, new List<Operation>(Operations));
            Operations.Clear();
        }

        /// <summary>
        /// Returns a new list; the frame's own operations are not changed. An empty result means no
        /// operation covers the action.
        /// </summary>
        internal List<Operation> GetOperationsFor(ActionARealiserEnum action)
        {
            var result = new List<Operation>();
            foreach (Operation currentOperation in Operations)
            {
                if (!currentOperation.HasActionOfRealiser(action))
                {
                    continue;
                }

                result.Add(currentOperation);
            }

            return result;
        }

        /// <summary>
        /// Runs every entity action of every operation in order and stops at the first failure.
        /// Actions already executed are not rolled back.
        /// </summary>
        internal IWorkflowResponse ExecuteOperations()
        {
            foreach (Operation currentOperation in Operations)
            {
#if OTHER_VERSION // EntityActionExecutor exists nowhere, and nothing in this version adds to Operation.EntityActions: the loop never ran
                foreach (EntityAction entityAction in currentOperation.EntityActions)
                {
                    WorkflowResponse response = EntityActionExecutor.Execute(entityAction, this);
                    if (!response.Succeeded)
                    {
                        return response;
                    }
                }
#endif
            }

            return new WorkflowResponse
            {
                Succeeded = true,
            };
        }

        public List<Operation> Operations
        {
            get { return _operations; }
            set { _operations = value; }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal Frame ParentFrame
        {
            get { return parent; }
            set { parent = value; }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal string DisplayLabel
        {
            // Used for display only and never serialized.
            get
            {
                return string.Format(CultureInfo.InvariantCulture, StreamStateHolder.GetString(-2037982596), Index, ActionARealiser, SensAction);
            }
        }

        [JsonIgnore]
        [XmlIgnore]
        internal bool IsChained
        {
            // A frame counts as chained when it has a parent or any non-zero Index. A frame at
            // Index 0 with no parent is the head of its chain.
            get
            {
                if (ParentFrame != null)
                {
                    return true;
                }

                return Index > 0;
            }
        }

        private Frame parent;
        private List<Operation> _operations;

        internal Frame(ActionARealiserEnum actionARealiserEnum, SensActionARealiserEnum sensActionARealiserEnum
            , int index)
        {
            // SortOrder takes the constructor index, while Index keeps its default of 0 until it
            // is set separately.
            SortOrder = index;
            ActionARealiser = actionARealiserEnum;
            SensAction = sensActionARealiserEnum;
            InsertionDateUtc = DateTime.UtcNow;
            Operations = new List<Operation>();
            // Pickup and delivery actions set the direction option. For any other action an
            // existing option is reset to NonDefini, and no option is added when none is present.
            if (Extension.IsPickupAction(actionARealiserEnum))
            {
                SetDeliveryOption(ElementMetierEnum.EnlevementLivraison, EnlevementLivraisonEnum.Enlevement);
            }
            else if (Extension.IsDeliveryAction(actionARealiserEnum))
            {
                SetDeliveryOption(ElementMetierEnum.EnlevementLivraison, EnlevementLivraisonEnum.Livraison);
            }
            else if (values.ContainsKey(ElementMetierEnum.EnlevementLivraison))
            {
                SetDeliveryOption(ElementMetierEnum.EnlevementLivraison, EnlevementLivraisonEnum.NonDefini);
            }
        }

        private delegate object ValueGetter(WorkflowContext context);

        private delegate void ValueSetter(WorkflowContext context, string value);

        private delegate IWorkflowResponse ResponseHandler(WorkflowContext context, string value);
    }
}
