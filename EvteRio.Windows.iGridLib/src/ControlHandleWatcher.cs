/*
 * Hooks an existing control's window to filter its messages and to report when its handle is
 * destroyed. On destruction, listeners receive the old handle before the watcher detaches. When
 * NcActivateOverride is set, message 0x0086 with a zero WParam is changed to carry 1.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

namespace EvteRio.Windows.iGridLib;

internal class ControlHandleWatcher : NativeWindow
{
    public ControlHandleWatcher(Control control)
    {
        control.HandleDestroyed += Control_HandleDestroyed;
        // Reading control.Handle creates the handle if needed, so the watcher attaches at once.
        AssignHandle(control.Handle);
    }

    private void Control_HandleDestroyed(object sender, EventArgs e)
    {
        if (HandleDestroyedCallback != null)
        {
            // This runs before ReleaseHandle, so Handle still holds the dying window's value.
            HandleDestroyedCallback(this, new HandleDestroyedEventArgs(Handle));
        }
        ReleaseHandle();
    }
    protected override void WndProc(ref Message m)
    {
        if (NcActivateOverride && m.Msg == 0x0086 && m.WParam == IntPtr.Zero)
        {
            m.WParam = new IntPtr(1);
        }
        base.WndProc(ref m);
    }

    public bool NcActivateOverride
    {
        get { return ncActivateOverride; }
        set { ncActivateOverride = value; }
    }
    public event HandleDestroyedEventHandler HandleDestroyedCallback;

    #region Backing Fields
    private bool ncActivateOverride = false;
    #endregion
}

internal class HandleDestroyedEventArgs : EventArgs
{
    public readonly nint Handle;
    internal HandleDestroyedEventArgs(nint handle) { Handle = handle; }
}
