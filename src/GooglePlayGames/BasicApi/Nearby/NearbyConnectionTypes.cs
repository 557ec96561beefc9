namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// This object is notified about received messages from other nearby applications.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when a message is received from the given endpoint.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint that the message was sent from.</param>
        /// <param name="data">The binary data of the message.</param>
        /// <param name="isReliableMessage">True iff the message was sent using reliable delivery.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when the given remote endpoint has disconnected.
        /// </summary>
        /// <param name="remoteEndpointId">The endpoint that has become disconnected.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }

    /// <summary>
    /// This object is notified about state changes in the discovery manager.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when the discovery manager discovers advertising applications in the
        /// vincinity.
        /// </summary>
        /// <param name="discoveredEndpoint">Endpoint details.  Can be used in Connect
        /// calls.</param>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Callback indicating that a foreign advertising application that was previously
        /// discovered is no longer available.
        /// </summary>
        /// <param name="lostEndpointId">Lost endpoint identifier.</param>
        void OnEndpointLost(string lostEndpointId);
    }
}
