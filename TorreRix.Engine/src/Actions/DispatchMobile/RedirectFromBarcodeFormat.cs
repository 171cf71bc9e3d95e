/*
 * Decodes a scanned barcode and hands control to one configured workflow chosen from what the
 * decoded barcode's configuration reports. RunCore decodes through BarcodeToEntities, then asks
 * TryExecuteAtomicActionOnDispatchMobileBarcode, then TryExecuteAtomicActionOnKnownReference, and
 * finally OnRedirectFailedLogic. Each routing step returns Data = true once it has run a handler,
 * or Succeeded = true with Data = false to let the next step try. Handler properties hold workflow
 * names that are run through WorkflowEngine.Exec with the same context and DataSource.
 */
using TorreRix.Engine.Core.Interfaces;

using System.Globalization;
using System.Xml.Serialization;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Interfaces.DispatchMobile;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.Actions.DispatchMobile {
    [XmlRoot("RedirectFromBarcodeFormat", Namespace = "", IsNullable = false)]
    public sealed class RedirectFromBarcodeFormat : ProcessAction, IFromBarcodeAction {
        /// <summary>
        /// Setting DecodeBarcodeUsingKnownFormats to true here matches its DefaultValue(true), so
        /// an XML definition that omits the attribute still decodes with known formats.
        /// </summary>
        public RedirectFromBarcodeFormat(){
            BarcodeEntityBusinessObject = ElementMetierEnum.NonDefini;
            DecodeBarcodeUsingKnownFormats = true;
        }

        /// <summary>
        /// Determines whether or not the barcode data shall have its white space automatically removed or not.
        /// </summary>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool RemoveWhiteSpaceInsideBarcode {
            get;
            set;
        }

        /// <summary>
        /// Determines whether or not the barcode data shall have its white spaces automatically trimmed.
        /// </summary>
        /// <value><c>true</c> if trim; otherwise, <c>false</c>.</value>
        [XmlAttribute]
        [System.ComponentModel.DefaultValue(false)]
        public bool TrimValuesInsideBarcode {
            get;
            set;
        }

        /// <summary>
        /// Specific barcode patterns.
        /// </summary>
        /// <value>The specific barcode patterns.</value>
        [XmlAttribute]
        public string SpecificBarcodePatterns {
            get;
            set;
        }

        /// <summary>
        /// Each On…Barcode property names a workflow to execute; an empty or whitespace-only value
        /// counts as "no handler" and lets routing continue.
        /// </summary>
        [XmlAttribute]
        public string OnTransportBarcode {
            get;
            set;
        }

        [XmlAttribute]
        public string OnPackageBarcode {
            get;
            set;
        }

        [XmlAttribute]
        public string OnAddressBarcode {
            get;
            set;
        }

        [XmlAttribute]
        public string OnDispatchScanBarcode {
            get;
            set;
        }

        [XmlAttribute]
        public string OnDispatchTrackingBarcode {
            get;
            set;
        }

        [XmlAttribute]
        public string OnDispatchMobileBarcode {
            get;
            set;
        }

        /// <summary>
        /// Runs only after both routing steps have found no handler.
        /// </summary>
        [XmlAttribute]
        public string OnRedirectFailed {
            get;
            set;
        }

        [XmlAttribute]
        public string OnBarcodeDecodingFailed {
            get;
            set;
        }

        [XmlAttribute]
        public ElementMetierEnum BarcodeEntityBusinessObject {
            get;
            set;
        }
        
        [XmlAttribute]
        public string SpecificBarcodeConfigurationName {
            get;
            set;
        }

        [XmlAttribute]
        [System.ComponentModel.DefaultValue(true)]
        public bool DecodeBarcodeUsingKnownFormats {
            get;
            set;
        }
        
        /// <summary>
        /// Final fallback. Without an OnRedirectFailed workflow, an error dialog names the
        /// barcode's screen type, reference type and raw barcode.
        /// </summary>
        private IWorkflowResponse OnRedirectFailedLogic(IDispatchMobileEntities dispatchMobileEntities, WorkflowContext context) {
            if (!OnRedirectFailed.IsNullOrWhiteSpace()) {
                var wfr = WorkflowEngine.Exec(OnRedirectFailed, context, DataSource);
                // Any result other than FlowBoolean.False, including success, is turned into a
                // failed user error so no further actions run after this redirect; an explicit
                // False result is returned unchanged.
                return wfr.Succeeded != Core.FlowBoolean.False ? new WorkflowResponse {
                    Succeeded = false,
                    IsUserError = true,
                    UserFriendlyErrorMessage = Resources.Actions.RedirectFromBarcodeFormat.CannotApplyFurtherProcessActionsFromBarcodeDecoding
                } : wfr;
            }

            var msg = string.Format(CultureInfo.InvariantCulture, Resources.Actions.RedirectFromBarcodeFormat.Barcode_Type_0_Found_But_No_On_Decoding_Failed_Process_Actions_Exist_To_Handle_1_2, dispatchMobileEntities.DecodedBarcode.Configuration.GUI, dispatchMobileEntities.DecodedBarcode.Configuration.Reference, dispatchMobileEntities.DecodedBarcode.Barcode);
            return ShowDialog.ShowErrorDialog(context, msg);
        }
        
        /// <summary>
        /// Routes by the decoded configuration's GUI value. DispatchMobile, DispatchScan and
        /// DispatchTracking each map to exactly one handler property.
        /// </summary>
        private IWorkflowResponse<bool> TryExecuteAtomicActionOnDispatchMobileBarcode(IDispatchMobileEntities entities, WorkflowContext context) {
            switch (entities.DecodedBarcode.Configuration.GUI) {
                case DispatchMobileGUIEnum.DispatchMobile:
                    if (!OnDispatchMobileBarcode.IsNullOrWhiteSpace()) {
                        // Data = true marks the barcode as handled, so RunCore returns this
                        // wrapped workflow result instead of trying reference routing.
                        return new WorkflowResponse<bool>(WorkflowEngine.Exec(OnDispatchMobileBarcode, context, DataSource)) { Data = true };
                    }
                    break;
                case DispatchMobileGUIEnum.DispatchScan:
                    if (!OnDispatchScanBarcode.IsNullOrWhiteSpace()) {
                        return new WorkflowResponse<bool>(WorkflowEngine.Exec(OnDispatchScanBarcode, context, DataSource)) { Data = true };
                    }
                    break;
                case DispatchMobileGUIEnum.DispatchTracking:
                    if (!OnDispatchTrackingBarcode.IsNullOrWhiteSpace()) {
                        return new WorkflowResponse<bool>(WorkflowEngine.Exec(OnDispatchTrackingBarcode, context, DataSource)) { Data = true };
                    }
                    break;
                // An unrecognised GUI value shows an error dialog; Data stays false, so RunCore
                // stops here only if the dialog response reports failure.
                default:
                    return new WorkflowResponse<bool>(ShowDialog.ShowErrorDialog(context, string.Format(CultureInfo.InvariantCulture, Resources.Actions.RedirectFromBarcodeFormat.Unknown_Dispatch_Target_Requirement_Type_0, entities.DecodedBarcode.Configuration.GUI)));
            } 
            
            // Data keeps its default of false, which tells RunCore to fall through to reference
            // routing.
            return new WorkflowResponse<bool> {
                Succeeded = true // Continue alternative process.
            };
        }

        /// <summary>
        /// Second routing stage, keyed on the reference type the barcode carries.
        /// </summary>
        private IWorkflowResponse<bool> TryExecuteAtomicActionOnKnownReference(IDispatchMobileEntities entities, WorkflowContext context) {
            switch (entities.DecodedBarcode.Configuration.Reference) {
                case BarcodeRefEnum.AdressId:
                    if (!OnAddressBarcode.IsNullOrWhiteSpace()) {
                        return new WorkflowResponse<bool>(WorkflowEngine.Exec(OnAddressBarcode, context, DataSource)) { Data = true };
                    }
                    break;

                case BarcodeRefEnum.PackageBarcode:
                    if (!OnPackageBarcode.IsNullOrWhiteSpace()) {
                        return new WorkflowResponse<bool>(WorkflowEngine.Exec(OnPackageBarcode, context, DataSource)) { Data = true };
                    }
                    break;
                
                // All four transport-style references share OnTransportBarcode, so a Ref2 barcode
                // runs the same workflow as a MissionId barcode.
                case BarcodeRefEnum.MissionId:
                case BarcodeRefEnum.Ref1:
                case BarcodeRefEnum.Ref2:
                case BarcodeRefEnum.Ref3:
                    if (!OnTransportBarcode.IsNullOrWhiteSpace()) {
                        return new WorkflowResponse<bool>(WorkflowEngine.Exec(OnTransportBarcode, context, DataSource)) { Data = true };
                    }
                    break;

                default:
                    return new WorkflowResponse<bool>(ShowDialog.ShowErrorDialog(context,  string.Format(CultureInfo.InvariantCulture, Resources.Actions.RedirectFromBarcodeFormat.Unknown_Dispatch_Target_Requirement_Type_0, entities.DecodedBarcode.Configuration.Reference)));
            }
                        
            return new WorkflowResponse<bool> {
                Succeeded = true // Continue alternative process.
            };
        }

        /// <summary>
        /// Rejects execution as a background job before any base validation runs.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context) {
            if (BackgroundJob) {
                return new WorkflowResponse {
                    Succeeded = false,
                    UserFriendlyErrorMessage = Resources.Actions.RedirectFromBarcodeFormat.Cannot_Execute_From_Background_Job   
                }; 
            }

            return base.Validate(context);
        }

        internal override IWorkflowResponse RunCore(WorkflowContext context) {
            // The scanned barcode is decoded with the known formats, then routed first by the screen its
            // format belongs to, then by the kind of reference it carries; with no handler for either,
            // OnRedirectFailed decides.
            WorkflowResponse<IDispatchMobileEntities> decoded = BarcodeToEntities.DecodeBarcode(context, this, DataSource);
            // A successful decode that produced no configuration is returned as is, so nothing is
            // routed and the step still reports success.
            if (!decoded.Succeeded || decoded.Data?.DecodedBarcode?.Configuration == null) {
                return decoded;
            }

            IWorkflowResponse<bool> routed = TryExecuteAtomicActionOnDispatchMobileBarcode(decoded.Data, context);
            // Screen routing takes precedence: a DispatchScan package barcode with
            // OnDispatchScanBarcode set never reaches OnPackageBarcode.
            if (!routed.Succeeded || routed.Data) {
                return routed;
            }

            routed = TryExecuteAtomicActionOnKnownReference(decoded.Data, context);
            if (!routed.Succeeded || routed.Data) {
                return routed;
            }

            // Reached only when both stages succeeded with Data = false.
            return OnRedirectFailedLogic(decoded.Data, context);
        }
    }
}
