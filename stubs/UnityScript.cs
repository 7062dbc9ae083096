// Stand-in for the Boo.Lang.Runtime and UnityScript.Lang helpers that Unity ships (not those assemblies).
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, object rhs) => lhs + rhs;
        public static string op_Addition(object lhs, string rhs) => lhs + rhs;
        public static int UnboxInt32(object value) => Convert.ToInt32(value);
    }
}

namespace UnityScript.Lang
{
    /// <summary>A list of objects whose setter grows it to fit the index.</summary>
    public class Array
    {
        readonly List<object> items = new List<object>();

        public object this[int index]
        {
            get => items[index];
            set { while (items.Count <= index) items.Add(null); items[index] = value; }
        }
    }
}
