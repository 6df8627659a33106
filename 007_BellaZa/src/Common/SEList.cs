/*
 * A generic list that raises events around its changes. Setting an element through the indexer
 * raises SEIndexerChanging before the write and SEIndexerChanged after it. Add, Insert, Remove and
 * RemoveAt each raise their own event with the affected item once the base list has changed. These
 * members hide the List<T> ones instead of overriding them, so code holding the object as a
 * List<T> or IList<T> reaches the base behaviour and raises nothing. Handlers run synchronously on
 * the calling thread, and when the base operation throws, the after-change event is not raised.
 */
using BellaZa.Events;
using System.Runtime.InteropServices;

namespace BellaZa.Common
{
    [System.Serializable()]public class SEList<T> : System.Collections.Generic.List<T>, ISENotifyIndexerChanging, ISENotifyIndexerChanged
    {
        #region public Attributes
        #endregion

        #region protected Attributes
        #endregion

        #region private Attributes
        #endregion

        #region public Methodes
        #endregion

        #region protected Methodes
        #endregion

        #region private Methodes
        #endregion

        #region Déclaration

        #region 1-attributes
        /// <summary>
        /// Event fires before an index value changes and then hands
        /// off control to the target method.
        /// </summary>
        public event SEIndexerChangingEventHandler  SEIndexerChanging;

        /// <summary>
        /// Event fires after an index value changes and then hands
        /// off control to the target method.
        /// </summary>
        public event SEIndexerChangedEventHandler   SEIndexerChanged;
        #endregion

        #region 2-Costructors
        /// <summary>
        /// Starts empty with the default List&lt;T&gt; capacity and no subscribers.
        /// </summary>
        public SEList()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SEList&lt;T&gt;"/> class that is empty and has the specified initial capacity. 
        /// </summary>
        /// <param name="capacity">The number of elements that the new list can initially store.</param>
        public SEList(int capacity)
            : base(capacity)
        {
        }
        #endregion

        #region 3-Public properties

        #region this
        /// <summary>
        /// Gets or sets the element at the specified index.
        /// </summary>
        /// <value>The element at the specified index.</value>
        /// <param name="index">The zero-based index of the element to get or set</param>
        public T this[int index]
        {
            get
            {
                return base[index];
            }
            // Raises SEIndexerChanging, writes, then raises SEIndexerChanged. An index outside 0
            // to Count - 1, Count itself included, makes the base write throw
            // ArgumentOutOfRangeException after the changing event has already run, so this setter
            // can never append.
            set
            {
                // Each event is tested for null because invoking an event with no subscribers
                // throws NullReferenceException.
                if (this.SEIndexerChanging != null)
                    this.SEIndexerChanging(this, new SEIndexerChangingEventArgs(index));

                base[index] = value;

                if (this.SEIndexerChanged != null)
                    this.SEIndexerChanged(this, new SEIndexerChangedEventArgs(index));
            }
        }
        #endregion

        #endregion

        #region 4-Public Methods

        #region Add
        /// <summary>Adds an object to the end of the <see cref="SEList&lt;T&gt;"/>.</summary>
        /// <param name="item">The object to be added to the end of the <see cref="SEList&lt;T&gt;"/>. The value can be <b>null</b> for reference types.</param>
        public void Add(T item)
        {
            // The item is appended before ValueAdded fires, so handlers already see it at index
            // Count - 1.
            base.Add(item);

            if (ValueAdded != null)
                ValueAdded(item);
        }

        [ComVisibleAttribute(true)]public delegate void AddEventHandler(T m);
        /// <summary>
        /// Occurs when an item has been added.
        /// </summary>
        public event AddEventHandler ValueAdded;
        #endregion

        #region Insert
        /// <summary>Inserts an element into the <see cref="SEList&lt;T&gt;"/> at the specified index.</summary>
        /// <param name="index">The zero-based index at which <i>item</i> should be inserted.</param>
        /// <param name="item">The object to insert. The value can be <b>null</b> for reference types.</param>
        public void Insert(int index, T item)
        {
            // Valid positions run from 0 to Count inclusive; outside that range the base throws
            // and ValueInserted is not raised. Handlers get the item but not the index it went to.
            base.Insert(index, item);

            if (ValueInserted != null)
                ValueInserted(item);
        }

        [ComVisibleAttribute(true)]public delegate void InsertEventHandler(T m);
        /// <summary>
        /// Occurs when an item has been inserted.
        /// </summary>
        public event InsertEventHandler ValueInserted;
        #endregion

        #region Remove
        /// <summary>Removes the first occurrence of a specific object from the <see cref="SEList&lt;T&gt;"/>.</summary>
        /// <param name="item">The object to remove from the <see cref="SEList&lt;T&gt;"/>. The value can be <b>null</b> for reference types.</param>
        public void Remove(T item)
        {
            // base.Remove removes only the first item equal under the default comparer and returns
            // false when none exists, in which case ValueRemoved stays silent.
            if (base.Remove(item))
            {
                if (ValueRemoved != null)
                    ValueRemoved(item);
            }
        }
        
        [ComVisibleAttribute(true)]public delegate void RemoveEventHandler(T m);
        /// <summary>
        /// Occurs when an item has been removed.
        /// </summary>
        public event RemoveEventHandler ValueRemoved;
        #endregion

        #region RemoveAt
        /// <summary>Removes the <see cref="SEList&lt;T&gt;"/> item at the specified index.</summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        public void RemoveAt(int index)
        {
            // The item is read before removal because afterwards the same index holds the next
            // element, and an invalid index throws here before the list changes. ValueRemovedAt is
            // separate from ValueRemoved, so a handler on one misses removals reported by the
            // other.
            T item = this[index];
            base.RemoveAt(index);

            if (ValueRemovedAt != null)
                ValueRemovedAt(item);
        }
        
        [ComVisibleAttribute(true)]public delegate void RemoveAtEventHandler(T m);
        /// <summary>
        /// Occurs when an item has been removed at a given index.
        /// </summary>
        public event RemoveAtEventHandler ValueRemovedAt;
        #endregion

        #region Sort
        /// <summary>
        /// Sorts the elements in the entire <see cref="SEList&lt;T&gt;"/> using the default comparer.
        /// </summary>
        public new void Sort()
        {
            // Uses Comparer<T>.Default, which throws InvalidOperationException when T has no
            // ordering; elements move without raising the indexer events.
            base.Sort();
        }

        [ComVisibleAttribute(true)]public delegate void SortEventHandler();
        public event SortEventHandler ValueSorted;
        #endregion

        #endregion
        #endregion
    }
}
