// Stand-in for the host audio framework (SmartAudio.Core.Lite), which is absent here.
// The interfaces through which the host talks to a skin's main window, and the delegates of
// their events.

using CxHDAudioAPILib;

namespace SmartAudio.Core.Interfaces
{
    public delegate void DeviceChangeHandler(string pwstrDeviceId, NewEndPointChange newState);

    public delegate void TitleBarDragHandler(object sender);

    public delegate void MinimizeHandler(object sender);

    public delegate void CloseHandler(object sender);

    /// <summary>
    /// A container that wraps each handler added to it in an item of type T.
    /// </summary>
    public interface IHandlerContainer<T>
    {
        T CreateChildItem(Handler handler);

        bool AddChildItem(T item);
    }

    /// <summary>
    /// A window drawing its own title bar: the host moves, minimizes and closes the window when
    /// these events come.
    /// </summary>
    public interface IApplicationTitleBar
    {
        event TitleBarDragHandler OnDragWindow;

        event MinimizeHandler OnMinimizeWindow;

        event CloseHandler OnCloseWindow;

        bool EnableDragging { get; set; }
    }

    /// <summary>
    /// Marks a skin's main window.
    /// </summary>
    public interface IMainWindow
    {
    }

    /// <summary>
    /// A container that can bring one of its children into view.
    /// </summary>
    public interface IActivateControl
    {
        void ActivateHandler(object control);
    }

    /// <summary>
    /// Marks a trace sink of the model.
    /// </summary>
    public interface IModelTrace
    {
    }
}
