/*
 * Keeps a fixed-size list of toggle items in which switching one on switches the others off, like
 * a radio group, and raises OnSelectionChanged after each switch. The constructor creates the
 * items and subscribes to their PropertyChanged events. The handler enforces the single-on rule,
 * and SelectedIndex reads or sets the item that is on by its position.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using SmartAudio.Core.Client;
using System.ComponentModel;

namespace SmartAudio.Zalrilia.Controls
{
    /// <summary>
    /// The argument is the item whose state changed. It is null if that sender is not a
    /// CheckboxListItem.
    /// </summary>
    public delegate void SelectedChangedHandler(CheckboxListItem listItem);
    
    public class CheckboxList
    {
        private List<ToggleObject> _checkboxList;

        public event SelectedChangedHandler OnSelectionChanged;
        
        public CheckboxList(int numberOfItems)
        {
            _checkboxList = new List<ToggleObject>();
            for (int index = 0; index < numberOfItems; index++)
            {
                ToggleObject boxListItem = new CheckboxListItem();
                // Items that do not implement INotifyPropertyChanged are still added to the list
                // but are never watched.
                INotifyPropertyChanged np = boxListItem as INotifyPropertyChanged;

                if (np != null)
                {
                    np.PropertyChanged += new PropertyChangedEventHandler(propertyChanged_PropertyChanged);
                }
                
                _checkboxList.Add(boxListItem);
            }
        }
   
        public List<ToggleObject> ToggleListItems
        {
            get { return _checkboxList; }
        }

        /// <summary>
        /// When an item is switched off, subscribers are only notified. When an item is switched
        /// on, every other item that is on is cleared before subscribers are notified.
        /// </summary>
        void propertyChanged_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
             ToggleObject newSelected = sender as ToggleObject;
            if (!newSelected.IsFeatureON) // not select
            {

                if (OnSelectionChanged != null)
                {
                    OnSelectionChanged(sender as CheckboxListItem);
                }
                return;
            }

            foreach (ToggleObject box in _checkboxList)
            {
                
                INotifyPropertyChanged np = box as INotifyPropertyChanged;

                if (np != null)
                {
                    // Detaching here keeps the cleared item's own PropertyChanged from re-entering
                    // this handler. A freshly created delegate removes the earlier subscription
                    // because delegates compare equal by target and method.
                    np.PropertyChanged -= new PropertyChangedEventHandler(propertyChanged_PropertyChanged);
                }

                if (sender != box && box.IsFeatureON)
                {
                    box.IsFeatureON = false;
                    box.FirePropertyChanged("IsFeatureON");

                }

                np = box as INotifyPropertyChanged;

                if (np != null)
                {
                    np.PropertyChanged += new PropertyChangedEventHandler(propertyChanged_PropertyChanged);
                }
            }

            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(sender as CheckboxListItem);
            }
        }

        /// <summary>
        /// Returns the position of the first item that is on, or -1 when none is on or the list is
        /// empty. For example, [off, on, off] stops the loop at index 1 and returns 1.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                int index = -1;

                bool modeON = false;
                foreach (ToggleObject boxItem in _checkboxList)
                {
                    index++;
                    if (boxItem.IsFeatureON)
                    {
                        modeON = true;
                        break;
                    }
                }

                if (!modeON)
                {
                    return -1;
                }
                else
                {
                    return index;
                }
            }
            set
            {
                if (value == -1)
                {
                    foreach (ToggleObject boxItem in _checkboxList)
                    {
                        boxItem.IsFeatureON = false;
                        boxItem.FirePropertyChanged("IsFeatureON");
                    }
                }
                else
                {
                    // Only the chosen item is set here; the others are cleared by the
                    // PropertyChanged handler. Any other value outside 0..Count-1 throws
                    // ArgumentOutOfRangeException from the list indexer.
                    _checkboxList[value].IsFeatureON = true;
                }
            }
        }

    }
}
