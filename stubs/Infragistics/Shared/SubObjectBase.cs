// Stand-in for Infragistics.Shared's sub-object change notification: PropChangeInfo, SubObjectBase,
// SubObjectsCollectionBase and the keyed EventHandlerDictionary.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Shared
{
	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);

	/// <summary>Which property of which object changed, and the change that caused it (a chain).</summary>
	public class PropChangeInfo
	{
		private readonly object source;
		private readonly Enum propId;
		private readonly PropChangeInfo trigger;

		public PropChangeInfo(object source, Enum propId, PropChangeInfo trigger)
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		public object Source { get { return source; } }
		public Enum PropId { get { return propId; } }
		public PropChangeInfo Trigger { get { return trigger; } }
	}

	/// <summary>Delegates stored by key, combined when added under the same key.</summary>
	public class EventHandlerDictionary
	{
		private readonly Dictionary<object, Delegate> handlers;

		public EventHandlerDictionary(int capacity)
		{
			handlers = new Dictionary<object, Delegate>(capacity);
		}

		public Delegate this[object key]
		{
			get
			{
				Delegate d;
				return handlers.TryGetValue(key, out d) ? d : null;
			}
		}

		public void AddHandler(object key, Delegate value)
		{
			handlers[key] = Delegate.Combine(this[key], value);
		}

		public void RemoveHandler(object key, Delegate value)
		{
			Delegate d = Delegate.Remove(this[key], value);
			if (d == null)
				handlers.Remove(key);
			else
				handlers[key] = d;
		}
	}

	/// <summary>An object whose property changes are sent to its listeners as PropChangeInfo.</summary>
	public abstract class SubObjectBase : IDisposable
	{
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private bool disposed;

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;

		/// <summary>The handler (one instance) to hook on sub-objects; it calls OnSubObjectPropChanged.</summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (subObjectPropChangeHandler == null)
					subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(OnSubObjectPropChanged);
				return subObjectPropChangeHandler;
			}
		}

		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange) { }

		protected void NotifyPropChange(Enum propId)
		{
			NotifyPropChange(propId, null);
		}

		protected virtual void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			SubObjectPropChangeEventHandler handler = SubObjectPropChanged;
			if (handler != null)
				handler(new PropChangeInfo(this, propId, trigger));
		}

		public bool Disposed { get { return disposed; } }

		public void Dispose()
		{
			if (disposed)
				return;
			disposed = true;
			OnDispose();
		}

		protected virtual void OnDispose()
		{
			SubObjectPropChanged = null;
		}
	}

	/// <summary>A list of sub-objects; derived collections add and clear through the Internal* methods.</summary>
	public abstract class SubObjectsCollectionBase : SubObjectBase, ICollection
	{
		private ArrayList list;

		protected virtual int InitialCapacity { get { return 10; } }

		private ArrayList List
		{
			get
			{
				if (list == null)
					list = new ArrayList(InitialCapacity);
				return list;
			}
		}

		public virtual bool IsReadOnly { get { return false; } }
		public int Count { get { return list == null ? 0 : list.Count; } }
		public bool IsSynchronized { get { return false; } }
		public object SyncRoot { get { return this; } }

		protected int InternalAdd(object item)
		{
			return List.Add(item);
		}

		protected void InternalClear()
		{
			if (list != null)
				list.Clear();
		}

		protected object GetItem(int index)
		{
			return List[index];
		}

		public void CopyTo(Array array, int index)
		{
			List.CopyTo(array, index);
		}

		public IEnumerator GetEnumerator()
		{
			return List.GetEnumerator();
		}
	}
}
