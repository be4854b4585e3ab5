/*
 * A button that carries three image properties for its selected, normal and mouse-over looks. The
 * class only stores them, so showing the right image for each state falls to a style or template
 * that binds to them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SmartAudio.Zalrilia.Controls
{
    public class ImageTButton : Button
    {
        /// <summary>
        /// SelectedItem property
        /// </summary>
        public readonly static DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(ImageSource), typeof(ImageTButton));

        /// <summary>
        /// The property is registered without metadata, so each image defaults to null. XAML and
        /// bindings set the dependency property directly and skip this wrapper, so logic added to
        /// these setters would not run for them.
        /// </summary>
        public ImageSource SelectedItem
        {
            get
            {
                return (ImageSource)GetValue(SelectedItemProperty);
            }
            set
            {
                SetValue(SelectedItemProperty, value);
            }
        }

        /// <summary>
        /// NormalItem property
        /// </summary>
        public readonly static DependencyProperty NormalItemProperty =
            DependencyProperty.Register("NormalItem", typeof(ImageSource), typeof(ImageTButton));

        public ImageSource NormalItem
        {
            get
            {
                return (ImageSource)GetValue(NormalItemProperty);
            }
            set
            {
                SetValue(NormalItemProperty, value);
            }
        }

        /// <summary>
        /// MouseOverItem property
        /// </summary>
        public readonly static DependencyProperty MouseOverItemProperty =
            DependencyProperty.Register("MouseOverItem", typeof(ImageSource), typeof(ImageTButton));

        public ImageSource MouseOverItem
        {
            get
            {
                return (ImageSource)GetValue(MouseOverItemProperty);
            }
            set
            {
                SetValue(MouseOverItemProperty, value);
            }
        }

    }
}
