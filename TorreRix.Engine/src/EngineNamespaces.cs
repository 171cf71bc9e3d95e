// Namespaces that the engine core's files (root, Controllers, Interfaces, RequestAndOperation,
// WorkflowDefinition, Forms, Tools) import in a using directive but from which they use no type.
// Declared empty so those usings resolve.
namespace TorreRix.Engine.API.Operation { }
namespace TorreRix.Engine.Attributes { }
namespace TorreRix.Engine.BackgroundWorkers { }
namespace TorreRix.Engine.Biz { }
namespace TorreRix.Engine.Controller { }
namespace TorreRix.Engine.Controllers.Access { }
namespace TorreRix.Engine.Controllers.Configuration { }
namespace TorreRix.Engine.Controls.Authentication { }
namespace TorreRix.Engine.Controls.Container { }
namespace TorreRix.Engine.Controls.Core.Constants.Enumerations { }
namespace TorreRix.Engine.Core.Attributes.Security { }
namespace TorreRix.Engine.Core.Attributes.Serialization { }
namespace TorreRix.Engine.Core.Constants.Localisation { }
namespace TorreRix.Engine.Core.Controls.Class { }
namespace TorreRix.Engine.Core.Enums.Os { }
namespace TorreRix.Engine.Core.Interfaces.Navigation { }
namespace TorreRix.Engine.Core.Resources { }
namespace TorreRix.Engine.Core.Responses { }
namespace TorreRix.Engine.Core.Serializable.Options { }
namespace TorreRix.Engine.Cryptology { }
namespace TorreRix.Engine.Data_Bases.DataContext { }
namespace TorreRix.Engine.DispatchEngine { }
namespace TorreRix.Engine.Properties { }
namespace TorreRix.Engine.Resources.Images { }
namespace TorreRix.Engine.Resources.JavaScript { }
namespace TorreRix.Engine.Resources.Sounds { }
namespace TorreRix.Engine.Serializable { }
namespace TorreRix.Engine.ServiceExternals { }
namespace TorreRix.Engine.Stores { }
namespace TorreRix.Engine.Tools.Interfaces { }
