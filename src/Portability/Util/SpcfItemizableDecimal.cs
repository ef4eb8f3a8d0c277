namespace Intuit.Jalrato.Foundations.Portability.Util
{
	using Intuit.Jalrato.Foundations.Portability.Collections;
	using System;

	/// <summary>
	/// class for a parameter to calculate a total,
	/// worth updating also to a deposit item, for example
	/// </summary>
	public class SpcfItemizableDecimal
	{
		private const long serialVersionUID = 5551873882775623993L;
		private SpcfDecimal mValue;
		private SpcfCollection<SpcfItem> mItems = null;

		#region Factory methods
		/// <summary>
		/// Creates a instance with the specified value.
		/// </summary>
		/// <returns>A SpcfItemizableDecimal object with the value.</returns>
		/// <param name="dec">The decimal value.</param>
		public static SpcfItemizableDecimal CreateInstance(SpcfDecimal dec) {
			return SpcfFactory.Instance.CreateItemizableDecimal(dec);
		}
		#endregion

		#region Constructors
		public SpcfItemizableDecimal(SpcfDecimal dec) {
			Value = dec;

		}
		#endregion

		/// <summary>
		/// Returns whether the value is itemized.
		/// </summary>
		/// <returns>true if the value is itemized</returns>
		public virtual bool IsItemized() {
			// Reading NonNullItemCollection creates an empty list the first time, so even a query
			// allocates one.
			return !NonNullItemCollection.IsEmpty();
		}

		/// <summary>
		/// Adds the item to the internal Collection.
		/// </summary>
		/// <returns>true if the item was added; false otherwise.</returns>
		/// <param name="item">the item to be added.</param>
		public virtual bool AddItem(SpcfItem item) {
			SpcfParamValidator.CheckIsNotNull(item, "item");
			// Duplicates are allowed: the same item can be added more than once, and it then
			// counts once per entry in Total.
			return NonNullItemCollection.Add(item);
		}

		/// <summary>
		/// Adds the specified collection of items to the internal Collection.
		/// </summary>
		/// <returns> true if the item was added; false otherwise.</returns>
		/// <param name="items">the items to be added.</param>
		public virtual bool AddAllItems(SpcfCollection<SpcfItem> items) {
			SpcfParamValidator.CheckIsNotNull(items, "items");
			// Every element is checked before any is added, so a null part-way through adds
			// nothing.
			foreach (SpcfItem item in items) {
				SpcfParamValidator.CheckIsNotNull(item, "item");
			}
			return NonNullItemCollection.AddAll(items);
		}

		/// <summary>
		/// Indicates whether the given item is in the collection.
		/// </summary>
		/// <returns>true if the object is found, false, otherwise.</returns>
		/// <param name="item">the object to search.</param>
		public virtual bool ContainsItem(SpcfItem item) {
			if (!IsItemized()) {
				return false;
			}
			return NonNullItemCollection.Contains(item);
		}

		/// <summary>
		/// Indicates whether the entire collection is found or not.
		/// </summary>
		/// <returns>true if the items are found; false otherwise.</returns>
		/// <param name="items">the items to search.</param>
		public virtual bool ContainsAllItems(SpcfCollection<SpcfItem> items) {
			if (!IsItemized()) {
				return false;
			}
			return NonNullItemCollection.ContainsAll(items);
		}

		/// <summary>
		/// Removes the item from the collection.
		/// </summary>
		/// <returns>true if the item was removed; false otherewise.</returns>
		/// <param name="item">the item to be removed.</param>
		public virtual bool RemoveItem(SpcfItem item) {
			if (!IsItemized()) {
				return false ;
			}
			bool result = false;
			// The loop repeats until no copy remains, so one call removes every duplicate of the
			// item.
			while (ContainsItem(item)) {
				NonNullItemCollection.Remove(item);
				result = true;
			}
			return result;
		}

		/// <summary>
		/// Removes all the specified items.
		/// </summary>
		/// <returns>true if the items were found and removed.</returns>
		/// <param name="items">the item list to be removed.</param>
		public virtual bool RemoveAllItems(SpcfCollection<SpcfItem> items) {
			if (!IsItemized()) {
				return false;
			}
			if (items == null || items.Size == 0) {
				return false;
			}
			bool result = false;
			ISpcfIterator<SpcfItem> itor = items.Iterator;
			while (itor.HasNext()) {
				SpcfItem item = itor.Next();
				if (ContainsItem(item)) {
					RemoveItem(item);
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Removes all of the elements from the item collection,
		/// if if has been set
		/// </summary>
		public virtual void ClearItems() {
			if (IsItemized()) {
				NonNullItemCollection.Clear();
			}
		}

		/// <summary>
		/// Return a hashcode representing this item.
		/// </summary>
		public override int GetHashCode() {
			// Value and the items are hashed, as Equals compares them.
			return Value.GetHashCode() + AllItems.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified item is equal to this instance.
		/// </summary>
		/// <returns>true if the given itemizable decimal is equals to this itemizable decimal; false otherwise.</returns>
		/// <param name='o'>
		/// The item with which to compare the current item.
		/// </param>
		public override bool Equals(object o) {
			if (o == null || !(o is SpcfItemizableDecimal)) {
				return false;
			}
			SpcfItemizableDecimal dec = (SpcfItemizableDecimal)o;
			bool isEqual = (IsItemized() == dec.IsItemized());
			// Value is compared rather than mValue, so for itemized instances the derived totals
			// are compared.
			bool valueEqual = Value.Equals(dec.Value);
			bool itemEqual = (AllItems.Equals(dec.AllItems));
			return (isEqual && valueEqual && itemEqual);
		}

		/// <summary>
		/// Returns a string version of this object.
		/// </summary>
		/// <returns>a string version of this object</returns>
		public override string ToString() {
			if (IsItemized()) {
				return NonNullItemCollection.ToString();
			} else {
				return (mValue != null) ? mValue.ToString() : "null";
			}
		}

		#region Property methods
		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>If is itemized then the sum of the items, otherwise the value of the decimal.</value>
		public virtual SpcfDecimal Value {
			get {
				if(!IsItemized()) {
					return mValue;
				} else {
					// Once any item exists, the stored value is ignored and the sum of the items
					// is returned; OriginalValue still gives the stored one.
					return Total;
				}
			}
			set {
				// A null value is rejected, so mValue stays non-null after construction.
				SpcfParamValidator.CheckIsNotNull(value, "dec");
				mValue = value;
			}
		}

		/// <summary>
		/// Gets the original value.
		/// </summary>
		/// <value>The original value.</value>
		public virtual SpcfDecimal OriginalValue {
			get {
				return mValue;
			}
		}
		private SpcfCollection<SpcfItem> AllItems {
			get {
				return NonNullItemCollection;
			}
		}

		public virtual ISpcfIterator<SpcfItem> Iterator {
			get {
				return NonNullItemCollection.Iterator;
			}
		}

		public virtual int Size {
			get {
				return NonNullItemCollection.Size;
			}
		}

		private SpcfCollection<SpcfItem> NonNullItemCollection {
			get {
				if (mItems == null) {
					mItems = SpcfArrayList<object>.CreateInstance<SpcfItem>();
				}
				return mItems;
			}
		}

		private SpcfDecimal Total {
			get {
				// The sum starts from zero, so an empty list would total 0, although Value only
				// reads this when items exist.
				SpcfDecimal total = SpcfDecimal.CreateInstance(0L);
				foreach (SpcfItem item in NonNullItemCollection) {
					total = total.Add(item.Amount);
				}
				return total;
			}
		}


		#endregion
	}
}
