/*
 * Exposes the id, code, configuration code and label of one custom parameter definition as
 * settable properties for binding. It does not carry the definition's type, rules or allowed
 * values.
 */
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed class CustomParameterViewModel : ViewModelBase
    {
        private int _id;
        private string _configurationCode;
        private string _code;
        private string _label;

        /// <summary>
        /// Copies the four fields once, so later changes to customParameter are not reflected here.
        /// </summary>
        public CustomParameterViewModel(CustomParameter customParameter, WorkflowContext workflowContext)
            : base(workflowContext)
        {
            this.Id = customParameter.Id;
            this.Code = customParameter.Code;
            this.ConfigurationCode = customParameter.ConfigurationCode;
            this.Label = customParameter.Label;
        }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string ConfigurationCode
        {
            get { return _configurationCode; }
            set { _configurationCode = value; }
        }

        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
    }
}
