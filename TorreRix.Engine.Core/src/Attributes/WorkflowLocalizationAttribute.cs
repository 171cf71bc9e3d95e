using System;

namespace TorreRix.Engine.Core.Attributes
{
    /// <summary>
    /// The localization key that names an element to the user.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class WorkflowLocalizationAttribute : Attribute
    {
        public WorkflowLocalizationAttribute(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }
}
