// Stand-in for the UnityScript runtime's growable Array (UnityScript.Lang.Array), with the JavaScript-style
// members the game's scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    /// <summary>
    /// Setting an index past the end pads with nulls, shift on an empty array returns null, and
    /// splice counts a negative index from the end and clamps both index and count.
    /// </summary>
    public class Array
    {
        List<object> items = new List<object>();

        public int length
        {
            get { return items.Count; }
        }

        public object this[int index]
        {
            get { return items[index]; }
            set
            {
                while (items.Count <= index)
                    items.Add(null);
                items[index] = value;
            }
        }

        public int push(object value)
        {
            items.Add(value);
            return items.Count;
        }

        public object shift()
        {
            if (items.Count == 0)
                return null;
            object first = items[0];
            items.RemoveAt(0);
            return first;
        }

        public int unshift(params object[] values)
        {
            items.InsertRange(0, values);
            return items.Count;
        }

        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public Array splice(int index, int howMany, params object[] values)
        {
            Array removed = new Array();
            if (index < 0)
                index = System.Math.Max(0, items.Count + index);
            index = System.Math.Min(index, items.Count);
            howMany = System.Math.Max(0, System.Math.Min(howMany, items.Count - index));
            removed.items.AddRange(items.GetRange(index, howMany));
            items.RemoveRange(index, howMany);
            items.InsertRange(index, values);
            return removed;
        }
    }
}
