using System;
using System.Globalization;
using System.Linq;
using TorreRix.Engine;
using TorreRix.Engine.API.DispatchMobile;

/// <summary>
/// The SMS text of a template (SmsContentGenerator.Generate): the template's message in the
/// culture's language, each known placeholder (m_TagToGenerators) replaced by its renderer's text.
/// </summary>
internal sealed partial class CommunicationRegistry
{
    private static string RenderContent(WorkflowContext a_Context, SmsTemplate a_Template, Mission a_Mission, CultureInfo a_Culture, bool a_Root)
    {
        var messages = a_Template?.LocalizedMessage;
        if (messages == null || messages.Count == 0)
            return string.Empty;
        var message = messages.FirstOrDefault(item => item != null && (string.Equals(item.key, a_Culture.Name, StringComparison.OrdinalIgnoreCase)
            || string.Equals(item.key, a_Culture.TwoLetterISOLanguageName, StringComparison.OrdinalIgnoreCase))) ?? messages[0];
        var text = message?.value ?? string.Empty;
        foreach (var tag in m_TagToGenerators)
        {
            if (text.IndexOf(tag.Key, StringComparison.Ordinal) >= 0)
                text = text.Replace(tag.Key, tag.Value.Render(a_Context, a_Mission, a_Culture));
        }
        return text;
    }

    private sealed partial class GeneratorEntry
    {
        internal string Render(WorkflowContext a_Context, Mission a_Mission, CultureInfo a_Culture) => m_Renderer(a_Context, a_Mission, a_Culture) ?? string.Empty;
    }

    public sealed partial class SmsContentGenerator
    {
        private SmsTemplate GetSmsTemplate() => this.SmsTemplate;

        private Mission GetMission() => this.Mission;

        private CultureInfo GetCulture() => CultureInfo.CurrentCulture;
    }
}
