// Stand-in for the UnityScript runtime (Boo.Lang.Runtime, UnityScript.Lang) that Unity ships with its
// UnityScript compiler: only what the game's scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}

namespace UnityScript.Lang
{
	// The scripts name this namespace and use none of its types; C# needs one to know it.
	internal static class UnityBuiltins
	{
	}
}
