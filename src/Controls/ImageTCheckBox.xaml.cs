/*
 * Adds six image-source dependency properties to CheckBox: a checked and an unchecked image for
 * each of the normal, mouse-over and pressed states. A template can choose among them from
 * IsChecked together with IsMouseOver and IsPressed. Unlike the radio button, this control has no
 * disabled-state images and no logic beyond storing the values.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;


using SmartAudio.Zalrilia.Controls;

namespace SmartAudio.Zalrilia.Controls
{
    public class ImageTCheckBox : CheckBox
    {
        #region Public Dependency Properties

        /// <summary>
        /// Registered without metadata, so there is a null default, no inheritance and no layout or
        /// render flags. Each name must stay unique for this owner type, or Register throws.
        /// </summary>
        public static readonly DependencyProperty CheckedItemProperty = DependencyProperty.Register("CheckedItem", typeof(ImageSource), typeof(ImageTCheckBox));

        public static readonly DependencyProperty UnCheckedItemProperty = DependencyProperty.Register("UnCheckedItem", typeof(ImageSource), typeof(ImageTCheckBox));

        /// <summary>
        /// Bindings find these properties by the name passed to Register. Renaming a wrapper
        /// without also changing its registration string breaks them.
        /// </summary>
        public static readonly DependencyProperty CheckedItemMouseOverProperty = DependencyProperty.Register("CheckedItemMouseOver", typeof(ImageSource), typeof(ImageTCheckBox));

        public static readonly DependencyProperty UnCheckedItemMouseOverProperty = DependencyProperty.Register("UnCheckedItemMouseOver", typeof(ImageSource), typeof(ImageTCheckBox));

        public static readonly DependencyProperty CheckedItemPressedProperty = DependencyProperty.Register("CheckedItemPressed", typeof(ImageSource), typeof(ImageTCheckBox));

        public static readonly DependencyProperty UnCheckedItemPressedProperty = DependencyProperty.Register("UnCheckedItemPressed", typeof(ImageSource), typeof(ImageTCheckBox));

        #endregion Public Dependency Properties
      
        #region Public Properties

        /// <summary>
        /// The wrappers only forward to GetValue and SetValue. XAML and bindings skip them, so any
        /// check added here would be bypassed.
        /// </summary>
        public ImageSource CheckedItem
        {
            get { return (ImageSource)GetValue(CheckedItemProperty); }
            set { SetValue(CheckedItemProperty, value); }
        }

        public ImageSource UnCheckedItem
        {
            get { return (ImageSource)GetValue(UnCheckedItemProperty); }
            set { SetValue(UnCheckedItemProperty, value); }
        }

        public ImageSource CheckedItemMouseOver
        {
            get { return (ImageSource)GetValue(CheckedItemMouseOverProperty); }
            set { SetValue(CheckedItemMouseOverProperty, value); }
        }
        public ImageSource UnCheckedItemMouseOver
        {
            get { return (ImageSource)GetValue(UnCheckedItemMouseOverProperty); }
            set { SetValue(UnCheckedItemMouseOverProperty, value); }
        }

        public ImageSource CheckedItemPressed
        {
            get { return (ImageSource)GetValue(CheckedItemPressedProperty); }
            set { SetValue(CheckedItemPressedProperty, value); }
        }

        public ImageSource UnCheckedItemPressed
        {
            get { return (ImageSource)GetValue(UnCheckedItemPressedProperty); }
            set { SetValue(UnCheckedItemPressedProperty, value); }
        }
        #endregion Public Properties

      
    }
}
