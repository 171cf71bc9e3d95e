// Namespaces that files of Templates/ import in a using directive but from which they use no type (their
// types live in the namespaces the files declare or import besides). Declared empty so those usings resolve.
namespace TorreRix.Engine.Activities { }
namespace TorreRix.Engine.ActivityDescoverers { }
namespace TorreRix.Engine.ActivityHandlers { }
namespace TorreRix.Engine.Core.Format { }
namespace TorreRix.Engine.Core.Statics { }
namespace TorreRix.Engine.Data { }
namespace TorreRix.Engine.NeutralObject { }
namespace TorreRix.Engine.Templates.DispatchMobile.Metadatas { }
namespace TorreRix.Engine.Templates.PlanTravail { }
namespace TorreRix.Engine.WorkflowMapper { }
namespace TorreRix.Engine.Workflows { }
namespace TorreRix.Engine.ActivityHandlers.BaseCommon { }
namespace TorreRix.Engine.Attributes.Editing { }
namespace TorreRix.Engine.Base.App { }
namespace TorreRix.Engine.Core.Statics.Templates { }
namespace TorreRix.Engine.ActivityHandlers.BaseCommon.DialogSettings { }
namespace TorreRix.Engine.Attributes.Editing.Filters { }
