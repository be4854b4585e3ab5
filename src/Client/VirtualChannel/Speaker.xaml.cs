/*
 * Places a speaker marker on a canvas around a preview centre and keeps its SpeakerInformation
 * record in step with where the marker sits. Moves go through the Center property, which converts
 * between the marker's middle and its Canvas left/top, turns the marker to face along its angle
 * and copies the position into SpeakerInformation. Callers then refresh the angles and distances
 * to the preview centre and to the listener, and call ApplySpeakerSettings. Rotation advances one
 * degree per step in a direction set by two flags that the Animate methods toggle, and Zoom
 * changes the distance within _minDistance and _maxDistance. SpeakerPreview must be assigned
 * before any position work, because both reference points are read from it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SmartAudio.Core;
using System.Diagnostics;
using SmartAudio.Core.Client;
using System.Windows.Media.Animation;

namespace SmartAudio.Zalrilia.Client.VirtualChannel
{
#pragma warning disable 3009
    /// <summary>
    /// Interaction logic for Speaker.xaml
    /// </summary>
    public partial class Speaker : Handler, INotifyPropertyChanged
    {
        /// <summary>
        /// Direction flags read by GetNextAngle and MoveToNextAngle. Both can be true at once;
        /// clockwise is tested first, so it then wins.
        /// </summary>
        bool _rotatingClockWise;
        bool _rotatingCounterClockWise;

        /// <summary>
        /// Bounds for Zoom and CanZoom: a new distance must be strictly greater than the minimum
        /// and at most the maximum.
        /// </summary>
        double _minDistance;
        double _maxDistance;

        /// <summary>
        /// Only its Width is used, as a diameter: AdjustDotposition clamps positions to Width / 2
        /// from PreviewCenter.
        /// </summary>
        Rect _rectBoundary;

        SpeakerInformation _speakerInformation;
        private double RadiusFromCenter { get; set; }


        /// <summary>  
        /// Initializes a new instance of Speaker.  
        /// </summary>  
        public Speaker()
        {
            InitializeComponent();
            // IsEnabled changes only call UpdateSpeaker; no position is recomputed here.
            IsEnabledChanged += Speaker_IsEnabledChanged;
            // Both limits come from the global values. RectBoundary later replaces the maximum
            // again.
            _minDistance = GlobalDefinitions.ShifterMinDistanceFromCenter;
            _maxDistance = GlobalDefinitions.ShifterMaxDistanceFromCenter;
        }

        /// <summary>  
        /// Gets or sets the boundary rectangle; setting it also sets the maximum distance.  
        /// </summary>  
        public Rect RectBoundary
        {
            get { return _rectBoundary; }
            set
            {
                _rectBoundary = value;
                // This keeps the Zoom upper bound equal to the clamp radius in AdjustDotposition.
                // For example, a width of 400 gives a maximum of 200.
                _maxDistance = _rectBoundary.Width / 2;
            }
        }
        /// <summary>  
        /// Advances the angle one step and returns the point at the new angle.  
        /// </summary>  
        public Point GetNextAngle()
        {
            // If the angle cannot be stored or converted, the caught exception leaves this as the
            // result, so the caller gets the current position back.
            Point ret = Center;
            // Rounding to whole degrees makes the wrap tests exact. Angle can return 360 for a
            // point straight above the centre; stepping clockwise from 360 gives 0 and stepping
            // counter-clockwise gives 359.
            double next = Math.Round(SpeakerInformation.AngleFromCenter, 0);
            if (_rotatingClockWise)
            {
                if (next < 359)
                {
                    next++;
                }
                else
                {
                    next = 0;
                }
            }
            else if (_rotatingCounterClockWise)
            {
                if (next > 0)
                {
                    next--;
                }
                else
                {
                    next = 359;
                }
            }
            // The new angle is stored in SpeakerInformation, but the marker is not moved.
            // SetNextPoint takes the returned point to move it and refresh the listener values.
            try
            {
                SpeakerInformation.AngleFromCenter = next;
                ret = GetPointFromAngle(next);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
            return ret;
        }


        /// <summary>  
        /// Moves the speaker to the given point and applies the settings.  
        /// </summary>  
        /// <param name="center">The new center.</param>  
        public void SetNextPoint(Point center)
        {
            try
            {
                // Only the listener values are recomputed here; AngleFromCenter keeps whatever was
                // stored before.
                Center = center;
                UpdateSpeakerInfoWRTListener();
                SpeakerInformation.ApplySpeakerSettings(false);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>  
        /// Moves the speaker to the next angle.  
        /// </summary>  
        public void MoveToNextAngle()
        {
            // Same one-degree step and wrap as GetNextAngle. The difference is that the marker is
            // moved and the settings are applied in one call.
            double next = Math.Round(SpeakerInformation.AngleFromCenter, 0);
            if (_rotatingClockWise)
            {
                if (next < 359)
                {
                    next++;
                }
                else
                {
                    next = 0;
                }
            }
            else if (_rotatingCounterClockWise)
            {
                if (next > 0)
                {
                    next--;
                }
                else
                {
                    next = 359;
                }
            }
            try
            {
                SpeakerInformation.AngleFromCenter = next;
                // The radius is the current distance from PreviewCenter, so the marker keeps its
                // distance and only its angle changes, unless the clamp pulls it in.
                Center = GetPointFromAngle(next);
                UpdateSpeakerInfoWRTListener();
                SpeakerInformation.ApplySpeakerSettings(false);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
            }
        }
        private Point AdjustDotposition(Point newPos, Rect rectBoundary)
        {
            // Distance and angle are measured from PreviewCenter, not from the listener. For
            // example, with a boundary width of 400, a point 250 away is moved to 200 along the
            // same angle.
            double dist = Math.Round(Math.Sqrt(Math.Pow(PreviewCenter.Y - newPos.Y, 2) + Math.Pow(PreviewCenter.X - newPos.X, 2)), 1);
            double angle = Angle(newPos, PreviewCenter);
            if (dist > (rectBoundary.Width / 2))
            {
                dist = (rectBoundary.Width / 2);
                newPos = Utilities.GetPointFromAngle(angle, PreviewCenter, dist);
            }
            return newPos;
        }
        /// <summary>  
        /// Updates the value of Center.  
        /// </summary>  
        public void UpdateCenter(Point point, Point startPoint, bool applySettings)
        {
            Center = point;
            // Read before any update, so ApplySpeakerSettings is told whether the listener
            // distance actually changed. This is an exact double comparison, so any tiny
            // difference counts as a change.
            double prevDistance = SpeakerInformation.DistanceFromListener;
            // Setting Center does not update these fields itself; both the centre values and the
            // listener values are recomputed here from the raw point, without clamping.
            SpeakerInformation.DistanceFromCenter = Math.Sqrt(Math.Pow(PreviewCenter.Y - point.Y, 2) + Math.Pow(PreviewCenter.X - point.X, 2));
            SpeakerInformation.AngleFromCenter = Angle(point, PreviewCenter);

            SpeakerInformation.AngleFromListener = Angle(point, ListenerCenter);
            SpeakerInformation.DistanceFromListener = Math.Sqrt(Math.Pow(ListenerCenter.Y - point.Y, 2) + Math.Pow(ListenerCenter.X - point.X, 2));
            if (applySettings)
            {
                SpeakerInformation.ApplySpeakerSettings(prevDistance != SpeakerInformation.DistanceFromListener);
            }
        }

        /// <summary>  
        /// Updates the speaker information w r to listener.  
        /// </summary>  
        public void UpdateSpeakerInfoWRTListener()
        {
            Point controlCenter = Center;
            SpeakerInformation.AngleFromListener = Angle(controlCenter, ListenerCenter);
            SpeakerInformation.DistanceFromListener = Math.Sqrt(Math.Pow(ListenerCenter.Y - controlCenter.Y, 2) + Math.Pow(ListenerCenter.X - controlCenter.X, 2));
        }
        /// <summary>  
        /// Updates the speaker information w r to center.  
        /// </summary>  
        public void UpdateSpeakerInfoWRTCenter()
        {
            Point controlCenter = Center;
            SpeakerInformation.AngleFromCenter = Angle(controlCenter, PreviewCenter);
            SpeakerInformation.DistanceFromCenter = Math.Sqrt(Math.Pow(PreviewCenter.Y - controlCenter.Y, 2) + Math.Pow(PreviewCenter.X - controlCenter.X, 2));
        }
        /// <summary>  
        /// Updates the tooltip.  
        /// </summary>  
        public void UpdateTooltip()
        {
            // A new tooltip is built on every call and replaces the old one, so it shows values
            // only as of this call. Numbers use the default double and Point formatting.
            Border brdToolTip = new Border();
            brdToolTip.CornerRadius = new CornerRadius(10);
            brdToolTip.BorderBrush = Brushes.Silver;
            brdToolTip.BorderThickness = new Thickness(2);
            StackPanel stkPnlToolTip = new StackPanel();
            stkPnlToolTip.Children.Add(AddNVPair("Angle from Center ", SpeakerInformation.AngleFromCenter.ToString()));
            stkPnlToolTip.Children.Add(AddNVPair("Distance from Center ", SpeakerInformation.DistanceFromCenter.ToString()));
            stkPnlToolTip.Children.Add(AddNVPair("Angle from Listener", SpeakerInformation.AngleFromListener.ToString()));
            stkPnlToolTip.Children.Add(AddNVPair("Distance from Listener", SpeakerInformation.DistanceFromListener.ToString()));
            stkPnlToolTip.Children.Add(AddNVPair("Center ", "(" + Center.X.ToString() + "," + Center.Y.ToString() + ")"));
            brdToolTip.Child = stkPnlToolTip;
            ToolTip = brdToolTip;
        }
        /// <summary>  
        /// Adds a name/value pair.  
        /// </summary>  
        /// <param name="name">The name.</param>  
        /// <param name="value">The value.</param>  
        private StackPanel AddNVPair(string name, string value)
        {
            // Both text blocks have a fixed width of 200, so names and values line up in two
            // columns across the rows.
            StackPanel stkPnlNVPair = new StackPanel();
            stkPnlNVPair.Orientation = Orientation.Horizontal;
            TextBlock txtBlk = new TextBlock();
            txtBlk.Text = name;
            txtBlk.Width = 200;
            stkPnlNVPair.Children.Add(txtBlk);
            txtBlk = new TextBlock();
            txtBlk.Text = value;
            txtBlk.Width = 200;
            stkPnlNVPair.Children.Add(txtBlk);
            stkPnlNVPair.Margin = new Thickness(2);
            return stkPnlNVPair;
        }
        /// <summary>  
        /// Zooms the specified zoom in.  
        /// </summary>  
        /// <param name="zoomIn">if set to <c>true</c> [zoom in].</param>  
        public void Zoom(bool zoomIn)
        {
            Point controlCenter = Center;

            // The distance is rounded to one decimal before the step is added, matching CanZoom,
            // so both test the same value.
            double dist = Math.Round(Math.Sqrt(Math.Pow(PreviewCenter.Y - controlCenter.Y, 2) + Math.Pow(PreviewCenter.X - controlCenter.X, 2)), 1);

            if (zoomIn)
            {
                // Zooming in moves the marker away from PreviewCenter. For example, with a maximum
                // of 200, a step of 10 and a distance of 195, zooming in gives 205 and nothing
                // moves.
                dist += SpeakerPreview.StepSize;
            }
            else
            {
                dist -= SpeakerPreview.StepSize;
            }

            if (dist > _minDistance && dist <= _maxDistance)
            {
                // The stored AngleFromCenter is reused rather than recomputed, so the marker moves
                // along that angle.
                Center = Utilities.GetPointFromAngle(SpeakerInformation.AngleFromCenter, PreviewCenter, dist);
                UpdateSpeakerInfoWRTCenter();
                UpdateSpeakerInfoWRTListener();
                SpeakerInformation.ApplySpeakerSettings(false);
            }
        }
        /// <summary>
        /// Returns a clockwise screen angle where 0 is straight above the centre. Canvas y grows
        /// downward, so a point to the right gives Atan2 = 0, which becomes 90; below gives 180 and
        /// left gives 270. A point straight above gives -90 and goes down the else branch: 180 - 90
        /// + 270 = 360, which is not reduced.
        /// </summary>
        internal double Angle(Point point, Point centerPoint)
        {
            //Angle for point wrt Circle Center

            double dy = point.Y - centerPoint.Y;
            double dx = point.X - centerPoint.X;
            double theta = Math.Atan2(dy, dx); // range (-PI, PI]
            // Converts radians to degrees, still in the range (-180, 180].
            double dTheta = (theta / Math.PI) * 180;
            if (dTheta >= 0 && dTheta <= 180)
            {
                dTheta += 90;
            }
            else
            {
                // Negative angles map into (270, 450); the modulo then folds the part above 360
                // into (0, 90).
                dTheta = 180 + dTheta;
                dTheta = dTheta + 270;
                if (dTheta > 360)
                {
                    dTheta = dTheta % 360;
                }
            }

            return dTheta;
        }
        public bool CanZoom(bool Zoomin)
        {
            Point controlCenter = Center;

            // Uses the same arithmetic and bounds as Zoom but moves nothing, so it can be asked
            // ahead of a Zoom call.
            double dist = Math.Round(Math.Sqrt(Math.Pow(PreviewCenter.Y - controlCenter.Y, 2) + Math.Pow(PreviewCenter.X - controlCenter.X, 2)), 1);

            if (Zoomin)
            {
                dist += SpeakerPreview.StepSize;
            }
            else
            {
                dist -= SpeakerPreview.StepSize;
            }
            if (dist > _minDistance && dist <= _maxDistance)
            {
                return true;
            }
            return false;
        }
        /// <summary>  
        /// Gets or sets the speaker preview.  
        /// </summary>  
        public ISpeakerPreview SpeakerPreview
        {
            // Must be set before Center is written or either centre is read; otherwise
            // PreviewCenter and ListenerCenter dereference null.
            get;
            set;
        }
        public Point PreviewCenter
        {
            get { return SpeakerPreview.PreviewCenter; }
        }
        public Point ListenerCenter
        {
            get { return SpeakerPreview.ListenerCenter; }
        }
        /// <summary>  
        /// Handles the IsEnabledChanged event of the Speaker control.  
        /// </summary>  
        /// <param name="sender">The source of the event.</param>  
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>  
        private void Speaker_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateSpeaker();
        }
        /// <summary>  
        /// Stops this instance.  
        /// </summary>  
        public void Stop()
        {
            _rotatingClockWise = false;
            _rotatingCounterClockWise = false;
        }

        /// <summary>  
        /// Animates the clock wise.  
        /// </summary>  
        public void AnimateClockWise()
        {
            // Static speakers ignore all rotation requests, and their flags are left unchanged.
            if (SpeakerInformation.IsSpeakerStatic)
                return;
            // Acts as a toggle: a second call stops all rotation. The first call leaves the
            // counter-clockwise flag as it was, but clockwise is tested first when stepping.
            if (_rotatingClockWise)
            {
                _rotatingClockWise = false;
                _rotatingCounterClockWise = false;
            }
            else
            {
                _rotatingClockWise = true;
            }
        }

        /// <summary>  
        /// Animates the clock wise once.  
        /// </summary>  
        public void AnimateClockWiseOnce()
        {
            if (SpeakerInformation.IsSpeakerStatic)
                return;
            // Counter-clockwise is cleared so the single step goes clockwise. Both flags are false
            // afterwards, so any continuous rotation also stops.
            _rotatingClockWise = true;
            _rotatingCounterClockWise = false;
            MoveToNextAngle();
            _rotatingClockWise = false;
        }
        /// <summary>  
        /// Animates the counter clock wise once.  
        /// </summary>  
        public void AnimateCounterClockWiseOnce()
        {
            if (SpeakerInformation.IsSpeakerStatic)
                return;
            _rotatingClockWise = false;
            // The clockwise flag must be cleared, because the step methods test it first.
            _rotatingCounterClockWise = true;
            MoveToNextAngle();
            _rotatingCounterClockWise = false;
        }
        public bool OnInitializeHandler(object sender, AudioClient audioClient)
        {
            UpdateSpeaker();
            Update();
            return true;

        }
        public override bool Connect(object objectToConnect)
        {
            // Returns true whatever the base call does, after placing the marker from its stored
            // listener values.
            base.Connect(objectToConnect);
            OnInitializeHandler(this, AudioClient);
            return true;
        }
        public Point Center
        {
            get
            {
                // This is the marker's middle, derived from Canvas left/top and its own size.
                // Canvas left/top are NaN until they are set, so the result is NaN before the
                // first placement.
                return new Point(Canvas.GetLeft(this) + (Width / 2), Canvas.GetTop(this) + (Height / 2));
            }
            set
            {
                Canvas.SetLeft(this, value.X - (Width / 2));
                Canvas.SetTop(this, value.Y - (Height / 2));
                // Turns the marker to face along its angle about its own middle. Subtracting 90
                // makes a marker to the right of the centre unrotated. For example, an angle of
                // 180 (below) gives 90, and 360 (above) gives 270. The cast to int truncates
                // toward zero.
                double currentAngel = Angle(value, PreviewCenter);
                int angle = ((int)currentAngel) - 90;
                if (angle < 0)
                {
                    angle += 360;
                }
                RotateTransform rt = new RotateTransform(angle);
                rt.CenterX = Width / 2;
                rt.CenterY = Height / 2;
                RenderTransform = rt;
                // Position is written back from the getter, so it is the same middle point that
                // the Canvas offsets describe.
                if (SpeakerInformation != null)
                {
                    SpeakerInformation.Position = Center;
                }
                // Bindings that listen for this name are notified whenever the marker moves.
                FirePropertyChanged("ToPointString");
            }
        }
        public SpeakerInformation SpeakerInformation
        {
            get { return _speakerInformation; }
            set { _speakerInformation = value; }
        }
        public void AnimateCounterClockWise()
        {
            if (SpeakerInformation.IsSpeakerStatic)
                return;
            // Toggle for counter-clockwise. If the clockwise flag is still set, clockwise
            // continues to win in the step methods.
            if (_rotatingCounterClockWise)
            {
                _rotatingClockWise = false;
                _rotatingCounterClockWise = false;
            }
            else
            {
                _rotatingCounterClockWise = true;
            }
        }

        public void Update()
        {
            if (SpeakerInformation != null && !SpeakerInformation.ManualPlacement)
            {
                // Skipped for manually placed speakers. The marker is placed from the listener
                // values, which the driver and the profile hold. After clamping, the centre and
                // listener values are recomputed from where the marker actually ended up.
                Center = AdjustDotposition(Utilities.GetPointFromAngle(SpeakerInformation.AngleFromListener, ListenerCenter, SpeakerInformation.DistanceFromListener), _rectBoundary);
                // The marker may have been clamped, so the centre values are recomputed before the
                // listener values from where it actually sits.
                UpdateSpeakerInfoWRTCenter();
                UpdateSpeakerInfoWRTListener();
                SpeakerInformation.Position = Center;
            }
        }
        public void CreateCirculatPath()
        {
        }
        /// <summary>  
        /// Gets the point from angle.  
        /// </summary>  
        /// <param name="angle">The angle.</param>  
        public Point GetPointFromAngle(double angle)
        {
            Point oldCenter = Center;
            // The current radius is kept, so only the angle changes. The boundary clamp is then
            // applied to the new point.
            double distFromPreCenter = Math.Sqrt(Math.Pow(PreviewCenter.Y - oldCenter.Y, 2) + Math.Pow(PreviewCenter.X - oldCenter.X, 2));
            Point nextPos = Utilities.GetPointFromAngle(angle, PreviewCenter, distFromPreCenter);
            return AdjustDotposition(nextPos, _rectBoundary);
        }
        /// <summary>  
        /// Updates the speaker.  
        /// </summary>  
        public void UpdateSpeaker()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void FirePropertyChanged(string propertyName)
        {
            // With no subscribers the event is null, so the check avoids a NullReferenceException.
            if (null != PropertyChanged)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Runs the same placement as Connect, re-placing the marker from its stored listener angle
        /// and distance unless it is placed manually.
        /// </summary>
        public void Reset()
        {
            UpdateSpeaker();
            Update();
        }
    }
}
