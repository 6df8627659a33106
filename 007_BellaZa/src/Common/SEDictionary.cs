/*
 * A generic dictionary that reports changes through events. The indexer setter raises
 * SEIndexerChanging and SEIndexerChanged around each write, and Add raises ValueAdded once the
 * pair is stored. Remove raises ValueRemoved with the key and the value the key held. Because Add
 * and Remove are declared new and the indexer hides the base one, calls through a
 * Dictionary<TKey,TValue> or IDictionary reference skip every event. Adding a new key through the
 * indexer raises only the indexer events and never ValueAdded, so a listener that tracks content
 * must handle both paths.
 */
using BellaZa.Events;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace BellaZa.Common
{
    /// <summary>
    /// Dictionary raising events when its content changes.
    /// </summary>
    /// <typeparam name="TKey">key's attribut</typeparam>
    /// <typeparam name="TValue">value's attribut</typeparam>
    [System.Serializable()]
    public class SEDictionary<TKey, TValue> : System.Collections.Generic.Dictionary<TKey, TValue>, ISENotifyIndexerChanging, ISENotifyIndexerChanged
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
        /// Keys are matched with the default equality comparer for TKey, that is, TKey's own Equals
        /// and GetHashCode.
        /// </summary>
        public SEDictionary()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SEDictionary&lt;TKey,TValue&gt;"/> class that is empty and has the specified initial capacity. 
        /// </summary>
        /// <param name="capacity">The number of elements that the new dictionnary can initially store.</param>
        public SEDictionary(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SEDictionary&lt;TKey,TValue&gt;"/> class with serialized data.
        /// </summary>
        /// <param name="info">The serialization data.</param>
        /// <param name="context">The source of the serialized stream.</param>
        protected SEDictionary(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region 3-Public properties

        #region this
        /// <summary>
        /// Gets or sets a <typeparamref name="TValue"/> value given a specified <typeparamref name="TKey"/> key.
        /// </summary>
        /// <param name="key">The key to look for.</param>
        /// <returns>A <typeparamref name="TValue"/> value which corresponds to the given key.</returns>
        public TValue this[TKey key]
        {
            get
            {
                // Throws KeyNotFoundException for an absent key; TryGetValue probes without an
                // exception.
                return base[key];
            }
            // base[key] = value adds the key when it is missing and replaces the value otherwise,
            // and no event tells the two cases apart. A null reference key throws
            // ArgumentNullException after SEIndexerChanging has already run, so SEIndexerChanged
            // is then skipped.
            set
            {
                if (this.SEIndexerChanging != null)
                    this.SEIndexerChanging(this, new SEIndexerChangingEventArgs(key));

                base[key] = value;

                if (this.SEIndexerChanged != null)
                    this.SEIndexerChanged(this, new SEIndexerChangedEventArgs(key));
            }
        }
        #endregion

        #endregion

        #region 4-Public Methods

        #region Add
        /// <summary>
        /// Add a new <see cref="TKey"/> key and <see cref="TValue"/> value in the dictionary.
        /// </summary>
        /// <param name="key">The <see cref="TKey"/> to look for.</param>
        /// <param name="value">The <see cref="TValue"/> value which corresponds to the given Key.</param>
        public new void Add(TKey key, TValue value)
        {
            // A key already present makes base.Add throw ArgumentException, so ValueAdded fires
            // only for a new key and the old value is kept.
            base.Add(key, value);

            if (ValueAdded != null)
                ValueAdded(key, value);
        }
        
        [ComVisibleAttribute(true)]
        public delegate void AddEventHandler(TKey key, TValue value);
        /// <summary>
        /// Occurs when a key and its value have been added.
        /// </summary>
        public event AddEventHandler ValueAdded;
        #endregion

        #region Remove
        /// <summary>
        /// Remove a <see cref="TKey"/> key and it's <see cref="TValue"/> value in the dictionary.
        /// </summary>
        /// <param name="key">The <see cref="TKey"/> to look for.</param>
        public new void Remove(TKey key)
        {
            // The value is looked up before removal because it is gone afterwards. When the key is
            // absent, TryGetValue leaves item at default(TValue), but that value is never reported
            // because ValueRemoved fires only when base.Remove returns true. For example, removing
            // key 3 that maps to "a" reports (3, "a").
            TValue item;
            this.TryGetValue(key, out item);
            if (base.Remove(key))
            {
                if (ValueRemoved != null)
                    ValueRemoved(key, item);
            }
        }

        [ComVisibleAttribute(true)]
        public delegate void RemoveEventHandler(TKey key, TValue value);
        /// <summary>
        /// Occurs when a key and its value have been removed.
        /// </summary>
        public event RemoveEventHandler ValueRemoved;
        #endregion

        /// <summary>
        /// Method called before a value is updated.
        /// </summary>
        /// <param name="key">The key to update.</param>
        /// <param name="value">The new data.</param>
        /// <returns>True if the update is alowed, false otherwise.</returns>
        [ComVisibleAttribute(true)]
        public delegate bool BeforeUpdateEventHandler(TKey key, TValue value);

        /// <summary>
        /// Method called after a value is updated.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The object which is modified.</param>
        [ComVisibleAttribute(true)]
        public delegate void AfterUpdateEventHandler(TKey key, TValue value);
        #endregion

        #endregion
    }
}
