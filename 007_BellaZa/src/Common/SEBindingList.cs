/*
 * Extends BindingList with per-operation events. The indexer setter raises SEIndexerChanging
 * before the store and SEIndexerChanged after it. Add, Insert, Remove and RemoveAt each raise
 * their own event after the base call, passing the affected item. These members hide the base ones
 * rather than override them, so the extra events fire only through an SEBindingList reference.
 */
namespace BellaZa.Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using BellaZa.Events;
    using System.Runtime.InteropServices ;

    [Serializable]
    public class SEBindingList<T> : BindingList<T>, ISENotifyIndexerChanging, ISENotifyIndexerChanged
    {
        /// <summary>
        /// Each of these handlers receives only the item, never its index.
        /// </summary>
        [ComVisible(true)]
        public delegate void AddEventHandler(T m);
        [ComVisible(true)]
        public delegate void InsertEventHandler(T m);
        [ComVisible(true)]
        public delegate void RemoveEventHandler(T m);
        [ComVisible(true)]
        public delegate void RemoveAtEventHandler(T m);

        public event SEIndexerChangingEventHandler SEIndexerChanging;
        public event SEIndexerChangedEventHandler SEIndexerChanged;
        public event AddEventHandler ValueAdded;
        public event InsertEventHandler ValueInserted;
        public event RemoveEventHandler ValueRemoved;
        public event RemoveAtEventHandler ValueRemovedAt;


        public SEBindingList()
            : base()
        {
        }

        // This method is added since property Listeners shuould
        // be notified when a value of an item is changed.
        public new T this[int index]
        {
            get
            {
                return base[index];
            }
            set
            {
                // Runs before the old item is replaced, so handlers can still read it through the
                // getter at that index.
                if (SEIndexerChanging != null)
                {
                    this.SEIndexerChanging(this, new SEIndexerChangingEventArgs(index));
                }
                base[index] = value;
                if (this.SEIndexerChanged != null)
                {
                    this.SEIndexerChanged(this, new SEIndexerChangedEventArgs(index));
                }
            }
        }

        public new void Add(T item)
        {
            base.Add(item);
            if (ValueAdded != null)
            {
                this.ValueAdded(item);
            }
        }

        public new void Insert(int index, T item)
        {
            base.Insert(index, item);
            if (ValueInserted != null)
            {
                this.ValueInserted(item);
            }
        }

        public new void Remove(T item)
        {
            // ValueRemoved fires only when the item was found and removed; a missing item is
            // ignored without notice.
            if (base.Remove(item))
            {
                if (this.ValueRemoved != null)
                {
                    this.ValueRemoved(item);
                }
            }
        }

        public new void RemoveAt(int index)
        {
            // Reads the item before removal, since afterwards the index refers to the next
            // element; an out-of-range index throws here, before anything changes.
            T t = this[index];
            base.RemoveAt(index);
            if (this.ValueRemovedAt != null)
            {
                this.ValueRemovedAt(t);
            }
        }
    }
}
