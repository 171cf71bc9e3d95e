/*
 * Describes one configurable parameter: an id, one of two codes, a label, preset values, mandatory
 * and free-input flags, a default, a type, and separate mobile and web visibility.
 */
using System.Collections.Generic;

namespace TorreRix.Engine.API.DispatchMobile
{
    public class CustomParameter
    {
        public int Id { get; set; }
        /// <summary>
        /// Mutuellement exclusif avec Code
        /// </summary>
        public string ConfigurationCode { get; set; }
        /// <summary>
        /// Mutuellement exclusif avec ConfigurationCode
        /// </summary>
        public string Code { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Not initialized here, so it stays null until a caller sets it.
        /// </summary>
        public List<CustomParameterValue> ExhaustiveValues { get; set; }
        public bool Mandatory { get; set; }
        public bool FreeInput { get; set; }
        public string DefaultValue { get; set; }
        public CustomParameterType ParameterType { get; set; }
        public CustomParameterRight MobileVisibility { get; set; }
        public CustomParameterRight WebVisibility { get; set; }
    }
}
