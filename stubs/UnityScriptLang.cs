// Stand-in for the UnityScript runtime library (UnityScript.Lang) that the compiled scripts call;
// dynamic calls hand on to the real Boo runtime (Boo.Lang.Runtime.RuntimeServices).
using System;

namespace UnityScript.Lang
{
    public class Array
    {
    }

    public static class UnityRuntimeServices
    {
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            return Boo.Lang.Runtime.RuntimeServices.Invoke(target, name, args);
        }
    }
}
