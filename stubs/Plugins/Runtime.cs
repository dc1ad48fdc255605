// Stand-in for the Boo and UnityScript runtime helpers that converted scripts call, written from this
// project's callers: string concatenation, coercion and the enumerator helpers.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(object lhs, object rhs) { return string.Concat(lhs, rhs); }
        public static object Coerce(object value, Type toType) { return value == null ? null : Convert.ChangeType(value, toType); }
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }

        /// <summary>Writes a changed loop value back into its collection; nothing changes here.</summary>
        public static void Update(IEnumerator e, object newValue) { }
    }
}
