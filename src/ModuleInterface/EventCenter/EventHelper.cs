using System.Collections.Generic;

namespace ModuleInterface.EventCenter
{
    /// <summary>
    /// Hands back the listeners of an event ID; false when it has none.
    /// </summary>
    public delegate bool FetechListenerHandler(int eventID, out List<IListener> listeners);

    /// <summary>
    /// The event center: sends an event to the listeners that FetechListener hands back for it.
    /// </summary>
    public class EventHelper
    {
        public static readonly EventHelper Instance = new EventHelper();

        public event FetechListenerHandler FetechListener;

        /// <summary>
        /// Returns whether any listener received the event.
        /// </summary>
        public bool SendEvent(int eventID, object eventArgs)
        {
            List<IListener> listeners;
            var handler = this.FetechListener;
            if (null == handler || !handler(eventID, out listeners)) return false;
            foreach (var listener in listeners)
            {
                listener.OnEvent(eventID, eventArgs);
            }
            return true;
        }
    }
}
