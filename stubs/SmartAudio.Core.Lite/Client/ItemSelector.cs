// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// A client holding a list of named items in the order they were added, each with a value, and
// the selected item and value.

using System.Collections.Generic;
using System.Collections.ObjectModel;
using CxHDAudioAPILib;

namespace SmartAudio.Core.Client
{
    public class ItemSelector<TKey, TValue> : AudioClient
    {
        protected ObservableCollection<TKey> _itemsCollection = new ObservableCollection<TKey>();

        private TKey _selectedItem;
        private TValue _selectedValue;

        public ItemSelector(string name, CxHDAudioFactory audioFactory = null)
            : base(name, audioFactory)
        {
            NameValuePair = new Dictionary<TKey, TValue>();
        }

        /// <summary>
        /// The item names in order.
        /// </summary>
        public ObservableCollection<TKey> ItemsCollection
        {
            get { return _itemsCollection; }
        }

        public Dictionary<TKey, TValue> NameValuePair { get; private set; }

        public virtual TKey SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (!EqualityComparer<TKey>.Default.Equals(_selectedItem, value))
                {
                    _selectedItem = value;
                    FirePropertyChanged("SelectedItem");
                }
            }
        }

        public virtual TValue SelectedValue
        {
            get { return _selectedValue; }
            set
            {
                if (!EqualityComparer<TValue>.Default.Equals(_selectedValue, value))
                {
                    _selectedValue = value;
                    FirePropertyChanged("SelectedValue");
                }
            }
        }

        public void AddItem(TKey key, TValue value = default(TValue))
        {
            NameValuePair.Add(key, value);
            _itemsCollection.Add(key);
        }

        public void RemoveItem(TKey key)
        {
            NameValuePair.Remove(key);
            _itemsCollection.Remove(key);
        }

        public TKey ItemByIndex(int index)
        {
            return _itemsCollection[index];
        }

        /// <summary>
        /// Position of the item, or -1 when it is not in the list.
        /// </summary>
        public int IndexOfItem(TKey key)
        {
            return _itemsCollection.IndexOf(key);
        }

        /// <summary>
        /// The item's value, or the default value when the item is not in the list.
        /// </summary>
        public TValue LookupValueFromKey(TKey key)
        {
            TValue value;
            NameValuePair.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// The first item in order with this value, or the default name when there is none.
        /// </summary>
        public TKey LookupKeyFromValue(TValue value)
        {
            foreach (TKey key in _itemsCollection)
            {
                if (EqualityComparer<TValue>.Default.Equals(NameValuePair[key], value))
                {
                    return key;
                }
            }
            return default(TKey);
        }
    }
}
