/*
 * Adds checked, unchecked, disabled checked, disabled unchecked and mouse-over images to
 * RadioButton as dependency properties. A template can then pick an image from IsChecked,
 * IsEnabled and IsMouseOver. The class holds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;


using SmartAudio.Zalrilia.Controls;

namespace SmartAudio.Zalrilia.Controls
{
    public class ImageRadioButton : RadioButton
    {
        #region Public Dependency Properties

        /// <summary>
        /// All five properties are registered without metadata. They default to null, and a change
        /// in value requests no layout or render pass by itself.
        /// </summary>
        public static readonly DependencyProperty CheckedItemProperty = DependencyProperty.Register("CheckedItem", typeof(ImageSource), typeof(ImageRadioButton));

        public static readonly DependencyProperty UnCheckedItemProperty = DependencyProperty.Register("UnCheckedItem", typeof(ImageSource), typeof(ImageRadioButton));

        public static readonly DependencyProperty CheckedItemDisabledProperty = DependencyProperty.Register("CheckedItemDisabled", typeof(ImageSource), typeof(ImageRadioButton));

        public static readonly DependencyProperty UnCheckedItemDisabledProperty = DependencyProperty.Register("UnCheckedItemDisabled", typeof(ImageSource), typeof(ImageRadioButton));

        /// <summary>
        /// ImageListItem also registers the name MouseOverItem. This works because Register checks
        /// names per owner type.
        /// </summary>
        public static readonly DependencyProperty MouseOverItemProperty = DependencyProperty.Register("MouseOverItem", typeof(ImageSource), typeof(ImageRadioButton));


        #endregion Public Dependency Properties

        #region Public Properties

        /// <summary>
        /// This forwards straight to the dependency property, which XAML bypasses, so logic placed
        /// here would not always run.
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

        public ImageSource CheckedItemDisabled
        {
            get { return (ImageSource)GetValue(CheckedItemDisabledProperty); }
            set { SetValue(CheckedItemDisabledProperty, value); }
        }

        public ImageSource UnCheckedItemDisabled
        {
            get { return (ImageSource)GetValue(UnCheckedItemDisabledProperty); }
            set { SetValue(UnCheckedItemDisabledProperty, value); }
        }

        public ImageSource MouseOverItem
        {
            get { return (ImageSource)GetValue(MouseOverItemProperty); }
            set { SetValue(MouseOverItemProperty, value); }
        }

        
        #endregion Public Properties


    }
}
