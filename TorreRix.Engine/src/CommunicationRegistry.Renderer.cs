/// <summary>
/// The renderer setter the GeneratorEntry constructor (CommunicationRegistry.cs) goes through.
/// </summary>
internal sealed partial class CommunicationRegistry
{
    private sealed partial class GeneratorEntry
    {
        private void SetRenderer(TemplateRenderer renderer)
        {
            m_Renderer = renderer;
        }
    }
}
