using System;
using System.IO;
using System.Text;
using System.Xml;

namespace TorreRix.Engine
{
    public sealed partial class Workflow
    {
        private sealed partial class DeserializeState
        {
            /// <summary>
            /// Optimizes a definition read from the cache (see Workflow.OptimizeControlIdsForUI).
            /// </summary>
            internal bool Optimize()
            {
                result.Data.OptimizeControlIdsForUI();
                return true;
            }
        }

        private sealed partial class ParseState
        {
            /// <summary>
            /// Optimizes a definition parsed from text (see Workflow.OptimizeControlIdsForUI).
            /// </summary>
            internal bool Optimize()
            {
                response.Data.OptimizeControlIdsForUI();
                return true;
            }
        }

        private sealed partial class CacheEntry
        {
            /// <summary>
            /// The parsed document replaces the cached one.
            /// </summary>
            internal XmlDocument Update(string key, XmlDocument existing)
            {
                return document;
            }
        }

        private sealed partial class SerializeState
        {
            /// <summary>
            /// Makes sure the serializer exists before the first write.
            /// </summary>
            internal bool Prepare()
            {
                if (Workflow.XmlSerializer == null)
                    Workflow.InitializeSerializer();
                return true;
            }

            /// <summary>
            /// Writes the workflow's XML to the writer; forceWrite flushes it at once.
            /// </summary>
            internal WorkflowResponse Write()
            {
                Workflow.XmlSerializer.Serialize(writer, workflow);
                if (forceWrite)
                    writer.Flush();
                return new WorkflowResponse(true);
            }
        }

        private sealed partial class SaveState
        {
            /// <summary>
            /// Sends a screen back to its start before the saved workflow is applied.
            /// </summary>
            internal void ResetScreen(string screenId, WorkflowScreen screen)
            {
                screen.ResetScreen();
            }
        }

        private sealed partial class LoadRequest
        {
            /// <summary>
            /// Reads the workflow file at path through the platform and parses it (cached under
            /// its path). A missing file loads the built-in workflow when useFallback is set.
            /// </summary>
            internal WorkflowResponse<Workflow> Load()
            {
                var exists = WorkflowEngine.PlatformSpecific.FileExists(path, context);
                if (exists == null || !exists.Succeeded || !exists.Data)
                {
                    if (useFallback)
                        return Workflow.LoadFallbackWorkflow(context);
                    return new WorkflowResponse<Workflow>(new FileNotFoundException(path, path));
                }

                var bytes = WorkflowEngine.PlatformSpecific.GetFileContents(path, context);
                var response = Workflow.LoadFromXmlText(Encoding.UTF8.GetString(bytes), path, context);
                if (response.Succeeded && response.Data != null)
                    response.Data.Path = path;
                return response;
            }
        }
    }
}
