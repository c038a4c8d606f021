/*
 * Puts the main window into the Windows notification area: closing can hide the window and show a
 * tray icon, and the icon's clicks and popup menu drive restore, update checks and exit.
 * Initialize must run first. It records the window handle, loads the icon, builds the menu and
 * replaces the window procedure with WindowProc. WindowProc catches the tray callback message and
 * the menu's WM_COMMAND ids, then passes everything else to the previous procedure. _enabled
 * controls whether the icon may appear, _added tracks whether it is shown, and _exiting lets a
 * real exit get past HandleClose.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.UI.Xaml;
using Microsoft.UI.Dispatching;
using Microsoft.UI.Windowing;
using WinRT.Interop;

namespace SELDANOR.ScsTelemetryApp.Services;

public sealed class TrayService : IDisposable
{
    private const int WM_APP = 0x8000;
    /// <summary>
    /// Private message id the shell posts back to the window for icon events. WM_APP plus 1 gives
    /// 0x8001, above the range Windows uses for its own messages.
    /// </summary>
    private const int WM_TRAYICON = WM_APP + 1;
    private const int WM_COMMAND = 0x111;
    private const int WM_LBUTTONUP = 0x0202;
    private const int WM_RBUTTONUP = 0x0205;

    /// <summary>
    /// Command ids for the popup menu items. They come back in the low word of WM_COMMAND's wParam.
    /// </summary>
    private const int IDM_OPEN = 1001;
    private const int IDM_CHECK_UPDATES = 1002;
    private const int IDM_EXIT = 1003;

    private NOTIFYICONDATA _data;
    private IntPtr _hwnd;
    private IntPtr _hIcon;
    private IntPtr _menu;
    private bool _enabled;
    private bool _exiting;
    private bool _added;
    private IntPtr _wndProcHandle;
    private IntPtr _oldWndProc;
    /// <summary>
    /// Holds the delegate whose function pointer was handed to native code, so the garbage
    /// collector keeps it alive while the window can still call it.
    /// </summary>
    private WndProc _wndProc;

    /// <summary>
    /// Holds only the leading fields of the shell's icon data. cbSize is set from this layout, so
    /// the shell reads only this much. szTip is stored inline with room for 128 UTF-16 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    private struct NOTIFYICONDATA
    {
        public int cbSize;
        public IntPtr hWnd;
        public int uID;
        public int uFlags;
        public int uCallbackMessage;
        public IntPtr hIcon;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szTip;
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct POINT
    {
        public int X;
        public int Y;
    }

    private const int NIM_ADD = 0x00000000;
    private const int NIM_DELETE = 0x00000002;
    private const int NIF_MESSAGE = 0x00000001;
    private const int NIF_ICON = 0x00000002;
    private const int NIF_TIP = 0x00000004;
    private const int IMAGE_ICON = 1;
    private const int LR_LOADFROMFILE = 0x00000010;
    private const int SW_HIDE = 0;
    private const int SW_SHOW = 5;
    private const uint MF_STRING = 0x00000000;
    private const uint MF_SEPARATOR = 0x00000800;
    private const uint TPM_RIGHTBUTTON = 0x0002;
    private const int GWLP_WNDPROC = -4;

    [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
    private static extern bool Shell_NotifyIcon(int dwMessage, ref NOTIFYICONDATA lpdata);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern IntPtr LoadImage(IntPtr hInst, string lpszName, int uType, int cxDesired, int cyDesired, int fuLoad);

    [DllImport("user32.dll")]
    private static extern bool DestroyIcon(IntPtr hIcon);

    [DllImport("user32.dll")]
    private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll")]
    private static extern bool GetCursorPos(out POINT lpPoint);

    [DllImport("user32.dll")]
    private static extern bool SetForegroundWindow(IntPtr hWnd);

    [DllImport("user32.dll")]
    private static extern bool TrackPopupMenu(IntPtr hMenu, uint uFlags, int x, int y, int nReserved, IntPtr hWnd, IntPtr prcRect);

    [DllImport("user32.dll")]
    private static extern IntPtr CreatePopupMenu();

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    private static extern bool AppendMenu(IntPtr hMenu, uint uFlags, int uIDNewItem, string lpNewItem);

    [DllImport("user32.dll")]
    private static extern bool DestroyMenu(IntPtr hMenu);

    [DllImport("user32.dll")]
    private static extern IntPtr SetWindowLongPtr(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

    [DllImport("user32.dll")]
    private static extern IntPtr GetWindowLongPtr(IntPtr hWnd, int nIndex);

    [DllImport("user32.dll")]
    private static extern IntPtr CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    private delegate IntPtr WndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    public TrayService()
    {
        // uID 1 together with hWnd identifies the icon, so the same data serves both NIM_ADD and
        // NIM_DELETE.
        _data = new NOTIFYICONDATA
        {
            cbSize = Marshal.SizeOf<NOTIFYICONDATA>(),
            uID = 1,
            uFlags = NIF_MESSAGE | NIF_ICON | NIF_TIP,
            uCallbackMessage = WM_TRAYICON
        };
    }

    public void Initialize(Window window)
    {
        _hwnd = WindowNative.GetWindowHandle(window);
        // Without a handle nothing is set up: later AddIcon calls return early and the window is
        // never subclassed.
        if (_hwnd == IntPtr.Zero)
        {
            return;
        }

        _data.hWnd = _hwnd;
        _hIcon = LoadIcon();
        _data.hIcon = _hIcon;
        _data.szTip = "SCS Telemetry App";

        _menu = CreatePopupMenu();
        AppendMenu(_menu, MF_STRING, IDM_OPEN, "Open");
        AppendMenu(_menu, MF_STRING, IDM_CHECK_UPDATES, "Check for updates");
        AppendMenu(_menu, MF_SEPARATOR, 0, string.Empty);
        AppendMenu(_menu, MF_STRING, IDM_EXIT, "Exit");

        // Subclasses only once. A second swap would store WindowProc itself as the previous
        // procedure, and CallWindowProc would then call back into itself.
        if (_oldWndProc == IntPtr.Zero)
        {
            _wndProc = WindowProc;
            _wndProcHandle = Marshal.GetFunctionPointerForDelegate(_wndProc);
            _oldWndProc = SetWindowLongPtr(_hwnd, GWLP_WNDPROC, _wndProcHandle);
        }
    }

    public bool IsExitRequested => _exiting;

    public void SetEnabled(bool enabled)
    {
        _enabled = enabled;
        // Disabling removes a visible icon at once. Enabling adds nothing until Show is called.
        if (!enabled)
        {
            RemoveIcon();
        }
    }

    public void Show()
    {
        if (!_enabled)
        {
            return;
        }

        AddIcon();
    }

    public void Hide()
    {
        RemoveIcon();
    }

    public void HandleClose(Window window, AppWindowClosingEventArgs e)
    {
        // In these cases the close is left alone and the window really closes. ExitApp sets
        // _exiting so that its own Close call takes this path.
        if (_exiting || !_enabled || !AppServices.Settings.MinimizeToTray)
        {
            return;
        }

        // Cancelling keeps the window alive. It is then hidden, and the tray icon becomes the way
        // back to it.
        e.Cancel = true;
        HideWindow(window);
        Show();
    }

    public void HideWindow(Window window)
    {
        HideWindowInternal(window);
    }

    private void ShowWindow()
    {
        if (MainWindow.Current == null)
        {
            return;
        }

        // Restoring is queued on the main window's dispatcher instead of running inside the window
        // procedure.
        MainWindow.Current.DispatcherQueue.TryEnqueue(() =>
        {
            RestoreWindow(MainWindow.Current!);
        });
    }

    private void CheckUpdates()
    {
        // Not awaited, and prompting is on, so the user sees the result as messages and a
        // confirmation.
        _ = AppServices.Updates.CheckForUpdatesAsync(true);
    }

    private void ExitApp()
    {
        if (MainWindow.Current == null)
        {
            return;
        }

        // Set before the queued Close so that HandleClose sees it and does not cancel the close.
        _exiting = true;
        MainWindow.Current.DispatcherQueue.TryEnqueue(() =>
        {
            MainWindow.Current!.Close();
        });
    }

    private void AddIcon()
    {
        // Skips a second NIM_ADD while the icon is shown, and does nothing until Initialize has
        // found a window handle.
        if (_added || _hwnd == IntPtr.Zero)
        {
            return;
        }

        Shell_NotifyIcon(NIM_ADD, ref _data);
        _added = true;
    }

    private void RemoveIcon()
    {
        if (!_added)
        {
            return;
        }

        Shell_NotifyIcon(NIM_DELETE, ref _data);
        _added = false;
    }

    private static void HideWindowInternal(Window window)
    {
        var hwnd = WindowNative.GetWindowHandle(window);
        if (hwnd == IntPtr.Zero)
        {
            return;
        }

        ShowWindow(hwnd, SW_HIDE);
    }

    private static void RestoreWindow(Window window)
    {
        var hwnd = WindowNative.GetWindowHandle(window);
        if (hwnd == IntPtr.Zero)
        {
            return;
        }

        ShowWindow(hwnd, SW_SHOW);
        window.AppWindow.MoveInZOrderAtTop();
    }

    private IntPtr LoadIcon()
    {
        var path = System.IO.Path.Combine(AppContext.BaseDirectory, "Assets", "MS2.ico");
        // A desired size of zero with LR_LOADFROMFILE loads the file's icon at its own size. A
        // failed load gives a zero handle, which Dispose then skips.
        return LoadImage(IntPtr.Zero, path, IMAGE_ICON, 0, 0, LR_LOADFROMFILE);
    }

    private IntPtr WindowProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
        if (msg == WM_TRAYICON)
        {
            // lParam carries the mouse message that happened over the icon. Only left and right
            // button releases are acted on, but every tray callback is consumed here.
            var eventMsg = lParam.ToInt32();
            if (eventMsg == WM_LBUTTONUP)
            {
                ShowWindow();
            }
            else if (eventMsg == WM_RBUTTONUP)
            {
                ShowContextMenu();
            }

            return IntPtr.Zero;
        }

        if (msg == WM_COMMAND)
        {
            // The menu id sits in the low 16 bits. For example, wParam 0x000003EB masks to 1003,
            // which is IDM_EXIT. Other ids fall through to the previous procedure.
            var id = wParam.ToInt32() & 0xFFFF;
            switch (id)
            {
                case IDM_OPEN:
                    ShowWindow();
                    return IntPtr.Zero;
                case IDM_CHECK_UPDATES:
                    CheckUpdates();
                    return IntPtr.Zero;
                case IDM_EXIT:
                    ExitApp();
                    return IntPtr.Zero;
            }
        }

        // Anything not handled above goes to the window procedure that was in place before
        // subclassing.
        return CallWindowProc(_oldWndProc, hWnd, msg, wParam, lParam);
    }

    private void ShowContextMenu()
    {
        if (_menu == IntPtr.Zero)
        {
            return;
        }

        GetCursorPos(out POINT point);
        // The window is brought to the foreground before the menu opens so the menu closes when
        // the user clicks elsewhere. TrackPopupMenu then sends the chosen item to _hwnd as
        // WM_COMMAND.
        SetForegroundWindow(_hwnd);
        TrackPopupMenu(_menu, TPM_RIGHTBUTTON, point.X, point.Y, 0, _hwnd, IntPtr.Zero);
    }

    public void Dispose()
    {
        // The icon is removed first, while _data still names the window. The original procedure is
        // restored before the menu and icon are freed, and each handle is zeroed so that a second
        // Dispose does nothing.
        RemoveIcon();
        if (_hwnd != IntPtr.Zero && _oldWndProc != IntPtr.Zero)
        {
            SetWindowLongPtr(_hwnd, GWLP_WNDPROC, _oldWndProc);
            _oldWndProc = IntPtr.Zero;
        }

        if (_menu != IntPtr.Zero)
        {
            DestroyMenu(_menu);
            _menu = IntPtr.Zero;
        }

        if (_hIcon != IntPtr.Zero)
        {
            DestroyIcon(_hIcon);
            _hIcon = IntPtr.Zero;
        }
    }
}
