// Namespaces of the app that its files import but take no type from (declared so the imports resolve).
namespace TorreRix.AndroidMobile.Tools.ExtensionMethods { }
namespace TorreRix.AndroidMobile.Tools.FlowWebControls { }
namespace TorreRix.AndroidMobile.MasterPages { }
namespace TorreRix.AndroidMobile.Controls.v2 { }
