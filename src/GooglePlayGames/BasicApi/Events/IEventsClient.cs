namespace GooglePlayGames.BasicApi.Events
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Event visibility.
    /// </summary>
    /// <remarks>
    /// Corresponds to `Event.Visibility in Google Play Games`
    /// </remarks>
    public enum EventVisibility
    {
        /// <summary>
        /// The game state indicated by this event is currently hidden from the UI. Information about this
        /// event should not be displayed to the user.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// The game state indicated by this event is currently revealed in the UI. The user should be
        /// able to see game events that affect this state.
        /// </summary>
        Revealed = 2
    }

    /// <summary>
    /// Event client interface.
    /// </summary>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetchs all events.
        /// </summary>
        /// <param name="source">The data source to read from.</param>
        /// <param name="callback">Callback on completion.</param>
        void FetchAllEvents(DataSource source, Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetch a particular event by its eventId.
        /// </summary>
        /// <param name="source">The data source to read from.</param>
        /// <param name="eventId">Event to retrieve.</param>
        /// <param name="callback">Callback on completion.</param>
        void FetchEvent(DataSource source, string eventId, Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Increments the state of the event stored in Google Play by the given amount.
        /// </summary>
        /// <param name="eventId">Event identifier.</param>
        /// <param name="stepsToIncrement">Steps to increment.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
