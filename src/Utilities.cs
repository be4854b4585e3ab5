using System;
using System.Windows;
namespace SmartAudio.Zalrilia
{
    public class Utilities
    {
        /// <summary>
        /// Converts the range.
        /// </summary>
        /// <param name="originalStart">The original start.</param>
        /// <param name="originalEnd">The original end.</param>
        /// <param name="newStart">The new start.</param>
        /// <param name="newEnd">The new end.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static double ConvertRange(
          double originalStart, double originalEnd, // original range
          double newStart, double newEnd, // desired range
          double value) // value to convert
        {
            // An empty original range, where start equals end, divides by zero and gives infinity
            // or NaN instead of an exception.
            double scale = (newEnd - newStart) / (originalEnd - originalStart);

            // Nothing is clamped, so values outside the range extrapolate. Converting 25 from
            // 0..100 to -10..10 gives scale 0.2 and a result of -5.
            return newStart + ((value - originalStart) * scale);
        }

        /// <summary>
        /// Gets the point from angle.
        /// </summary>
        /// <param name="angle">The angle.</param>
        /// <param name="center">The center.</param>
        /// <param name="radius">The radius.</param>
        /// <returns></returns>
        public static Point GetPointFromAngle(double angle, Point center, double radius)
        {
            // Figure out the initial angle and convert to radians
            double alpha = (angle + 270) * Math.PI / 180;

            // Calculate the x and y (don't calculate z since we aren't using it)
            double x = (Math.Cos(alpha) * radius) + center.X;
            // The 270 degree offset puts angle 0 at the top, because Y grows downward. The angle
            // then runs clockwise on screen: 90 gives the point (center.X + radius, center.Y).
            double y = (Math.Sin(alpha) * radius) + center.Y;

            return new Point(x, y);
        }
    }
}
