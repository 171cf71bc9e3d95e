/*
 * Holds the code and label of a scheduled transport, copied in by the internal constructor or by
 * ConvertToViewModel.
 */
namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    using API.DispatchMobile;
    using System;

    public sealed class ScheduledTransportViewModel : ViewModelBase, IViewModelConverter<ScheduledTransportViewModel>
    {
        public ScheduledTransportViewModel()
        {
        }

        internal ScheduledTransportViewModel(ScheduledTransport scheduledTransport)
        {
            if (scheduledTransport == null)
            {
                throw new ArgumentNullException(@"scheduledTransport");
            }
            this.Code = scheduledTransport.Code;
            this.Label = scheduledTransport.Label;
        }

        public ScheduledTransportViewModel ConvertToViewModel(object toConvert, WorkflowContext workflowContext)
        {
            // A null argument passes the cast and then hits the constructor's
            // ArgumentNullException; an object of any other type throws InvalidCastException
            // instead.
            return new ScheduledTransportViewModel((ScheduledTransport)toConvert);
        }

        public string Code { get; set; }

        public string Label { get; set; }
    }
}
