/*
 * Adds items to a window's title-bar system menu and runs a linked action when one is chosen.
 * AddMenuItems inserts the entries by position and records each command ID's action in one static
 * map, then hooks the window's message loop. WndProc looks up WM_SYSCOMMAND IDs in that map. The
 * window needs a native handle before AddMenuItems is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interop;

namespace DorroVik
{
    static class WindowTitleBarContextHandler
    {
        private const Int32 WM_SYSCOMMAND = 0x112;
        private const Int32 MF_SEPARATOR = 0x800;
        private const Int32 MF_BYPOSITION = 0x400;
        private const Int32 MF_STRING = 0x0;

        /// <summary>
        /// Menu command IDs are this value plus the entry's index.
        /// </summary>
        private const Int32 _SettingsSysMenuID = 1000;
        private const Int32 _AboutSysMenuID = 1001;

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, Boolean bRevert);

        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern Boolean InsertMenu(IntPtr hMenu, Int32 wPosition, Int32 wFlags, Int32 wIDNewItem, String lpNewItem);

        /// <summary>
        /// Shared across all windows; each entry's key is its menu command ID, so adding a second
        /// set with overlapping IDs replaces the earlier actions.
        /// </summary>
        private static Dictionary<int, Action> handlerMap = new Dictionary<int, Action>();

        private static IntPtr GetHandle(Window window) => new WindowInteropHelper(window).Handle;


        public static void AddMenuItems(this Window window, Dictionary<string, Action> items)
        {
            var hwnd = GetHandle(window);
            IntPtr systemMenu = GetSystemMenu(hwnd, false);

            for (int i = 0; i < items.Count; i++)
            {
                string title = items.Keys.ElementAt(i);
                // Entries go in by zero-based position starting at 5, so three entries land at 5,
                // 6 and 7.
                int position = 5 + i;
                if (title.Trim() != "")
                {
                    // E.g. the third entry (i = 2) gets ID 1002; a separator still uses up its
                    // index but registers no action.
                    int sysMenuID = _SettingsSysMenuID + i;
                    handlerMap[sysMenuID] = items[title];
                    InsertMenu(systemMenu, position, MF_BYPOSITION, sysMenuID, title);
                }
                else
                {
                    // A blank or whitespace-only key becomes a separator with ID 0 and no text.
                    InsertMenu(systemMenu, position, MF_BYPOSITION | MF_SEPARATOR, 0, string.Empty);
                }
            }

            var source = HwndSource.FromHwnd(hwnd);
            // Each call adds one more hook to the window's HwndSource.
            source.AddHook(WndProc);
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SYSCOMMAND)
            {
                var buttonID = wParam.ToInt32();
                if (handlerMap.ContainsKey(buttonID))
                {
                    handlerMap[buttonID]();
                    // Marking the message handled stops later hooks and default processing from
                    // receiving this command.
                    handled = true;
                }
            }

            return IntPtr.Zero;
        }
    }
}
