// Namespaces of the app that its files import but take no type from (declared so the imports resolve).
namespace TorreRix.AndroidMobile.Tools.ExtensionMethods { }
namespace TorreRix.AndroidMobile.Tools.FlowWebControls { }
namespace TorreRix.AndroidMobile.MasterPages { }
namespace TorreRix.AndroidMobile.Controls.v2 { }
// Imported only by the app's list boxes (PackageListBox, PackageSynthesisListBox, PackageTypeListBox); no part declares it.
namespace TorreRix.Schemas { }
// Engine namespaces the app's files import (MainActivity, WorkflowLauncher, AndroidContext, MapFragmentContainer, CheckBox, AndroidPlatformSpecific)
// but take no type from; no part of this version declares them.
namespace TorreRix.Engine.MathContainer { }
namespace TorreRix.Engine.Controllers.API.MobileDevice { }
namespace TorreRix.Engine.Core.Enums.Forms { }
namespace TorreRix.Engine.Controls.AndroidSpecific { }
namespace TorreRix.Engine.API.Controls.ControlsAPI.Events { }
namespace TorreRix.Engine.Enums.Common { }
