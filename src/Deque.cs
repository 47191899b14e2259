using System;
using System.Collections.Generic;

namespace MaDotPaint
{
	/// <summary>
	/// Double-ended queue for the undo history: items are pushed at the front and taken from
	/// either end.
	/// </summary>
	public class Deque<T>
	{
		LinkedList<T> list = new LinkedList<T>();

		public int Count
		{
			get {return this.list.Count;}
		}

		public void PushFront(T item)
		{
			list.AddFirst(item);
		}

		public T PopFront()
		{
			T item = list.First.Value;
			list.RemoveFirst();
			return item;
		}

		public T PopBack()
		{
			T item = list.Last.Value;
			list.RemoveLast();
			return item;
		}
	}
}
