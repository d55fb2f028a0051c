using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace DorroVik
{
    /// <summary>
    /// Adds custom menu items to the title bar of a wpf window.
    /// </summary>
    /// <seealso cref="https://social.msdn.microsoft.com/Forums/en-US/2ec54c97-1415-44b6-8841-ec5b4bdd2f98/adding-a-system-menu-having-children-in-wpf?forum=wpf"/>
    internal static class WindowTitleBarContextHandler
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool InsertMenu(IntPtr hMenu, int wPosition, int wFlags, int wIDNewItem, string lpNewItem);

        private const int WM_SYSCOMMAND = 0x112;

        private const int MF_SEPARATOR = 0x800;
        private const int MF_BYPOSITION = 0x400;
        private const int MF_STRING = 0x0;

        // _*SysMenuID are arbitrary and must not overlap with constants defined by WIN32
        private const int _SettingsSysMenuID = 1000;
        private const int _AboutSysMenuID = 1001;
        private static Dictionary<int, Action> handlerMap = new Dictionary<int, Action>();

        private static IntPtr GetHandle(Window window)
        {
            return new WindowInteropHelper(window).Handle;
        }

        /// <summary>
        /// Adds custom menu items to the window title bar.
        /// </summary>
        /// <param name="window">window to show title bar for adding custom items.</param>
        /// <param name="items">dictionary containing items to show with their respective actions as value.</param>
        public static void AddMenuItems(this Window window, Dictionary<string, Action> items)
        {
            IntPtr handle = GetHandle(window);
            IntPtr menuHandle = GetSystemMenu(handle, false);

            // dirty trick to append the items to the section closer to the close button
            for (int i = 0; i < items.Count; i++)
            {
                string key = items.Keys.ElementAt(i);
                // Position 5 places the items just before the last entries of the standard system
                // menu, near Close. Each later item shifts one slot down.
                int position = 5 + i;

                // A blank or whitespace key inserts a separator with ID 0 and no handler.
                if (key.Trim() != "")
                {
                    // IDs follow the item index, separators included, so _SettingsSysMenuID + 1
                    // can collide with _AboutSysMenuID.
                    int sysMenuID = _SettingsSysMenuID + i;
                    // handlerMap is static, so calling this again with a non-empty key at the
                    // same index replaces the earlier action.
                    handlerMap[sysMenuID] = items[key];
                    InsertMenu(menuHandle, position, MF_BYPOSITION, sysMenuID, key);
                }
                else
                {
                    InsertMenu(menuHandle, position, MF_BYPOSITION | MF_SEPARATOR, 0, string.Empty);
                }
            }
            // The window must already have a handle, for example after SourceInitialized.
            // Otherwise the handle is zero and source is null here.
            HwndSource source = HwndSource.FromHwnd(handle);
            source.AddHook(WndProc);
        }

        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SYSCOMMAND)
            {
                int command = wParam.ToInt32();

                if (handlerMap.ContainsKey(command))
                {
                    // Every hooked window shares this static map, so a command ID from any window
                    // runs the same action.
                    handlerMap[command].Invoke();
                    handled = true;
                }
            }
            // Returning zero with handled left false lets standard system commands such as move
            // and close keep their default processing.
            return IntPtr.Zero;
        }
    }
}
