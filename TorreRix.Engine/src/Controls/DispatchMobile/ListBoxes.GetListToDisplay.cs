using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TorreRix.Engine.Core;
using TorreRix.Engine.Core.ExtensionMethods;
using TorreRix.Engine.ViewModels;

namespace TorreRix.Engine.Controls
{
    public abstract partial class BusinessListBoxAbstract
    {
        /// <summary>
        /// One line per code of the driver's reference list that passes Except / Only (codes
        /// separated by '¤', tags replaced), sorted by label; an optional list starts with the
        /// "none" line.
        /// </summary>
        protected IList<ListItemViewModel> GetCodeListToDisplay(IEnumerable<KeyValuePair<string, string>> codesAndLabels, WorkflowContext workflowContext)
        {
            List<string> except = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Except, this.DataSource).SplitStrings('¤', true, true);
            List<string> only = WorkflowEngine.ReplaceTagsInternal(workflowContext, this.Only, this.DataSource).SplitStrings('¤', true, true);

            var items = (codesAndLabels ?? Enumerable.Empty<KeyValuePair<string, string>>())
                .Where(item => item.Key != null && !except.Contains(item.Key) && (only.Count == 0 || only.Contains(item.Key)))
                .Select(item => new ListItemViewModel(item.Value, item.Key, workflowContext))
                .ToList();
            items.Sort((a, b) => string.Compare(a.DisplayName, b.DisplayName, StringComparison.Ordinal));
            if (!this.ComputedMandatory)
                items.Insert(0, new ListItemViewModel(EmbeddedLocalization.NoneChoice, null, workflowContext));

            ViewModelBase.SetViewModelsFlags(workflowContext, items, this.DataSource);
            this.ViewModels = items;
            return items;
        }
    }
}

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class AbsenceTypeListBoxAbstract
    {
        /// <summary>
        /// The absence reasons of the driver's reference lists.
        /// </summary>
        protected IList<ListItemViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            var reasons = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.AbsenceReasonList;
            return GetCodeListToDisplay(reasons?.Select(item => new KeyValuePair<string, string>(item.key, item.value)), workflowContext);
        }
    }

    public abstract partial class AnomalyListBoxAbstract
    {
        /// <summary>
        /// The anomalies of the driver's reference lists.
        /// </summary>
        protected IList<ListItemViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            var anomalies = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.AnomalyList;
            return GetCodeListToDisplay(anomalies?.Where(item => item != null).Select(item => new KeyValuePair<string, string>(item.Code, item.Label)), workflowContext);
        }
    }

    public abstract partial class DisputeListBoxAbstract
    {
        /// <summary>
        /// The disputes of the driver's reference lists.
        /// </summary>
        protected IList<ListItemViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            var disputes = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.DisputeList;
            return GetCodeListToDisplay(disputes?.Where(item => item != null).Select(item => new KeyValuePair<string, string>(item.Code, item.Label)), workflowContext);
        }
    }

    public abstract partial class InstantMessagingContactListBoxAbstract
    {
        /// <summary>
        /// One line per conversation of the driver: with users first, then with other drivers.
        /// </summary>
        protected IList<ViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            var cache = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache;
            var viewModels = new List<ViewModel>();
            if (cache != null)
            {
                AddConversations(cache.ChatWithUsers, true, viewModels, workflowContext);
                AddConversations(cache.ChatWithDrivers, false, viewModels, workflowContext);
            }

            ViewModelBase.SetViewModelsFlags(workflowContext, viewModels, DataSource);
            return viewModels;
        }

        private void AddConversations(FlowDictionary<int, ChatConversation> conversations, bool isUser, List<ViewModel> viewModels, WorkflowContext workflowContext)
        {
            if (conversations == null)
                return;

            foreach (int contactId in conversations.GetKeyList())
            {
                ChatConversation conversation = conversations.Get(contactId);
                if (conversation != null)
                    viewModels.Add(new ViewModel(this, conversation, contactId, isUser, workflowContext));
            }
        }
    }

    public abstract partial class InstantMessagingDialogsListBoxAbstract
    {
        /// <summary>
        /// The messages of the conversation chosen in the contact list (IdDestinataireChat, with
        /// a user unless ChatVersIndividu), oldest first.
        /// </summary>
        protected IList<ViewModel> GetListToDisplay(WorkflowContext workflowContext)
        {
            var viewModels = new List<ViewModel>();
            var frame = workflowContext.GetCurrentFrame();
            var cache = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache;
            var contact = frame?.GetValue(workflowContext, ElementMetierEnum.IdDestinataireChat);
            int contactId;
            if (cache != null && contact != null && contact.Succeeded && contact.Data != null
                && int.TryParse(Convert.ToString(contact.Data, CultureInfo.InvariantCulture), NumberStyles.Integer, CultureInfo.InvariantCulture, out contactId))
            {
                bool toIndividual = (bool)FlowBoolean.FromObject(frame.GetValue(workflowContext, ElementMetierEnum.ChatVersIndividu).Data);
                ChatConversation conversation = (toIndividual ? cache.ChatWithDrivers : cache.ChatWithUsers)?.Get(contactId);
                if (conversation != null && conversation.Messages != null)
                {
                    foreach (var message in conversation.Messages.Where(item => item != null).OrderBy(item => item.Date))
                        viewModels.Add(new ViewModel(this, message, workflowContext));
                }
            }

            ViewModelBase.SetViewModelsFlags(workflowContext, viewModels, DataSource);
            return viewModels;
        }
    }
}
