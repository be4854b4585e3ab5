using System.Collections.Generic;

namespace SmartAudio.Zalrilia.Shared
{
    /// <summary>
    /// Remembers, for each kind of event, the tick at which it was last handled, so repeats can be
    /// filtered by time.
    /// </summary>
    /// <typeparam name="T">The kind of event.</typeparam>
    public class EventCounter<T>
    {
        private readonly Dictionary<T, long> _ticks = new Dictionary<T, long>();

        /// <summary>
        /// Initializes a new instance of the <see cref="EventCounter{T}"/> class.
        /// </summary>
        /// <param name="name">The name of the event source.</param>
        public EventCounter(string name)
        {
        }

        /// <summary>
        /// Gets the tick recorded for the event kind, or -1 when none is recorded.
        /// </summary>
        /// <param name="eventKind">The kind of event.</param>
        public long GetTick(T eventKind)
        {
            long tick;
            return _ticks.TryGetValue(eventKind, out tick) ? tick : -1;
        }

        /// <summary>
        /// Records the tick for the event kind, replacing any earlier one.
        /// </summary>
        /// <param name="eventKind">The kind of event.</param>
        /// <param name="tick">The tick to record.</param>
        public void Add(T eventKind, long tick)
        {
            _ticks[eventKind] = tick;
        }
    }
}
