/*
 * Adds selected, unselected and mouse-over image sources to ListBoxItem as dependency properties.
 * Drawing and switching between states are left to whatever template binds them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;


namespace SmartAudio.Zalrilia.Controls
{
    public class ImageListItem : ListBoxItem
    {
        /// <summary>
        /// Names passed to Register must be unique for each owner type. The same names on other
        /// controls do not clash because their owner type differs.
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register("SelectedItem", typeof(ImageSource), typeof(ImageListItem));

        public static readonly DependencyProperty UnSelectedItemProperty = DependencyProperty.Register("UnSelectedItem", typeof(ImageSource), typeof(ImageListItem));

        public static readonly DependencyProperty MouseOverItemProperty = DependencyProperty.Register("MouseOverItem", typeof(ImageSource), typeof(ImageListItem));


        #region Public Properties

        /// <summary>
        /// These wrappers only forward to GetValue and SetValue, so the value can also be set
        /// without passing through them.
        /// </summary>
        public ImageSource SelectedItem
        {
            get { return (ImageSource)GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public ImageSource UnSelectedItem
        {
            get { return (ImageSource)GetValue(UnSelectedItemProperty); }
            set { SetValue(UnSelectedItemProperty, value); }
        }

        public ImageSource MouseOverItem
        {
            get { return (ImageSource)GetValue(MouseOverItemProperty); }
            set { SetValue(MouseOverItemProperty, value); }
        }

        #endregion Public Properties
    }
}
