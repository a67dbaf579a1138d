using System;
using System.Collections;

namespace BelveTro.Common
{
	/// <summary>
	/// A CollectionBase that tells its listeners when it has been cleared and when an item has
	/// been inserted or removed. The events are raised after the change, with the collection
	/// itself as the first argument, so one handler can serve several collections.
	/// </summary>
	public class CollectionWithEvents : CollectionBase
	{
		public delegate void CollectionClear(CollectionBase collection);
		public delegate void CollectionChange(CollectionBase collection, int index, object value);

		public event CollectionClear Cleared;
		public event CollectionChange Inserted;
		public event CollectionChange Removed;

		public CollectionWithEvents()
		{
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			if(Cleared != null)
				Cleared(this);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			if(Inserted != null)
				Inserted(this, index, value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			if(Removed != null)
				Removed(this, index, value);
		}
	}
}
