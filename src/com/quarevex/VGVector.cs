/*
 * Extends List<T> with ActionScript-style names; Length, length() and getLength() all return
 * Count.
 */
using System;
using System.Collections.Generic;

namespace com.quarevex
{
	/// <summary>
	/// Vector with the AS3 members the framework uses, over a List.
	/// </summary>
	[Serializable]
	public class VGVector<T> : List<T>
	{
		public VGVector()
		{
		}

		public VGVector(IEnumerable<T> items) : base(items)
		{
		}

		public int Length
		{
			get { return Count; }
		}

		public int length()
		{
			return Count;
		}

		public int getLength()
		{
			return Count;
		}

		public void push(T item)
		{
			Add(item);
		}

		public T pop()
		{
			// An empty vector throws ArgumentOutOfRangeException here, because index -1 is read.
			T item = this[Count - 1];
			RemoveAt(Count - 1);
			return item;
		}

		public void unshift(T item)
		{
			Insert(0, item);
		}

		public void splice(int start, int count)
		{
			// Clamps count to the items left after start: with 5 items, splice(3, 10) removes 2.
			RemoveRange(start, Math.Min(count, Count - start));
		}

		public T get(int index)
		{
			return this[index];
		}

		public void set(int index, T item)
		{
			this[index] = item;
		}

		public int indexOf(T item)
		{
			// Uses default equality and returns -1 when the item is absent.
			return IndexOf(item);
		}
	}
}
