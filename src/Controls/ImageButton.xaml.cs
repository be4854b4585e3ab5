/*
 * Adds four image-source dependency properties to Button, for the pressed, normal and two disabled
 * looks. The class itself draws nothing, so a style or template has to bind to these properties to
 * show them.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Media;
using System.Windows.Media.Animation;


namespace SmartAudio.Zalrilia.Controls
{
    public class ImageButton : Button
    {		
        /// <summary>
        /// Registered without metadata, so each property defaults to null and is not inherited.
        /// Registration must stay static so it happens once for the type; registering the same name
        /// again throws.
        /// </summary>
        public static readonly DependencyProperty PressedItemProperty = DependencyProperty.Register("PressedItem", typeof(ImageSource), typeof(ImageButton));

        public static readonly DependencyProperty NormalItemProperty = DependencyProperty.Register("NormalItem", typeof(ImageSource), typeof(ImageButton));

        public static readonly DependencyProperty SelectedItemDisabledProperty = DependencyProperty.Register("SelectedItemDisabled", typeof(ImageSource), typeof(ImageButton));

        public static readonly DependencyProperty UnselectedItemDisabledProperty = DependencyProperty.Register("UnselectedItemDisabled", typeof(ImageSource), typeof(ImageButton));

        #region Public Properties

        /// <summary>
        /// XAML and bindings set the value through SetValue directly, so these wrappers must stay
        /// plain forwards with no extra logic.
        /// </summary>
        public ImageSource PressedItem
        {
            get { return (ImageSource)GetValue(PressedItemProperty); }
            set { SetValue(PressedItemProperty, value); }
        }

        public ImageSource NormalItem
        {
            get { return (ImageSource)GetValue(NormalItemProperty); }
            set { SetValue(NormalItemProperty, value); }
        }

        public ImageSource SelectedItemDisabled
        {
            get { return (ImageSource)GetValue(SelectedItemDisabledProperty); }
            set { SetValue(SelectedItemDisabledProperty, value); }
        }

        public ImageSource UnselectedItemDisabled
        {
            get { return (ImageSource)GetValue(UnselectedItemDisabledProperty); }
            set { SetValue(UnselectedItemDisabledProperty, value); }
        }

        #endregion Public Properties
    }
}
