// Stand-in for the Boo runtime helper (Boo.Lang is not served by NuGet): only the string concatenation
// that the decompiled UnityScript calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
    }
}
