using System;
using System.IO;

namespace TorreRix.Engine
{
    /// <summary>
    /// The icons the engine carries as embedded resources ("TorreRix.Engine.Medias.&lt;member&gt;.png"),
    /// read by the platforms (the app's ImageTools) through EmbeddedMediasEnum.
    /// </summary>
    public static class EmbeddedMedias
    {
        /// <summary>
        /// The png bytes of the media, or null when the assembly carries none for it.
        /// </summary>
        public static byte[] GetMediaBytes(EmbeddedMediasEnum media, WorkflowContext workflowContext)
        {
            using (var stream = typeof(EmbeddedMedias).Assembly.GetManifestResourceStream("TorreRix.Engine.Medias." + media + ".png"))
            {
                if (stream == null)
                {
                    return null;
                }

                using (var memoryStream = new MemoryStream())
                {
                    stream.CopyTo(memoryStream);
                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// The state icon of a mission state code (B, C, E, L: MissionStateB...); Aucun for another code.
        /// </summary>
        public static EmbeddedMediasEnum MissionState2EmbeddedMediasEnum(string stateCode, WorkflowContext workflowContext)
        {
            return Enum.TryParse("MissionState" + stateCode, false, out EmbeddedMediasEnum media) ? media : EmbeddedMediasEnum.Aucun;
        }
    }
}
