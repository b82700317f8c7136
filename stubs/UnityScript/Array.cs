// Stand-in for UnityScript's runtime: the growing Array.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> items = new List<object>();

		public int length
		{
			get
			{
				return items.Count;
			}
		}

		public object this[int index]
		{
			get
			{
				return items[index < 0 ? index + items.Count : index];
			}
			set
			{
				if (index < 0)
				{
					index += items.Count;
				}
				while (items.Count <= index)
				{
					items.Add(null);
				}
				items[index] = value;
			}
		}
	}
}
