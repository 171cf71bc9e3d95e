using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.Core.Extensions;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.ExtensionMethods;
using TorreRix.Engine.Extensions;
using TorreRix.Engine.Interfaces.Actions;
using TorreRix.Engine.Tools;
using TorreRix.Engine.ViewModels.DispatchMobile;

using TorreRix.Engine.Core;

namespace TorreRix.Engine.Actions.DispatchMobile
{
    /// <summary>
    /// Download an array of past handled transports from the Fieldworker API.
    /// </summary>
    [XmlRoot("DownloadPastHandledTransports", Namespace = "", IsNullable = false)]
    public sealed class DownloadPastHandledTransports :
        ProcessAction,
        IDownloadDataAction
    {
        private string _fromLocal;

        /// <summary>
        /// Gets or sets the starting download date in the device local time.
        /// </summary>
        [XmlAttribute]
        public string FromLocal
        {
            get
            {
                string result;
                result = this._fromLocal;
                return result;
            }
            set
            {
                this._fromLocal = value;
            }
        }

        private string _toLocal;

        /// <summary>
        /// Gets or sets the ending download date in the device local time.
        /// </summary>
        [XmlAttribute]
        public string ToLocal
        {
            get
            {
                string result;
                result = this._toLocal;
                return result;
            }
            set
            {
                this._toLocal = value;
            }
        }

        private bool _appendResultsOnIterator;

        /// <summary>
        /// Gets or sets a flag to indicate if new downloaded data should be appended to the current iterator or replace it.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AppendResultsOnIterator
        {
            get
            {
                bool result;
                result = this._appendResultsOnIterator;
                return result;
            }
            set
            {
                this._appendResultsOnIterator = value;
            }
        }

        private string _onDownloadSucceeded;

        /// <summary>
        /// Gets or sets the action to move after a successful operation.
        /// </summary>
        [XmlAttribute]
        public string OnDownloadSucceeded
        {
            get
            {
                string result;
                result = this._onDownloadSucceeded;
                return result;
            }
            set
            {
                this._onDownloadSucceeded = value;
            }
        }

        private string _onNoResult;

        /// <summary>
        /// Gets or sets the action to move if there is no result at all.
        /// </summary>
        [XmlAttribute]
        public string OnNoResult
        {
            get
            {
                string result;
                result = this._onNoResult;
                return result;
            }
            set
            {
                this._onNoResult = value;
            }
        }

        private bool _autoWaitScreen;

        /// <summary>
        /// Gets or sets a flag to automatically manage the system busy screen
        /// during the download.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(false)]
        public bool AutoWaitScreen
        {
            get
            {
                bool result;
                result = this._autoWaitScreen;
                return result;
            }
            set
            {
                this._autoWaitScreen = value;
            }
        }

        /// <summary>
        /// Dates are given in device local time and converted to UTC before the request.
        /// </summary>
        internal override IWorkflowResponse RunCore(WorkflowContext context)
        {
            // Load the from and to dates
            DateTime? from = WorkflowEngine.ReplaceTagsInternal(context, this.FromLocal, this.DataSource).ToDateTime(context);
            if (!from.HasValue)
            {
                // With no usable start date, the range starts two days before today, e.g. today
                // the 10th gives the 8th.
                var today = DateTimeTools.GetToday(context);
                from = today.AddDays(-2.0d).ToUtcWithDaylightSavingTimeSupport(context);
            }
            else
            {
                // The start date is converted to UTC; the end date below gets the same
                // conversion.
                from = from.Value.ToUtcWithDaylightSavingTimeSupport(context);
            }
            // A missing or unparseable end date stays null and is sent that way as an open-ended
            // range.
            DateTime? to = WorkflowEngine.ReplaceTagsInternal(context, this.ToLocal, this.DataSource).ToDateTime(context);
            if (to.HasValue)
            {
                to = to.Value.ToUtcWithDaylightSavingTimeSupport(context);
            }

            // Request api data
            var downloadResponse = MobileDispatchHelpers.GetPastTransports(new MobileDispatchHelpers.NullableDateRange
            {
                AutoWaitScreen = this.AutoWaitScreen,
                FromLocal = from,
                ToLocal = to
            }, context);
            if (!downloadResponse.Succeeded)
            {
                // A failed download is returned unchanged, so missions are only processed on
                // success.
                return downloadResponse;
            }

            // Missions are processed before the view models are created, so the results reflect
            // that processing.
            DownloadTransports.ProcessMissions(downloadResponse.Data);

            // Load or append response
            return ViewModelFactories.OnDownloadSucceeded<Mission, OrderViewModel>(this, downloadResponse.Data, context);
        }
    }
}
