/*
 * Shows a set of Speaker controls around a listener in a room preview and lets the user move or
 * rotate them, with each change reaching the driver through the connected VirtualClient's
 * SpeakerConfiguration. The constructor gathers the Speaker children of _owner. Connect then pairs
 * them, in that order, with the available speaker entries and subscribes Reset to profile changes.
 * The first Loaded sets the step values and calls Reset. Rotation runs either continuously, with a
 * DispatcherTimer moving every speaker one step per tick until Stop, or one step at a time from a
 * circular mouse drag in CustomDrag mode; in CustomPlacement mode a pressed speaker follows the
 * mouse, held within a circle of radius 80 around PreviewCenter.
 */
#region Using Directives

using SmartAudio.Core;
using SmartAudio.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

#endregion

namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
    public partial class SpeakerPreview : Handler, ISpeakerPreview
    {
        /// <summary>
        /// Maps each speaker entry from the configuration to the Speaker control that shows it;
        /// only Connect fills it.
        /// </summary>
        private Dictionary<SpeakerInformation, Speaker> _speakerSettings;

        private List<Speaker> _speakers;

        private VirtualClient _virtualPage;

        /// <summary>
        /// Mouse angle around _roomCenter at the last drag step, in degrees. It is -1 when no
        /// CustomDrag is in progress, which works as a flag because Angle never returns a negative
        /// value.
        /// </summary>
        private double _startingAngle = -1;

        private Cursor _defaultCursor;

        #region All Private Data Members

        private Point _roomCenter;

        /// <summary>
        /// Drives continuous rotation: RotateClockwise and RotateCounterClockwise start it, and
        /// Stop stops it.
        /// </summary>
        private DispatcherTimer _timer = new DispatcherTimer(DispatcherPriority.Render);

        private Point _listenerCenter;

        private Speaker _draggedSpeaker;

        private bool _isDragging;

        /// <summary>
        /// Mouse and speaker-centre positions captured at button down; a move places the speaker at
        /// startPointDot plus the mouse's offset from startPointMouse.
        /// </summary>
        private Point startPointMouse;

        private Point startPointDot;

        /// <summary>
        /// Half its Width, 80, is the farthest a dragged speaker may sit from PreviewCenter; only
        /// Width is read for that.
        /// </summary>
        private Rect _rectBoundary = new Rect(35, 35, 160, 160);

        /// <summary>
        /// Keeps the Loaded work to the first load, since WPF raises Loaded again whenever the
        /// control re-enters the visual tree.
        /// </summary>
        private bool _intialized;

        private MoveToNextHandler _moveToNextHandler;

        #endregion

        public SpeakerPreview()
        {
            InitializeComponent();

            // TimeSpan(long) counts 100-nanosecond ticks, so the interval is ShifterTimer times 20
            // of those units.
            _timer.Interval = new TimeSpan(GlobalDefinitions.ShifterTimer * 20);
            _timer.Tick += _timer_Tick;

            PreviewCenter = new Point(100, 100);
            ListenerCenter = new Point(100, 100);


            _speakerSettings = new Dictionary<SpeakerInformation, Speaker>();

            _speakers = new List<Speaker>();

            // Only direct children of _owner that are Speaker controls are collected, in child
            // order; that order decides which configuration entry each one gets in Connect.
            foreach (UIElement element in _owner.Children)
            {
                var speaker = element as Speaker;
                if (speaker != null)
                {
                    _speakers.Add(speaker);
                    speaker.SpeakerPreview = this;
                    // A Reset from a profile change can come before Loaded (a tab not yet shown);
                    // an empty boundary would then pull every speaker onto the centre.
                    speaker.RectBoundary = _rectBoundary;
                }
            }
            
            // Disabling the control halts any running rotation.
            IsEnabledChanged += SpeakerPreview_IsEnabledChanged;
            _defaultCursor = Cursor;

            Loaded += SpeakerPreview_Loaded;
             
        }

        void SpeakerPreview_Loaded(object sender, RoutedEventArgs e)
        {
            // Reset reads through _virtualPage, so Connect must have run before the first Loaded.
            if (!_intialized)
            {
                if (_speakers.Count > 0)
                {
                    _rectBoundary = new Rect(35, 35, 160, 160);
                    _roomCenter = new Point(100, 100);

                    foreach (var speaker in _speakers)
                    {
                        speaker.RectBoundary = _rectBoundary;
                    }
                }

                NumerOfSteps = 10.0;
                StepSize = 3;

                Reset();

                _intialized = true;
            }
        }

        #region ISpeakrePreview Members

        public IShifter Shifter { get; set; }

        public Point PreviewCenter { get; private set; }

        public double NumerOfSteps { get; private set; }

        public double StepSize { get; private set; }

        /// <summary>
        ///     The center of the listners who is listenning from the speker
        /// </summary>
        public Point ListenerCenter
        {
            get { return _listenerCenter; }
            set
            {
                _listenerCenter = value;
            }
        }

        #endregion

        #region Public Methods
        
        public override bool Connect(object objectToConnect)
        {
            var result = base.Connect(objectToConnect);

            // Speakers are paired by position: the i-th value of AvailableSpeakers goes to the
            // i-th collected Speaker. There must be at least as many Speaker children as entries,
            // and Dictionary.Add throws if the same entry is added a second time.
            int i = 0;
            _virtualPage = objectToConnect as VirtualClient;
            // Every profile change then runs Reset, after VirtualClient has written the new
            // profile values to the driver.
            _virtualPage.OnUserProfileChanged += Reset;

            foreach (var speakersInfo in _virtualPage.SpeakerConfiguration.AvailableSpeakers.Values)
            {
                Speaker speaker = _speakers[i++];

                speaker.SpeakerInformation = speakersInfo;
                _speakerSettings.Add(speakersInfo, speaker);
            }

            return result;
        }

        #endregion

        #region Private Methods

        private void SpeakerPreview_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!IsEnabled)
            {
                Stop();
            }
        }

        public override void Refresh()
        {
            _virtualPage.SpeakerConfiguration.ReadValuesFromDriver();
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            // The delegate is created on the first tick and reused after that.
            if (_moveToNextHandler == null)
            {
                _moveToNextHandler = OnMoveToNextAngle;
            }

            // Dispatcher.Invoke waits until every speaker has moved one step before the tick
            // handler returns.
            Dispatcher.Invoke(_moveToNextHandler, DispatcherPriority.Render, new object[0]);
        }

        #region Mouse Operations

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs args)
        {
            base.OnMouseLeftButtonDown(args);
            // Only a press on an Image whose logical parent is a Speaker starts a drag, and only
            // in the two custom preview operations; other presses do nothing here.
            if (args.OriginalSource is Image)
            {
                var parent = (args.OriginalSource as Image).Parent;

                if (parent is Speaker)
                {
                    if (Shifter.PreviewOperation == PreviewOperation.CustomPlacement
                        || Shifter.PreviewOperation == PreviewOperation.CustomDrag)
                    {
                        // CopyValueToManual runs before any position changes.
                        UserProfile.UserProfileController.GetInstance().CopyValueToManual();
                        _draggedSpeaker = parent as Speaker;

                        startPointDot = _draggedSpeaker.Center;
                        startPointMouse = args.GetPosition(this);

                        if (Shifter.PreviewOperation == PreviewOperation.CustomDrag)
                        {
                            // In CustomDrag the speaker itself stays put; the mouse's angle around
                            // the room centre is recorded so later moves can be turned into
                            // rotation steps.
                            _startingAngle = Angle(startPointMouse, _roomCenter);
                        }

                        // Capturing the mouse keeps move and button-up events coming even when the
                        // pointer leaves the control.
                        CaptureMouse();
                        _isDragging = true;
                    }
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs args)
        {
            base.OnMouseMove(args);

            if (_draggedSpeaker != null)
            {
                if (_isDragging)
                {
                    Cursor = Cursors.Hand;
                    var localWindowPoint = args.GetPosition(this);

                    // Moves the speaker by the mouse's offset from the press point rather than to
                    // the pointer, so grabbing off-centre causes no jump. For example, centre
                    // (150,100), press (152,98) and pointer now at (160,110) give (158,112).
                    var location =
                        new Point(startPointDot.X - startPointMouse.X + localWindowPoint.X,
                                  startPointDot.Y - startPointMouse.Y + localWindowPoint.Y);

                    location = AdjustDotposition(location, _rectBoundary);

                    if (Shifter.PreviewOperation != PreviewOperation.CustomDrag)
                    {
                        _draggedSpeaker.UpdateCenter(location, startPointDot, true);
                    }

                    if (Shifter.PreviewOperation == PreviewOperation.CustomDrag)
                    {
                        // True only after a CustomDrag press, since button up sets the angle back
                        // to -1.
                        if (_startingAngle >= 0)
                        {
                            var newAngle = Angle(localWindowPoint, _roomCenter);
                            // Comparing whole degrees ignores sub-degree jitter; any change that
                            // passes rotates every speaker by exactly one step, however large the
                            // change.
                            if (Math.Round(newAngle, 0) != Math.Round(_startingAngle, 0))
                            {
                                var dragOperation = DetermineDragOperation(_startingAngle, newAngle);

                                // The new angle becomes the reference, so the next step is
                                // measured from here.
                                _startingAngle = newAngle;

                                switch (dragOperation)
                                {
                                    case DragDirection.ClockWise:
                                        {
                                            RotateClockwiseOnceAsync();
                                        }
                                        break;
                                    case DragDirection.CounterColockWise:
                                        {
                                            RotateCounterClockwiseOnceAsync();
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
            }
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs args)
        {
            base.OnMouseLeftButtonUp(args);
            // The cursor is restored even when no drag was in progress.
            Cursor = _defaultCursor;
            if (_draggedSpeaker != null)
            {
                if (_isDragging)
                {
                    var localWindowPoint = args.GetPosition(this);
                    var location =
                        new Point(startPointDot.X - startPointMouse.X + localWindowPoint.X,
                                  startPointDot.Y - startPointMouse.Y + localWindowPoint.Y);

                    // The button-up point is applied once more, so a placed speaker ends where the
                    // mouse was released.
                    location = AdjustDotposition(location, _rectBoundary);

                    if (Shifter.PreviewOperation != PreviewOperation.CustomDrag)
                    {
                        _draggedSpeaker.UpdateCenter(location, startPointDot, true);
                    }
                }
            }

            // All drag state is cleared on every button up.
            ReleaseMouseCapture();
            _draggedSpeaker = null;
            _isDragging = false;
            _startingAngle = -1;
        }

        private void OnMoveToNextAngle()
        {
            foreach (Speaker speaker in _speakers)
            {
                speaker.MoveToNextAngle();
            }
        }

        private void UpdateListnerInfo()
        {
            foreach (Speaker speaker in _speakers)
            {
                speaker.UpdateSpeakerInfoWRTListener();
            }

            _virtualPage.SpeakerConfiguration.ReadLevelsFromDriver();
        }

        #endregion

        #region ISpeakerPreview Methods

        public void RotateCounterClockwise()
        {
            // Stop first halts any earlier rotation, so only one direction runs at a time; window
            // dragging stays off until Stop turns it back on.
            Stop();
            _timer.Start();
            EnableDraggingWindow(false);
            foreach (Speaker speaker in _speakers)
            {
                speaker.AnimateCounterClockWise();
            }
        }

        public void RotateClockwise()
        {
            Stop();
            _timer.Start();
            EnableDraggingWindow(false);
            foreach (Speaker speaker in _speakers)
            {
                speaker.AnimateClockWise();
            }
        }

        private void EnableDraggingWindow(bool enable)
        {
            // Does nothing when the main window's content does not implement IApplicationTitleBar.
            var mainWindow = Application.Current.MainWindow.Content as IApplicationTitleBar;
            if (mainWindow != null) mainWindow.EnableDragging = enable;
        }

        public void RotateClockwiseOnceAsync()
        {
            // Dispatcher.Invoke is synchronous, so each speaker finishes its step before the next
            // one starts; the whole pass is made under a lock on this.
            lock (this)
            {

                foreach (Speaker speaker in _speakers)
                {

                    // false selects the clockwise branch of AnimateHandler.
                    Dispatcher.Invoke(new AnimateHandlerEx(AnimateHandler), DispatcherPriority.Render, speaker, false);
                }
            }
        }

        public void RotateCounterClockwiseOnceAsync()
        {
            lock (this)
            {

                foreach (Speaker speaker in _speakers)
                {
                    Dispatcher.Invoke(new AnimateHandlerEx(AnimateHandler), DispatcherPriority.Render, speaker, true);
                }
            }
        }

        private void AnimateHandler(Speaker speaker, bool counterClockWise)
        {
            if (!counterClockWise)
                        {
                            speaker.AnimateClockWiseOnce();
                        }
            else
                        {
                            speaker.AnimateCounterClockWiseOnce();
                        }

        }

        /// <summary>
        /// Same single step as RotateClockwiseOnceAsync, but called directly, without the lock or
        /// the dispatcher.
        /// </summary>
        public void RotateClockwiseOnce()
        {
            foreach (Speaker speaker in _speakers)
            {
                speaker.AnimateClockWiseOnce();
            }
        }

        public void RotateCounterClockwiseOnce()
        {
            foreach (Speaker speaker in _speakers)
            {
                speaker.AnimateCounterClockWiseOnce();
            }
        }

        public void Stop()
        {
            _timer.Stop();
            EnableDraggingWindow(true);
            foreach (Speaker speaker in _speakers)
            {
                speaker.Stop();
            }
        }

        public void Reset()
        {
            // Stop also re-enables window dragging.
            Stop();
            foreach (Speaker speaker in _speakers)
            {
                speaker.Reset();
            }

            PreviewCenter = new Point(100, 100);
            ListenerCenter = new Point(100, 100);

            // Levels are read back from the driver after the speakers return to their reset
            // positions.
            _virtualPage.SpeakerConfiguration.ReadLevelsFromDriver();
        }

        public void ZoomIn()
        {
            foreach (Speaker speaker in _speakers)
            {   
                // This first pass only checks. If any non-static speaker cannot zoom, the method
                // returns before any speaker changes, so either all non-static speakers zoom or
                // none does. Static speakers are skipped in both passes.
                if (!speaker.SpeakerInformation.IsSpeakerStatic && !speaker.CanZoom(false))
                {
                    return;
                }
            }

            foreach (Speaker speaker in _speakers)
            {
                if (!speaker.SpeakerInformation.IsSpeakerStatic)
                speaker.Zoom(false);
            }

            _virtualPage.SpeakerConfiguration.ReadLevelsFromDriver();
        }

        public void ZoomOut()
        {
            foreach (Speaker speaker in _speakers)
            {
                // Same all-or-nothing check as ZoomIn, with Zoom(true) instead of Zoom(false).
                if (!speaker.SpeakerInformation.IsSpeakerStatic && !speaker.CanZoom(true))
                {
                    return;
                }
            }

            foreach (Speaker speaker in _speakers)
            {
                if (!speaker.SpeakerInformation.IsSpeakerStatic)
                    speaker.Zoom(true);
            }

            _virtualPage.SpeakerConfiguration.ReadLevelsFromDriver();
        }


        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns the clockwise angle of point around centerPoint, with screen Y growing downward:
        /// right of centre is 90, below is 180, left is 270 and straight above is 360. Atan2 gives
        /// -180..180; values from 0 to 180 gain 90, and a negative value d becomes 450 + d, wrapped
        /// once past 360, so -89 gives 1 and -90 gives 360.
        /// </summary>
        internal double Angle(Point point, Point centerPoint)
        {
            double opposite = point.Y - centerPoint.Y;
            double adjacent = point.X - centerPoint.X;

            double angle = Math.Atan2(opposite, adjacent);
            double degree = angle / Math.PI * 180.0;

            if (degree >= 0 && degree <= 180)
            {
                degree += 90;
            }
            else
            {
                degree = 180 + degree;
                degree += 270;
                if (degree > 360)
                {
                    degree %= 360;
                }
            }

            return degree;
        }

        /// <summary>
        /// Angle grows clockwise, so a larger new angle means a clockwise drag. A step of more than
        /// half a turn crosses the top of the circle (near 360 to near 0 is clockwise), so it
        /// counts the other way.
        /// </summary>
        private DragDirection DetermineDragOperation(double staringAngle, double newAngle)
        {
            // For example, going from 350 to 10 makes both tests false, since the new angle is
            // smaller and the gap of 340 exceeds 180, so they match and the drag is clockwise.
            // Equal angles fall through to Collinear.
            if ((newAngle > staringAngle) == (Math.Abs(newAngle - staringAngle) <= 180))
            {
                return DragDirection.ClockWise;
            }
            if (newAngle != staringAngle)
            {
                return DragDirection.CounterColockWise;
            }

            return DragDirection.Collinear;
        }

        private Point AdjustDotposition(Point newPos, Rect rectBoundary)
        {
            // Distance from PreviewCenter, rounded to one decimal place.
            double distance =
                        Math.Round(Math.Sqrt(Math.Pow((PreviewCenter.Y - newPos.Y), 2) + Math.Pow((PreviewCenter.X - newPos.X), 2)), 1);

            double angle = Angle(newPos, PreviewCenter);

            // A point past the radius is replaced by the point GetPointFromAngle gives for the
            // same angle at distance 80; for example, (200,100) is 100 away, so it is pulled in at
            // angle 90.
            if (distance > rectBoundary.Width / 2)
            {
                distance = rectBoundary.Width / 2;

                newPos = Utilities.GetPointFromAngle(angle, PreviewCenter, distance);
            }

            return newPos;
        }

        #endregion


        #endregion
    }
}
