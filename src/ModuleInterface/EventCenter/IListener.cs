namespace ModuleInterface.EventCenter
{
    /// <summary>
    /// Receives the events that the event center sends to it.
    /// </summary>
    public interface IListener
    {
        void OnEvent(int eventID, object eventArgs);
    }
}
