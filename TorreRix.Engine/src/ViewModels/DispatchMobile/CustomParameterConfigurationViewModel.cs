/*
 * Holds a configuration code and its list of parameter view models, using plain get/set properties
 * with no logic or validation.
 */
using System.Collections.Generic;
using TorreRix.Engine.API.DispatchMobile;

namespace TorreRix.Engine.ViewModels.DispatchMobile
{
    public sealed class CustomParameterConfigurationViewModel : ViewModelBase
    {
        private string _code;
        /// <summary>
        /// Stays null until a caller assigns it, because no constructor here initialises it.
        /// </summary>
        private List<CustomParameterViewModel> _parameters;

        public string Code
        {
            get
            {
                return _code;
            }
            set
            {
                _code = value;
            }
        }

        public List<CustomParameterViewModel> Parameters
        {
            get
            {
                return _parameters;
            }
            set
            {
                _parameters = value;
            }
        }
    }
}
