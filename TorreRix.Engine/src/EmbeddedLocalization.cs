using System;
using System.Globalization;
using System.Reflection;
using TorreRix.Engine.Core.Attributes;
using TorreRix.Engine.Core.Interfaces;

namespace TorreRix.Engine
{
    /// <summary>
    /// Localization of the engine's texts. No translation table ships, so a key stands for its own
    /// text; an element or enum value stands for its WorkflowLocalization key, or its name.
    /// </summary>
    public static class EmbeddedLocalization
    {
        public const string DefaultLang = "fr";

        public static readonly CultureInfo FrenchCultureInfo = new CultureInfo("fr-FR");

        public static string NoneChoice
        {
            get { return GetTranslation("Dispatch.Shared.Basics.None", null); }
        }

        /// <summary>
        /// Loads the translation tables: none ships, so there is nothing to load.
        /// </summary>
        internal static void Initialize()
        {
        }

        public static string GetTranslation(string key)
        {
            return key;
        }

        public static string GetTranslation(string key, IWorkflowContext workflowContext)
        {
            return GetTranslation(key);
        }

        public static string GetTranslation(string key, string language, IWorkflowContext workflowContext)
        {
            return GetTranslation(key);
        }

        /// <summary>
        /// The language of the workflow's options (CultureAndTimeZone.Langue), else the default one.
        /// </summary>
        public static string GetCurrentLanguage(IWorkflowContext workflowContext)
        {
            var engine = (workflowContext as WorkflowContext)?.Engine;
            var language = engine?.Options?.CultureAndTimeZone?.Langue;
            return string.IsNullOrWhiteSpace(language) ? DefaultLang : language;
        }

        public static CultureInfo GetCurrentCultureInfo(IWorkflowContext workflowContext)
        {
            try
            {
                return CultureInfo.GetCultureInfo(GetCurrentLanguage(workflowContext));
            }
            catch (CultureNotFoundException)
            {
                return FrenchCultureInfo;
            }
        }

        public static string GetDefaultCountryName(IWorkflowContext workflowContext)
        {
            return new RegionInfo(GetCurrentCultureInfo(workflowContext).Name).DisplayName;
        }

        public static string GetEnumTranslation(Enum value, IWorkflowContext workflowContext)
        {
            if (value == null)
                return null;
            var field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            var attribute = field == null ? null : field.GetCustomAttribute<WorkflowLocalizationAttribute>();
            return attribute == null ? value.ToString() : GetTranslation(attribute.Key, workflowContext);
        }

        public static string TranslateElement(ElementMetierEnum element, IWorkflowContext workflowContext)
        {
            return GetEnumTranslation(element, workflowContext);
        }

        public static string LocalizeElementType(ElementMetierEnum element, IWorkflowContext workflowContext)
        {
            return GetEnumTranslation(element, workflowContext);
        }

        public static string GetBusinessObjectTranslation(object businessObject, IWorkflowContext workflowContext)
        {
            var value = businessObject as Enum;
            return value != null ? GetEnumTranslation(value, workflowContext) : Convert.ToString(businessObject, CultureInfo.InvariantCulture);
        }
    }
}
