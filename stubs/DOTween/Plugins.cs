// Stand-in for the tweening plug-in's option and path namespaces (DG.Tweening.Plugins) that the scripts import; not the plug-in's code.
namespace DG.Tweening.Plugins.Options
{
	internal static class Namespace
	{
	}
}

namespace DG.Tweening.Plugins.Core.PathCore
{
	internal static class Namespace
	{
	}
}
