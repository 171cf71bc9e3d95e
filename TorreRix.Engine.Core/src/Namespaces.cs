// Instruction.cs and IWorkflowResponse.cs import these namespaces but use no type from them;
// no caller anywhere names a type in them. Declared so the imports resolve.
namespace TorreRix.Engine.Core.Logic
{
}

namespace TorreRix.Engine.Core.Dictionaries
{
}

