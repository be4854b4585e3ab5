/*
 * Shows the profile list as styled image items built from a UserProfileSelector, which also serves
 * as the list's data context, and turns the add and delete buttons into selector calls. After each
 * add or delete, the whole list is rebuilt from the selector's names and the selection is restored
 * from the selector's index. When the shared UserProfileController reports a page value change,
 * the selection moves to the Manual profile. When the page loads, the list selects the
 * controller's current profile index.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

using SmartAudio.Core;
using SmartAudio.Core.Client;
using SmartAudio.Localization;
using SmartAudio.Zalrilia.Client;
using SmartAudio.Zalrilia.Controls;

namespace SmartAudio.Zalrilia.Client.UserProfile
{
    /// <summary>
    /// Interaction logic for UserProfileHandler.xaml
    /// </summary>
    public partial class UserProfileHandler : Handler
    {

        private UserProfileSelector _userProfileSelector;

        public UserProfileHandler()
            : base("User Profile Page")
        {
            InitializeComponent();

            _userProfileSelector = new UserProfileSelector();
            _userProfiles.DataContext = _userProfileSelector;

            _userProfiles.Style = FindResource("HorizontalScrollListBox_Style") as Style;
            RefreshListItems();
            _addProfile.Click += new System.Windows.RoutedEventHandler(_addProfile_Click);
            _deleteProfile.Click += new System.Windows.RoutedEventHandler(_deleteProfile_Click);

            this.Loaded +=new RoutedEventHandler(UserProfileHandler_Loaded);
            UserProfileController.GetInstance().OnPageVauleChanged += new UserProfileChangedHandler(UserProfileHandler_OnPageVauleChanged);
        }

        void UserProfileHandler_Loaded(object sender, RoutedEventArgs e)
        {
            _userProfiles.SelectedIndex = UserProfileController.GetInstance().CurrentProfileIndex;
            _userProfiles.ScrollIntoView(_userProfiles.SelectedItem);
        }

        void _addProfile_Click(object sender, RoutedEventArgs e)
        {

            // Index -1 with an empty custom path means a custom EQ is chosen but none is saved, so
            // the add is refused, since a new profile copies the current settings.
            if (UserProfileController.GetInstance().CurrentEQProfileIndex == -1 
                && UserProfileController.GetInstance().CurrentEQCustomProfile == "")
            {
                MessageBox.Show("Please save EQ custom profile!");
                return;
            }

            // Adds only below MaxProfileNum, 5 default plus 5 custom = 10 items; the selector also
            // adds nothing when all five Custom numbers are taken.
            if (_userProfiles.Items.Count < _userProfileSelector.MaxProfileNum)
            {
                _userProfileSelector.AddCustomProfile();
                RefreshListItems();
            }
        }



        void _deleteProfile_Click(object sender, RoutedEventArgs e)
        {
            // Requires more than MinProfileNum (5) items, so at least one custom profile exists;
            // the selector ignores items in the first five positions.
            if (_userProfiles.SelectedItem != null
                && _userProfiles.Items.Count > _userProfileSelector.MinProfileNum)
            {
                _userProfileSelector.DeleteCustomProfile(((ImageListItem)_userProfiles.SelectedItem).Name);
                RefreshListItems();
            }
        }

        public void RefreshListItems()
        {
            _userProfiles.Items.Clear();

            ImageListItem item;
            foreach (string i in _userProfileSelector.ItemsCollection)
            {
                item = new ImageListItem();
                item.Style = FindResource(i + "ListItem") as Style;
                item.Name = i;
               
                // Digits are stripped only for the tooltip key, so Custom1 and Custom3 both bind
                // to the Custom string, while the style key keeps the digit, e.g. Custom3ListItem.
                Regex rx = new Regex(@"\d");
                string s = rx.Replace(i, "");
                System.Windows.Data.Binding b = new System.Windows.Data.Binding();
                b.Source = ZalriliaLocalizableStrings.NamedStrings;
                b.Path = new PropertyPath(s);
                item.SetBinding(System.Windows.FrameworkElement.ToolTipProperty, b);

                _userProfiles.Items.Add(item);
            }

            _userProfiles.SelectedItem = _userProfiles.Items[_userProfileSelector.SelectedIndex];
            _userProfiles.ScrollIntoView(_userProfiles.SelectedItem);
        }

        void UserProfileHandler_OnPageVauleChanged()
        {
            _userProfileSelector.ChangeToManualListItem();
        }
    }
}
