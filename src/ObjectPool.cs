using System;
using System.Collections.Generic;

/// <summary>
/// Objects made ahead by a factory and handed out again when they come back. A pool made without
/// a factory hands out only what was pushed into it.
/// </summary>
public class ObjectPool<T> where T : class
{
	readonly int initialSize;
	readonly Func<T> factory;
	readonly Stack<T> pooled = new Stack<T>();

	public ObjectPool()
	{
	}

	public ObjectPool(int initialSize, Func<T> factory)
	{
		this.initialSize = initialSize;
		this.factory = factory;
	}

	public void Allocate()
	{
		for (int i = 0; i < initialSize; i++)
			pooled.Push(factory());
	}

	/// <summary>
	/// A pooled object, or a new one when none is left.
	/// </summary>
	public T PopObject()
	{
		if (pooled.Count > 0)
			return pooled.Pop();
		return factory != null ? factory() : null;
	}

	public void PushObject(T obj)
	{
		pooled.Push(obj);
	}

	public void Dispose()
	{
		pooled.Clear();
	}
}
