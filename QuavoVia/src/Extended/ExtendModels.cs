/*
 * Defines a value, display text and image item for combo boxes, a lookup of such items by value,
 * and a typed wrapper. The wrapper passes list operations through to a ComboBox's item collection
 * and reports each change through a callback.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuavoVia.Extended
{
    [Serializable]
    public class ComboBoxItem
    {
        private string _value = string.Empty;
        private string _display = string.Empty;
        private Image _image = null;
        public string Value { get => _value; set => _value = value; }
        public string Display { get => _display; set => _display = value; }
        public Image Image { get => _image; set => _image = value; }

        public ComboBoxItem()
        {
            _value = string.Empty;
            _display = string.Empty;
            // A 1×1 bitmap keeps Image non-null for items made by the first two constructors. The
            // three-argument constructor stores whatever it is given, null included.
            _image = new Bitmap(1, 1);
        }
        public ComboBoxItem(string value, string display)
        {
            _value = value;
            _display = display;
            _image = new Bitmap(1, 1);
        }
        public ComboBoxItem(string value, string display, Image image)
        {
            _value = value;
            _display = display;
            _image = image;
        }
    }

    public class ExtendModels
    {
        /// <summary>
        /// Scans the list in order and returns the first item whose Value equals _code by ordinal,
        /// case-sensitive comparison. A null or empty list, or no match, gives null; for example,
        /// items "udp" and "tcp" searched with "TCP" return null.
        /// </summary>
        public static ComboBoxItem GetProtocolByCode(List<ComboBoxItem>_listVpnProtocols, string _code)
        {
            if (_listVpnProtocols == null || _listVpnProtocols.Count <= 0) return null;
            foreach (ComboBoxItem item in _listVpnProtocols)
            {
                if(item.Value == _code)
                {
                    return item;
                }
            }
            return null;
        }
    }

    public class ComboCollection<TComboBoxItem> : System.Collections.CollectionBase
    {
        public EventHandler UpdateItems;

        /// <summary>
        /// This must be assigned before any member is used, since every operation reads it
        /// directly.
        /// </summary>
        public ComboBox.ObjectCollection ItemsBase { get; set; }

        public ComboBoxItem this[int index]
        {
            get { return (ComboBoxItem)ItemsBase[index]; }
            set { ItemsBase[index] = value; }
        }

        public int Add(ComboBoxItem value)
        {
            int index = ItemsBase.Add(value);
            // UpdateItems is called without a null check, so it must be set before Add, Insert or
            // Remove. It runs only after the collection has changed.
            UpdateItems(this, null);
            return index;
        }

        public int IndexOf(ComboBoxItem value)
        {
            return ItemsBase.IndexOf(value);
        }

        public void Insert(int index, ComboBoxItem value)
        {
            ItemsBase.Insert(index, value);
            UpdateItems(this, null);
        }

        public void Remove(ComboBoxItem value)
        {
            ItemsBase.Remove(value);
            UpdateItems(this, null);
        }

        public bool Contains(ComboBoxItem value)
        {
            return ItemsBase.Contains(value);
        }
    }
}
