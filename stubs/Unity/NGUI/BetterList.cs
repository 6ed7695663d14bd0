// Stand-in for NGUI's BetterList<T>: a growable list with a public buffer and size.
using System;
using System.Collections;
using System.Collections.Generic;

public class BetterList<T> : IEnumerable<T>
{
	public T[] buffer = new T[0];
	public int size;

	public T this[int i]
	{
		get { return buffer[i]; }
		set { buffer[i] = value; }
	}

	public void Add(T item)
	{
		if (size == buffer.Length) Array.Resize(ref buffer, Math.Max(8, buffer.Length * 2));
		buffer[size++] = item;
	}

	public void Insert(int index, T item)
	{
		Add(item);
		for (int i = size - 1; i > index; i--) buffer[i] = buffer[i - 1];
		buffer[index] = item;
	}

	public bool Contains(T item) { return IndexOf(item) >= 0; }

	public int IndexOf(T item)
	{
		for (int i = 0; i < size; i++)
			if (EqualityComparer<T>.Default.Equals(buffer[i], item)) return i;
		return -1;
	}

	public bool Remove(T item)
	{
		int i = IndexOf(item);
		if (i < 0) return false;
		RemoveAt(i);
		return true;
	}

	public void RemoveAt(int index)
	{
		for (int i = index; i < size - 1; i++) buffer[i] = buffer[i + 1];
		buffer[--size] = default(T);
	}

	public void Clear() { size = 0; }
	/// <summary>
	/// Release leaves an empty array here, and buffer also starts as one; NGUI's BetterList uses
	/// null in both cases.
	/// </summary>
	public void Release() { size = 0; buffer = new T[0]; }

	public T[] ToArray()
	{
		T[] a = new T[size];
		Array.Copy(buffer, a, size);
		return a;
	}

	public void Sort(Comparison<T> comparer) { Array.Sort(buffer, 0, size, Comparer<T>.Create(comparer)); }

	public IEnumerator<T> GetEnumerator()
	{
		for (int i = 0; i < size; i++) yield return buffer[i];
	}

	IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
