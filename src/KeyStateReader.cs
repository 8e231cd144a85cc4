using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

/// <summary>
/// The user32 calls MainForm makes. Where user32 is missing (Mono) each call falls back to what
/// Windows Forms itself offers.
/// </summary>
internal static class KeyStateReader
{
    [DllImport("user32.dll", EntryPoint = "GetAsyncKeyState")]
    private static extern short NativeGetAsyncKeyState(Keys key);

    [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
    private static extern IntPtr NativeWindowFromPoint(Point point);

    [DllImport("user32.dll", EntryPoint = "PostMessage")]
    private static extern bool NativePostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

    /// <summary>
    /// Negative while the key is held down. Without user32 the physical state can't be read and
    /// the key is reported as held, since it is asked about while its KeyDown is handled.
    /// </summary>
    internal static short GetAsyncKeyState(Keys key)
    {
        try
        {
            return NativeGetAsyncKeyState(key);
        }
        catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
        {
            return short.MinValue;
        }
    }

    /// <summary>
    /// The window under a screen point. Without user32 it is the innermost visible control of an
    /// open form under the point, or IntPtr.Zero when there is none.
    /// </summary>
    internal static IntPtr WindowFromPoint(Point point)
    {
        try
        {
            return NativeWindowFromPoint(point);
        }
        catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (!form.Visible || !form.Bounds.Contains(point))
                {
                    continue;
                }
                Control control = form;
                Control child;
                while ((child = control.GetChildAtPoint(control.PointToClient(point), GetChildAtPointSkip.Invisible)) != null)
                {
                    control = child;
                }
                return control.Handle;
            }
            return IntPtr.Zero;
        }
    }

    /// <summary>
    /// Queues a message for a window. Without user32 it goes through the message queue of Mono's
    /// Windows Forms (the internal XplatUI.PostMessage).
    /// </summary>
    internal static bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
    {
        try
        {
            return NativePostMessage(hWnd, msg, wParam, lParam);
        }
        catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException)
        {
            Assembly forms = typeof(Control).Assembly;
            Type msgType = forms.GetType("System.Windows.Forms.Msg");
            MethodInfo post = forms.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msgType, typeof(IntPtr), typeof(IntPtr) }, null);
            return (bool)post.Invoke(null, new[] { hWnd, Enum.ToObject(msgType, msg), wParam, lParam });
        }
    }

    /// <summary>
    /// Gives the tree the input focus, so the node selected under the cursor while dragging shows
    /// as the active selection.
    /// </summary>
    internal static void SelectTree(TreeView treeView)
    {
        treeView.Select();
    }
}
