/*
 * Defines a vertical navigation panel template with five menu slots (each a tooltip, icon, menu
 * name and action), an ElementMetierNavigation value, and colour and width settings, all stored as
 * XML attributes. GetDynamicProperties turns the colour and width settings into keyed values,
 * pairing each setting with a fallback. GetSetupError rejects a configuration that has no first
 * icon or an undefined ElementMetierNavigation, and only then defers to the base template's
 * checks.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;

using TorreRix.Engine.Core;
using TorreRix.Engine.Core.Interfaces;
using TorreRix.Engine.Services;
using TorreRix.Engine.Core.ExtensionMethods;

namespace TorreRix.Engine.Templates
{
   /// <summary>
   /// Fixes the XML type name to TemplateVerticalNavigationPanel with an empty namespace.
   /// </summary>
   [XmlType("TemplateVerticalNavigationPanel", Namespace = "")]
   public class TemplateVerticalNavigationPanel : WorkflowTemplateAbstract
   {
      /// <summary>
      /// Backing fields for the five numbered menu slots; each slot has the same four strings, and
      /// among them only Icon1 is checked by GetSetupError.
      /// </summary>
      private string xTooltip1;
      private string xIcon1;
      private string xMenuName1;
      private string xAction1;
      private string xTooltip2;
      private string xIcon2;
      private string xMenuName2;
      private string xAction2;
      private string xTooltip3;
      private string xIcon3;
      private string xMenuName3;
      private string xAction3;
      private string xTooltip4;
      private string xIcon4;
      private string xMenuName4;
      private string xAction4;
      private string xTooltip5;
      private string xIcon5;
      private string xMenuName5;
      private string xAction5;
      /// <summary>
      /// Starts as NonDefini through the constructor, a value GetSetupError rejects, so a usable
      /// template must set it explicitly.
      /// </summary>
      private ElementMetierEnum xElementMetierNavigation;
      private string xSelectedMenuItemBackgroundColor;
      private string xDefaultMenuItemBackgroundColor;
      private string xSelectedMenuItemForegroundColor;
      private string xDefaultMenuItemForegroundColor;
      private string xLargeurMenu;

      public TemplateVerticalNavigationPanel()
      {
         // Sets NonDefini so that a template deserialized without this attribute fails setup
         // validation.
         this.ElementMetierNavigation = ElementMetierEnum.NonDefini;
      }

      /// <summary>
      /// Builds a new dictionary on every call and uses neither pName nor pContext. Each key gets
      /// ParsingTools.FirstNonBlank over the configured setting and a fallback. Most fallbacks are
      /// the type's full name plus the property name, e.g.
      /// "TorreRix.Engine.Templates.TemplateVerticalNavigationPanel.LargeurMenu". The
      /// "VertitaleNavigationPanel." key prefix must be matched exactly by whatever reads these
      /// keys.
      /// </summary>
      internal override FlowDictionary<string, string> GetDynamicProperties(string pName, WorkflowContext pContext)
      {
         var localKeys = new FlowDictionary<string, string>();
         localKeys.Add("VertitaleNavigationPanel.SelectedMenuItemBackgroundColor", ParsingTools.FirstNonBlank(new string[] { SelectedMenuItemBackgroundColor, this.GetType().FullName + ".SelectedMenuItemBackgroundColor" }));
         // Unlike the other four settings, this fallback is an empty string rather than a
         // type-qualified name.
         localKeys.Add("VertitaleNavigationPanel.DefaultMenuItemBackgroundColor", ParsingTools.FirstNonBlank(new string[] { DefaultMenuItemBackgroundColor, "" }));
         localKeys.Add("VertitaleNavigationPanel.SelectedMenuItemForegroundColor", ParsingTools.FirstNonBlank(new string[] { SelectedMenuItemForegroundColor, this.GetType().FullName + ".SelectedMenuItemForegroundColor" }));
         localKeys.Add("VertitaleNavigationPanel.DefaultMenuItemForegroundColor", ParsingTools.FirstNonBlank(new string[] { DefaultMenuItemForegroundColor, this.GetType().FullName + ".DefaultMenuItemForegroundColor" }));
         localKeys.Add("VertitaleNavigationPanel.LargeurMenu", ParsingTools.FirstNonBlank(new string[] { LargeurMenu, this.GetType().FullName + ".LargeurMenu" }));
         return localKeys;
      }

      /// <summary>
      /// Each property is read from and written to an XML attribute with the property's name;
      /// XmlSerializer omits a string attribute whose value is null.
      /// </summary>
      [XmlAttribute]
      public string Tooltip1 { get => xTooltip1; set => xTooltip1 = value; }
      [XmlAttribute]
      public string Icon1 { get => xIcon1; set => xIcon1 = value; }
      [XmlAttribute]
      public string MenuName1 { get => xMenuName1; set => xMenuName1 = value; }
      [XmlAttribute]
      public string Action1 { get => xAction1; set => xAction1 = value; }
      [XmlAttribute]
      public string Tooltip2 { get => xTooltip2; set => xTooltip2 = value; }
      [XmlAttribute]
      public string Icon2 { get => xIcon2; set => xIcon2 = value; }
      [XmlAttribute]
      public string MenuName2 { get => xMenuName2; set => xMenuName2 = value; }
      [XmlAttribute]
      public string Action2 { get => xAction2; set => xAction2 = value; }
      [XmlAttribute]
      public string Tooltip3 { get => xTooltip3; set => xTooltip3 = value; }
      [XmlAttribute]
      public string Icon3 { get => xIcon3; set => xIcon3 = value; }
      [XmlAttribute]
      public string MenuName3 { get => xMenuName3; set => xMenuName3 = value; }
      [XmlAttribute]
      public string Action3 { get => xAction3; set => xAction3 = value; }
      [XmlAttribute]
      public string Tooltip4 { get => xTooltip4; set => xTooltip4 = value; }
      [XmlAttribute]
      public string Icon4 { get => xIcon4; set => xIcon4 = value; }
      [XmlAttribute]
      public string MenuName4 { get => xMenuName4; set => xMenuName4 = value; }
      [XmlAttribute]
      public string Action4 { get => xAction4; set => xAction4 = value; }
      [XmlAttribute]
      public string Tooltip5 { get => xTooltip5; set => xTooltip5 = value; }
      [XmlAttribute]
      public string Icon5 { get => xIcon5; set => xIcon5 = value; }
      [XmlAttribute]
      public string MenuName5 { get => xMenuName5; set => xMenuName5 = value; }
      [XmlAttribute]
      public string Action5 { get => xAction5; set => xAction5 = value; }
      /// <summary>
      /// XmlSerializer writes this enum as its member name, for example NonDefini.
      /// </summary>
      [XmlAttribute]
      public ElementMetierEnum ElementMetierNavigation { get => xElementMetierNavigation; set => xElementMetierNavigation = value; }
      [XmlAttribute]
      public string SelectedMenuItemBackgroundColor { get => xSelectedMenuItemBackgroundColor; set => xSelectedMenuItemBackgroundColor = value; }
      [XmlAttribute]
      public string DefaultMenuItemBackgroundColor { get => xDefaultMenuItemBackgroundColor; set => xDefaultMenuItemBackgroundColor = value; }
      [XmlAttribute]
      public string SelectedMenuItemForegroundColor { get => xSelectedMenuItemForegroundColor; set => xSelectedMenuItemForegroundColor = value; }
      [XmlAttribute]
      public string DefaultMenuItemForegroundColor { get => xDefaultMenuItemForegroundColor; set => xDefaultMenuItemForegroundColor = value; }
      [XmlAttribute]
      public string LargeurMenu { get => xLargeurMenu; set => xLargeurMenu = value; }

      /// <summary>
      /// Checks run in order and the first failure is returned with a French user-facing message;
      /// the base check is reached only when both local checks pass.
      /// </summary>
      internal override IWorkflowResponse GetSetupError(WorkflowContext pContext)
      {
         // Only the first slot's icon is required; slots two to five may be left empty as far as
         // this check goes.
         if (this.Icon1.IsNullOrWhiteSpace())
         {
            return new WorkflowResponse
            {
               Succeeded = false,
               UserFriendlyErrorMessage = "L'icone est obligatoire"
            };
         }
         if (this.ElementMetierNavigation == ElementMetierEnum.NonDefini)
         {
            return new WorkflowResponse
            {
               Succeeded = false,
               UserFriendlyErrorMessage = "Métier non defini"
            };
         }

         return base.GetSetupError(pContext);
      }
   }
}
