// Stand-in for the UnityScript.Lang helper that Unity ships (not that assembly).
using System.Collections.Generic;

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
