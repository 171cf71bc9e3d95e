/*
 * Runs one device or system function, chosen by Function, through WorkflowEngine.PlatformSpecific
 * as a step of a workflow, with its settings read from XML attributes. RunCore dispatches on
 * Function. Where a branch takes a configured string (Filename, Link, Email, PhoneNumber), it can
 * first expand tags in it against DataSource. Validate rejects incomplete settings before the
 * action runs. The remote-scan and image-to-PDF branches wrap the platform result in a
 * SimpleValueViewModel and execute the follow-up action named by OnDocumentScanned or
 * OnDocumentConverted, so their output flows into the next workflow step.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Globalization;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Actions
{
    [XmlInclude(typeof(SystemFunctionEnum))]
    [XmlRoot("Syscall", Namespace = "", IsNullable = false)]
    public sealed class Syscall : ProcessAction, ISyscallSettings, ITagReplaceable
    {

        /// <summary>
        /// XmlSerializer neither writes nor assigns an attribute whose value equals its
        /// DefaultValue. The constructor must therefore set ReplaceTags to true itself; otherwise a
        /// missing attribute would deserialize as false.
        /// </summary>
        public Syscall()
        {
            ReplaceTags = true;

        }

        [XmlAttribute]
        public SystemFunctionEnum Function { get; set; }


        /// <summary>
        /// Used only by the ReadBarcode branch, passed through to the platform scanner.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool ContinuousScan { get; set; }


        /// <summary>
        /// Read only by the FlashLight branch, where true turns the light on.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool TurnOnFlashLight { get; set; }


        [XmlAttribute]
        public string ScanLabel { get; set; }


        [XmlAttribute]
        public string Email { get; set; }

        [XmlAttribute]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Keep this default in step with the constructor assignment, or round-tripping through XML
        /// changes the value.
        /// </summary>
        [XmlAttribute, DefaultValue(true)]
        public bool ReplaceTags { get; set; }

        [XmlAttribute]
        public string Filename { get; set; }

        [XmlAttribute]
        public string Link { get; set; }

        /// <summary>
        /// Name of the workflow action executed with the scanned result; Validate requires it for
        /// RemoteScanDocument.
        /// </summary>
        [XmlAttribute]
        public string OnDocumentScanned { get; set; }

        /// <summary>
        /// Name of the action executed with the converted file's value; Validate requires it,
        /// together with Filename, for ConvertImageToPdf.
        /// </summary>
        [XmlAttribute]
        public string OnDocumentConverted { get; set; }


        /// <summary>
        /// Each branch returns the platform response unchanged, except the scan and conversion
        /// branches, which continue into a follow-up action. A Function value with no case,
        /// including Unknown, yields a NotSupportedException response carrying the enum name
        /// instead of throwing.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            switch (Function)
            {
                case SystemFunctionEnum.OpenFileWithDefaultApp:
                    return OpenFileWithDefaultApp(context);
                case SystemFunctionEnum.FlashLight:
                    return WorkflowEngine.PlatformSpecific.SetFlashLight(this.TurnOnFlashLight, context);
                case SystemFunctionEnum.VocalSynthesis:
                    // The recognizer language comes from the current localization of the context,
                    // not from a setting on this action.
                    return WorkflowEngine.PlatformSpecific.LaunchSpeechRecognizer(EmbeddedLocalization.GetCurrentLanguage(context), context);

                case SystemFunctionEnum.ReadBarcode:
                    {
                        // Whether scanning goes via photo comes from the engine-wide barcode
                        // options; ContinuousScan and ScanLabel come from this action.
                        return WorkflowEngine.PlatformSpecific.LaunchBarcodeScanning(context.Engine.Options.BarcodeReader.ForcerFlashSiScanViaPhoto, this.ContinuousScan, this.ScanLabel, context);
                    }
                case SystemFunctionEnum.PhoneCall:
                    return CallPhoneNumber(context);

                case SystemFunctionEnum.SendEmail:
                    return SendEmail(context);

                case SystemFunctionEnum.EnableGpsDevice:
                    return WorkflowEngine.PlatformSpecific.EnableGps(context);

                case SystemFunctionEnum.InstallApp:
                    return InstalleApp(context);

                case SystemFunctionEnum.ToggleMenu:
                    return WorkflowEngine.PlatformSpecific.ToggleBurgerMenu(context);

                case SystemFunctionEnum.OpenLinkWithDefaultApp:
                    return OpenLinkWithDefaultApp(context);

                case SystemFunctionEnum.RemoteScanDocument:
                    return RemoteScanDocument(context);

                case SystemFunctionEnum.ConvertImageToPdf:
                    return ConvertImageToPdf(context);
            }

            return new WorkflowResponse(new NotSupportedException(this.Function.ToString()));


        }

        /// <summary>
        /// Checks run in order and the first failure is returned. For example, a ConvertImageToPdf
        /// action missing both OnDocumentConverted and Filename reports only OnDocumentConverted.
        /// Only when every check passes does the base validation run.
        /// </summary>
        internal override IWorkflowResponse Validate(WorkflowContext context)
        {
            if (this.Function == SystemFunctionEnum.RemoteScanDocument)
	            {
                if (OnDocumentScanned.IsNullOrWhiteSpace())
		            {
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "SyscallAction : ReturnTagName attribute should be set." } ;
		            }
	            }


            if (this.Function == SystemFunctionEnum.ConvertImageToPdf)
            {
                if (OnDocumentConverted.IsNullOrWhiteSpace())
                {
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "SyscallAction : OnDocumentConverted attribute should be set." };
                }
                if (Filename.IsNullOrWhiteSpace())
                {
                    return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "SyscallAction : Filename attribute should be set." };
                }
            }



            if (this.Function == SystemFunctionEnum.Unknown)
            {
                return new WorkflowResponse { Succeeded = false, UserFriendlyErrorMessage = "SyscallAction : Invalid function." };
            }
            return base.Validate(context);
        }

        /// <summary>
        /// Filename is always tag-expanded here, whatever ReplaceTags says. The stopwatch exists
        /// only when the HardcoreSlowdownFinder diagnostic is on.
        /// </summary>
        IWorkflowResponse ConvertImageToPdf(WorkflowContext context)
        {
            IWorkflowResponse<string> bitmapStreamResp = null;
            System.Diagnostics.Stopwatch sw = null;
            if (context.Engine.Options.Diagnostic.HardcoreSlowdownFinder)
            {
                sw = new System.Diagnostics.Stopwatch();
                sw.Start();

            }
            try
            {

                bitmapStreamResp = WorkflowEngine.PlatformSpecific.ImageToPdf(WorkflowEngine.ReplaceTagsInternal(context, this.Filename, this.DataSource), context);
                // A failed conversion is returned as is, so nothing is registered as temporary and
                // no follow-up runs.
                if (bitmapStreamResp.Succeeded == false)
                {
                    return bitmapStreamResp;
                }

                // Registers the returned path with the screen as a temporary file before it is
                // handed to the follow-up action.
                context.Screen.AddTemporaryFile(bitmapStreamResp.Data);



                var nextVM = new SimpleValueViewModel(bitmapStreamResp.Data, context);
                ViewModelBase.SetViewModelFlags(context, nextVM, DataSource);

                return WorkflowEngine.Exec(this.OnDocumentConverted, context, nextVM);
            }
            finally
            {
                if (sw != null)
                {
                    sw.Stop();
                    // Only conversions taking more than 2000 ms are logged; for example, 2500 ms
                    // produces a debug entry and 1500 ms produces none.
                    if (sw.ElapsedMilliseconds > 2000)
                    {
                        var stackFrame = System.Diagnostics.Debugger.IsAttached ? "DEBUG" : "RELEASE";
                        LoggingTools.LogDebug(String.Format(CultureInfo.InvariantCulture, "HARDCORE LAGGY SLOTDOWN ({0}) : ConvertImageToPdf, {1} ms", stackFrame, sw.ElapsedMilliseconds), context);
                    }
                }
            }
        }


        IWorkflowResponse RemoteScanDocument(WorkflowContext context)
        {

            var ocrResp = WorkflowEngine.PlatformSpecific.RemoteScanDocument(context);
            // The scan response is returned directly on failure, and also when no follow-up is
            // named, so this method can be called even where Validate was skipped.
            if (ocrResp.Succeeded == false || OnDocumentScanned.IsNullOrWhiteSpace())
            {
                return ocrResp;
            }


            var nextVM = new SimpleValueViewModel(ocrResp.Data, context);
            ViewModelBase.SetViewModelFlags(context, nextVM, DataSource);

            return WorkflowEngine.Exec(this.OnDocumentScanned, context, nextVM);
        }


        IWorkflowResponse OpenLinkWithDefaultApp(WorkflowContext context)
        {
            // With ReplaceTags false the Link string is passed on exactly as stored.
            return WorkflowEngine.PlatformSpecific.OpenLink(ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(context, Link, this.DataSource) : Link, context);
        }

        IWorkflowResponse OpenFileWithDefaultApp(WorkflowContext context)
        {
            var filename = ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(context, Filename, this.DataSource) : Filename;
            return WorkflowEngine.PlatformSpecific.OpenFileUsingThirdPartyApplication(filename, context);
        }

        /// <summary>
        /// Same expansion rule as OpenFileWithDefaultApp; the resolved Filename is handed to the
        /// platform installer.
        /// </summary>
        IWorkflowResponse InstalleApp(WorkflowContext context)
        {
            var filename = ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(context, Filename, this.DataSource) : Filename;
            return WorkflowEngine.PlatformSpecific.Install(filename, context);

        }

        IWorkflowResponse SendEmail(WorkflowContext context)
        {
            // Tags let the address come from workflow data. With ReplaceTags false, Email is used
            // literally.
            var email = ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(context, Email, this.DataSource) : Email;

            return WorkflowEngine.PlatformSpecific.SendEmailTo(email, context);
        }

        IWorkflowResponse CallPhoneNumber(WorkflowContext context)
        {
            // The number may be built from tags before dialing; the platform receives the final
            // string.
            var fullnumber = ReplaceTags ? WorkflowEngine.ReplaceTagsInternal(context, PhoneNumber, this.DataSource) : PhoneNumber;

            return WorkflowEngine.PlatformSpecific.CallPhoneNumber(fullnumber, context);


        }
    }
}
