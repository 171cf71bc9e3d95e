using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Controls.DispatchMobile
{
    public abstract partial class CustomTransportParameterListBoxAbstract
    {
        public sealed partial class ViewModel
        {
            private void LoadCustomerParameters(List<string> toExclude, List<string> toInclude, WorkflowContext workflowContext)
            {
                LoadParameters(ReferenceMission.CustomerParameterConfigCode, ReferenceMission.CustomCustomerParameters, CustomerParams, toExclude, toInclude, workflowContext);
            }

            private void LoadServiceParameters(List<string> toExclude, List<string> toInclude, WorkflowContext workflowContext)
            {
                LoadParameters(ReferenceMission.ServiceParameterConfigCode, ReferenceMission.CustomServiceParameters, ServiceParams, toExclude, toInclude, workflowContext);
            }

            private void LoadSubcontractorParameters(List<string> toExclude, List<string> toInclude, WorkflowContext workflowContext)
            {
                LoadParameters(ReferenceMission.SubcontractorCodeConfigEdi, ReferenceMission.CustomSubcontractorParameters, SubcontractorParams, toExclude, toInclude, workflowContext);
            }

            /// <summary>
            /// One view model per parameter of the configuration (from the driver's cache) that
            /// the filters keep, with the transport's value for it.
            /// </summary>
            private void LoadParameters(string configCode, List<CustomOrderParameter> values, List<CustomParameterViewModel> output, List<string> toExclude, List<string> toInclude, WorkflowContext workflowContext)
            {
                var definitions = MobileDispatchHelpers.GetDriverContext(workflowContext)?.Cache?.ParametresEDI?.Get(configCode);
                if (definitions == null)
                    return;

                foreach (CustomParameter cp in definitions)
                {
                    if (cp == null || !IsParameterValid(cp, toExclude, toInclude))
                        continue;

                    CustomOrderParameter value = values.SafeFirstOrDefault(item => item.ParameterId == cp.Id);
                    output.Add(new CustomParameterViewModel(cp, ReferenceMission, value == null ? null : new CustomOrderParameterCache
                    {
                        ParameterId = value.ParameterId,
                        InternalOrderId = value.InternalOrderId,
                        Value = value.Value,
                        Label = value.Label
                    }));
                }
            }
        }
    }
}
