// Stand-in for VBA's Collection (the Visual Basic for Applications runtime type library, COM interop),
// written from its callers: clsUser casts the user store's lists to Collection, counts them and enumerates
// their items, each an array of [key, description].
using System.Collections;

namespace VBA
{
	public interface _Collection : IEnumerable
	{
		int Count();
	}

	public interface Collection : _Collection
	{
	}

	public class CollectionClass : Collection
	{
		private ArrayList _items = new ArrayList();

		public void Add(object item)
		{
			_items.Add(item);
		}

		public int Count()
		{
			return _items.Count;
		}

		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}
}
