/*
 * Extends Slider so that values are committed through OnCommitValue only at the end of a thumb
 * drag or on arrow-key changes, not on every intermediate value. While ShowTooltip is set, the
 * tooltip is refreshed during a drag, from OnGetTooltipText or else from AutoToolTipFormat. The
 * _dragging flag ties the drag start to its completion.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;


namespace SmartAudio.Zalrilia.Controls
{
    public delegate string GetToolTipText();
    public delegate void CommitValueHandler(object sender, double value);

    public class FormattedSlider : Slider
    {
        private ToolTip _autoToolTip;
        private string _autoToolTipFormat;
        public event CommitValueHandler OnCommitValue;
        public event GetToolTipText OnGetTooltipText;
        private bool _dragging = false;

        public FormattedSlider()
        {
            this.ValueChanged += new RoutedPropertyChangedEventHandler<double>(FormattedSlider_ValueChanged);
        }

        /// <summary>
        /// Commits here only while an arrow key is held down. Mouse drags therefore wait for the
        /// commit when the drag completes.
        /// </summary>
        void FormattedSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (OnCommitValue != null)
            {
                if (Keyboard.IsKeyDown(Key.Left) || Keyboard.IsKeyDown(Key.Right) || Keyboard.IsKeyDown(Key.Up) || Keyboard.IsKeyDown(Key.Down))
                {

                    OnCommitValue(this, e.NewValue);
                    e.Handled = true;
                }
            }
        }

        public string AutoToolTipFormat
        {
            get { return _autoToolTipFormat; }
            set { _autoToolTipFormat = value; }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (OnCommitValue != null)
            {
                // This runs after base handling, so this.Value already holds the moved value.
                if (e.Key == Key.Up || e.Key == Key.Down)
                {
                    OnCommitValue(this, this.Value);
                    _dragging = false;
                }
            }
        }
        protected override void OnThumbDragStarted(DragStartedEventArgs e)
        {
            FormatAutoToolTipContent();
            _dragging = true;
        }

        /// <summary>
        /// Commits only if the drag began through OnThumbDragStarted, then clears the flag so that
        /// one drag yields one commit.
        /// </summary>
        protected override void OnThumbDragCompleted(DragCompletedEventArgs e)
        {
            if (_dragging && OnCommitValue != null)
            {
                OnCommitValue(this, this.Value);
                _dragging = false;
            }
        }

        public bool ShowTooltip { get; set; }

        protected override void OnThumbDragDelta(DragDeltaEventArgs e)
        {
            base.OnThumbDragDelta(e);
            FormatAutoToolTipContent();
        }

        private void FormatAutoToolTipContent()
        {
            if (!ShowTooltip)
            {
                return;
            }

            // The tooltip callback takes precedence over the format string. With neither set, or
            // with no ToolTip object, the content is left unchanged.
            if (OnGetTooltipText != null && AutoToolTip != null)
            {
                AutoToolTip.Content = OnGetTooltipText();
                return;
            }

            if (!string.IsNullOrEmpty(AutoToolTipFormat) && AutoToolTip != null)
            {
                // For a format of "{0} dB" and a Value of 3.5, the content becomes "3.5 dB", using
                // the current culture's number format.
                AutoToolTip.Content = string.Format(AutoToolTipFormat, this.Value.ToString());
            }
        }

        private ToolTip AutoToolTip
        {
            // Caches the ToolTip property only when it holds a ToolTip object; a string tooltip
            // leaves this null. Once a ToolTip is cached, later replacement of the ToolTip
            // property is not seen.
            get
            {
                if (_autoToolTip == null)
                {

                    _autoToolTip = this.ToolTip as ToolTip;
                }
                return _autoToolTip;
            }
        }
    }
}
