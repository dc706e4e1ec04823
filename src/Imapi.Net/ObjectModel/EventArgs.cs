namespace Imapi.Net.ObjectModel
{
    /// <summary>
    /// Defines a generic type of event data
    /// for use with event handlers.
    /// </summary>
    /// <typeparam name="TData">Type of generic data.</typeparam>
    public class EventArgs<TData> : System.EventArgs
    {
        /// <summary>
        /// Exposes unchangeable instances of
        /// the generic event arguments.
        /// </summary>
        public static readonly EventArgs<TData> Empty = new EventArgs<TData>();

        /// <summary>
        /// Holds an unchangeable reference to set generic event data.
        /// </summary>
        private readonly TData eventData;

        /// <summary>
        /// Prevents a default instance of
        /// the <see cref="EventArgs{T}"/>
        /// class from being created.
        /// </summary>
        private EventArgs()
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="EventArgs{T}"/> class.
        /// </summary>
        /// <param name="eventData">Generic event data instance.</param>
        public EventArgs(TData eventData)
        {
            // The field is readonly, but when TData is a reference type its contents can still be
            // changed through the reference.
            this.eventData = eventData;
        }

        /// <summary>
        /// Gets a reference to unchangeable
        /// generic event data.
        /// </summary>
        public TData EventData
        {
            // The property only exposes the stored value. Empty, built by the private constructor,
            // always returns default(TData).
            get
            {
                // Empty is shared for each TData, so listeners must not treat a default EventData
                // as a sign that real data was supplied.
                return eventData;
            }
        }
    }
}
