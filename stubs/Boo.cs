// Stand-in for the Boo language's runtime, whose two namespaces true_false.cs imports and does not use: no
// Boo package is served. A namespace holds in a library only while a type is in it, so each has one.
namespace Boo.Lang
{
	internal static class Empty
	{
	}
}

namespace Boo.Lang.Runtime
{
	internal static class Empty
	{
	}
}
