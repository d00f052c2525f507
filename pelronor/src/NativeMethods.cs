/*
 * Declares Win32 message, key, style and flag constants and P/Invoke signatures for user32,
 * kernel32, shell32 and wininet, with the structs those calls marshal. It also has two helpers
 * built on them. move_to_recycle_bin fills an SHFILEOPSTRUCT and passes it to SHFileOperation.
 * pr_v_lock_windows pairs WM_SETREDRAW through SendMessage with GetClientRect and RedrawWindow, so
 * a window stops repainting while it is locked and is repainted at once when it is unlocked.
 */
namespace pelronor
{
    using System;
    using System.Security.Permissions;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Sammlung für DLL
    /// </summary>
    internal class NativeMethods
    {



        #region Constants

        //constants for control messages
        //https://learn.microsoft.com/de-de/windows/win32/menurc/wm-command
        //https://psp-world.de/Windows-API-Referenz-Vollversion2-WindowsControl-Messages.php
        //https://stackoverflow.com/questions/10360228/how-programmatically-generate-mouse-click-for-other-applications
        //http://forums.codeguru.com/showthread.php?498379-waitting-a-window-become-active

        public const uint BM_CLICK = 0xF5;
        /// <summary>
        /// Standard Win32 window message identifiers; SendMessage takes the message as int, so
        /// callers cast these uint values, as pr_v_lock_windows does with WM_SETREDRAW.
        /// </summary>
        public const uint WM_CLOSE = 0x0010;
        public const uint WM_CHAR = 0x0102;
        public const uint WM_KEYDOWN = 0x0100;
        public const uint WM_KEYUP = 0x0101;
        public const uint WM_COMMAND = 0x0111;
        public const uint WM_SETTEXT = 0x000C;
        public const uint WM_LBUTTONDOWN = 0x0201;
        public const uint WM_LBUTTONUP = 0x0202;

        public const uint WM_CLEAR = 0x0303;

        public const uint WM_DESTROY = 0x0002;

        //https://www.autoitscript.de/forum/topic/132342-ich-m%C3%B6chte-den-inhalt-eines-richtedit-controls-zur%C3%BCcksetzen/
        public const uint WM_GETTEXT = 0x000D;
        /// <summary>
        /// WM_GETTEXTLENGTH returns the text length without the terminating null, so a buffer for
        /// WM_GETTEXT needs room for one more character.
        /// </summary>
        public const uint WM_GETTEXTLENGTH = 0x000E;
        public const uint WM_LBUTTONDBLCLK = 0x0203;
        public const uint WM_SETFOCUS = 0x0007;

        /// <summary>
        /// The WM_SYS* variants are what Windows sends for keys pressed together with Alt or for
        /// F10, instead of WM_KEYDOWN and WM_KEYUP.
        /// </summary>
        public const uint WM_SYSKEYDOWN = 0x0104;
        public const uint WM_SYSKEYUP = 0x0105;


        //https://learn.microsoft.com/en-us/windows/win32/dwm/colorization-colorchange
        public const uint WM_USER = 0x0400;


        //https://learn.microsoft.com/en-us/windows/win32/dataxchg/using-data-copy
        public const uint WM_COPYDATA = 0x004A;

        //keys
        public const uint VK_ESCAPE = 0x1B;
        public const uint VK_RETURN = 0x0D;
        
        
        /// <summary>
        /// Tree-view messages: TVM_SET_EXTENDED_STYLE takes a mask in wParam and the style bits in
        /// lParam, so only the masked bits change.
        /// </summary>
        public const uint TVM_GET_EXTENDED_STYLE = 0x112D;  // s.a. https://learn.microsoft.com/en-us/windows/win32/controls/tvm-getextendedstyle
        public const uint TVM_SET_EXTENDED_STYLE = 0x112C;  // s.a. https://learn.microsoft.com/en-us/windows/win32/controls/tvm-setextendedstyle

        /// <summary>
        /// With this extended style a tree-view paints through an off-screen buffer, which reduces
        /// flicker while it updates.
        /// </summary>
        public const uint TVS_EX_DOUBLEBUFFER = 0x0004;  // s.a. https://learn.microsoft.com/en-us/windows/win32/controls/tree-view-extended-styles

        



        /// <summary>
        /// RedrawWindow flags are bits and are combined with OR, as in pr_v_lock_windows.
        /// </summary>
        public const uint RDW_INVALIDATE = 0x0001;  // s.a. https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-redrawwindow?redirectedfrom=MSDN
        public const uint RDW_ALLCHILDREN = 0x0080;  // s.a. https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-redrawwindow?redirectedfrom=MSDN
        public const uint RDW_UPDATENOW = 0x0100;  // s.a. https://learn.microsoft.com/en-us/windows/win32/api/winuser/nf-winuser-redrawwindow?redirectedfrom=MSDN
        public const uint RDW_ERASE = 0x0004;  // kann noch kurz zu sehen sein - RDW_ERASE muss danach zwingend folgen (unmittelbar!!)


        //scroll bars
        public const uint SB_PAGEDOWN = 0x0003;
        public const uint SB_PAGEUP = 0x0002;
        public const uint SB_LINEDOWN = 0x0001;
        public const uint SB_LINEUP = 0x0000;
        /// <summary>
        /// The SB_* values go in the low word of wParam of a WM_VSCROLL message to scroll by a line
        /// or a page.
        /// </summary>
        internal const int WM_VSCROLL = 0x0115;

        //constants for filehandling
        internal static readonly IntPtr MAX_PATH = new IntPtr(260);
        /// <summary>
        /// FindFirstFile returns this handle value on failure, so its result must be compared with
        /// it before FindNextFile or FindClose is called.
        /// </summary>
        internal static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1);

        #endregion

        /// <summary>
        /// Unlike the constants above this is a mutable static field; it is cast to int when passed
        /// to SendMessage.
        /// </summary>
        public static uint WM_SETREDRAW = Convert.ToUInt32(0x000B);


        #region DllImports

        /// <summary>
        /// SetLastError = true lets the caller read the Win32 error code through
        /// Marshal.GetLastWin32Error after a failed call.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern bool SetForegroundWindow(IntPtr hwnd);

        /// <summary>
        /// Either argument may be null to match any class name or any title; the result is
        /// IntPtr.Zero when no window matches.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr FindWindow(string lp_cls_name, string lp_window_name);


        /// <summary>
        /// Fills the rectangle with the window's bounds in screen coordinates; a zero return means
        /// the call failed.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern int GetWindowRect(IntPtr hWnd, out struct_frm_rechteck lpRect);

        
        /// <summary>
        /// The StringBuilder must already hold at least maxCount characters; the return value is
        /// the number of characters copied.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern int GetWindowText(IntPtr hWnd, System.Text.StringBuilder strText, int maxCount);

        /// <summary>
        /// The usual sequence is to read the length here, size a StringBuilder to length plus one
        /// and then call GetWindowText.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern int GetWindowTextLength(IntPtr hWnd);


        
        /// <summary>
        /// The delegate passed to EnumWindows must stay referenced for the whole call, or the
        /// garbage collector may collect it while native code still calls back.
        /// </summary>
        internal delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

        /// <summary>
        /// Enumerates all top-level windows by passing the handle of each window, in turn, to an application-defined callback function. EnumWindows continues until the last top-level window is enumerated or the callback function returns <c>false </c>.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern bool EnumWindows(EnumWindowsProc enumProc, IntPtr lParam);



        //file handling
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        internal static extern int SHFileOperation(ref SHFILEOPSTRUCT fileoperation);

        /// <summary>
        /// Sequential layout keeps the field order of the native structure; CharSet.Auto marshals
        /// the strings as Unicode on current Windows.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        internal struct SHFILEOPSTRUCT
        {
            /// <summary>
            /// hwnd and hNameMappings are private and never set here, so they stay IntPtr.Zero: no
            /// owner window and no name mapping.
            /// </summary>
            private IntPtr hwnd;
            internal int wFunc;
            internal string pFrom;
            internal string pTo;
            /// <summary>
            /// Holds FOF_* flag bits combined with OR, as in move_to_recycle_bin.
            /// </summary>
            internal short fFlags;
            [MarshalAs(UnmanagedType.Bool)]
            internal bool fAnyOperationsAborted;
            private IntPtr hNameMappings;
            internal string lpszProgressTitle;
        }

        /// <summary>
        /// FO_DELETE selects deletion; with FOF_ALLOWUNDO that deletion goes to the recycle bin
        /// instead of removing the file.
        /// </summary>
        private const int FO_DELETE = 3;
        /// <summary>
        /// FOF_NOCONFIRMATION suppresses the confirmation dialog and FOF_NOERRORUI the error
        /// dialogs, so the operation runs without user interaction.
        /// </summary>
        private const int FOF_ALLOWUNDO = 0x40;
        private const int FOF_NOERRORUI = 0x0400;
        private const int FOF_NOCONFIRMATION = 0x0010;

        /// <summary>
        /// Unicode with BestFitMapping off and ThrowOnUnmappableChar on means characters that
        /// cannot be mapped raise an exception instead of being replaced.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        internal static extern IntPtr FindFirstFile(string lpFileName, [In, Out] ref WIN32_FIND_DATA lpFindFileData);

        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool FindClose(IntPtr hFindFile);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool FindNextFile(IntPtr hFindFile, [In, Out] ref WIN32_FIND_DATA lpFindFileData);

        /// <summary>
        /// Field order and sizes follow the native WIN32_FIND_DATA, so the struct can be passed by
        /// ref to FindFirstFile and FindNextFile.
        /// </summary>
        [Serializable(), StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto), BestFitMapping(false)]
        internal struct WIN32_FIND_DATA
        {
            internal int dwFileAttributes;
            /// <summary>
            /// Each FILETIME is split into its low and high 32-bit halves so the layout stays flat;
            /// the 64-bit value is high shifted left by 32, OR low.
            /// </summary>
            internal int ftCreationTime_dwLowDateTime;
            internal int ftCreationTime_dwHighDateTime;
            internal int ftLastAccessTime_dwLowDateTime;
            internal int ftLastAccessTime_dwHighDateTime;
            internal int ftLastWriteTime_dwLowDateTime;
            internal int ftLastWriteTime_dwHighDateTime;
            internal int nFileSizeHigh;
            /// <summary>
            /// The file size is split the same way: nFileSizeHigh times 2^32 plus nFileSizeLow.
            /// </summary>
            internal int nFileSizeLow;
            internal int dwReserved0;
            internal int dwReserved1;
            /// <summary>
            /// Inline character buffers of fixed length: 260 characters for the full name, which
            /// matches MAX_PATH, and 14 for the short 8.3 name.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            internal string cFileName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            internal string cAlternateFileName;
        }

        //RECT struct
        internal struct struct_frm_rechteck
        {
            /// <summary>
            /// Same field order as the Win32 RECT, so it can be passed to GetWindowRect,
            /// GetClientRect and RedrawWindow.
            /// </summary>
            internal int p_left;
            internal int p_top;
            internal int p_right;
            internal int p_bottom;
            /// <summary>
            /// Sets all four edges at once; the parameterless default leaves every edge at zero.
            /// </summary>
            internal struct_frm_rechteck(int l_left, int l_top, int l_right, int l_bottom)
            {
                this.p_left = l_left;
                this.p_top = l_top;
                this.p_right = l_right;
                this.p_bottom = l_bottom;
            }
        }


        /// <summary>
        /// Both overloads bind the same wininet export; this one returns the flags as a plain int.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        internal static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

        /// <summary>
        /// This overload writes the flags into InternetConnectionState; the update check uses it
        /// and looks only at the bool result.
        /// </summary>
        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);


        /// <summary>
        /// Flags enum, so several states can be set at once, for example LAN together with PROXY.
        /// </summary>
        [Flags]
        internal enum InternetConnectionState : int
        {
            INTERNET_CONNECTION_MODEM = 0x1,
            INTERNET_CONNECTION_LAN = 0x2,
            INTERNET_CONNECTION_PROXY = 0x4,
            INTERNET_RAS_INSTALLED = 0x10,
            INTERNET_CONNECTION_OFFLINE = 0x20,
            INTERNET_CONNECTION_CONFIGURED = 0x40
        }



        /// <summary>
        /// Synchronous: it returns only after the target window has handled the message, and the
        /// result depends on the message.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern IntPtr SendMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);

        /// <summary>
        /// Client coordinates begin at zero, so left and top come back as 0 and right and bottom
        /// give the client width and height.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern IntPtr GetClientRect(IntPtr hwnd, ref struct_frm_rechteck lpRect);

        /// <summary>
        /// Passing a rectangle by ref limits the repaint to that area of the window.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern bool RedrawWindow(IntPtr hwnd, ref struct_frm_rechteck lpRect, IntPtr hrgn, uint flags);

        /// <summary>
        /// The most significant bit of the result is set while the key is down at the moment of the
        /// call.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern short GetAsyncKeyState(int ArrowKeys);

        #endregion


        /// <summary>
        /// Moves the file or folder at l_path to the recycle bin with no dialogs and returns true
        /// only when SHFileOperation returns 0.
        /// </summary>
        internal static bool move_to_recycle_bin(string l_path)
        {
            NativeMethods.SHFILEOPSTRUCT l_fileop = new NativeMethods.SHFILEOPSTRUCT();
            int l_int_result = 0;

            l_fileop = new NativeMethods.SHFILEOPSTRUCT();

            // pFrom is a list of paths, each ending in a null character, and the list itself ends
            // with a second null; this appends both, so exactly one path is passed.
            l_fileop.pFrom = l_path + "\0" + "\0";

            l_fileop.fFlags |= NativeMethods.FOF_ALLOWUNDO;
            l_fileop.fFlags |= NativeMethods.FOF_NOCONFIRMATION;
            l_fileop.fFlags |= NativeMethods.FOF_NOERRORUI;

            // SHFileOperation reads wFunc to pick the operation; pTo stays null because deletion
            // has no target.
            l_fileop.wFunc = NativeMethods.FO_DELETE;

            l_int_result = NativeMethods.SHFileOperation(ref l_fileop);

            // Success is judged only by the return code; fAnyOperationsAborted is not read.
            return (l_int_result == 0);
        }

        /// <summary>
        /// Turns redraw off for hwnd when wlock is true; otherwise turns it back on and forces an
        /// immediate repaint of the window and its children.
        /// </summary>
        private void pr_v_lock_windows(IntPtr hwnd, bool wlock)
        {
            NativeMethods.struct_frm_rechteck l_rect_frmwork = new NativeMethods.struct_frm_rechteck();
            IntPtr l_ptr_int = new IntPtr(FOF_NOCONFIRMATION);


            if (wlock == true)
            {
                // WM_SETREDRAW with wParam 0 stops the window from redrawing while its content
                // changes.
                IntPtr l_ptr = NativeMethods.SendMessage(hwnd, (int)NativeMethods.WM_SETREDRAW, new IntPtr(0), new IntPtr(0));
            }
            else
            {
                // wParam 1 allows redraw again but does not repaint by itself, so the steps below
                // follow.
                IntPtr l_ptr = NativeMethods.SendMessage(hwnd, (int)NativeMethods.WM_SETREDRAW, new IntPtr(1), new IntPtr(0));
                // Reads the client area so that exactly that rectangle is handed to RedrawWindow.
                IntPtr l_ptr2 = NativeMethods.GetClientRect(hwnd, ref l_rect_frmwork);
                // INVALIDATE with ERASE marks the area and its background as dirty, ALLCHILDREN
                // extends this to child windows, and UPDATENOW paints before the call returns.
                bool l_bool = NativeMethods.RedrawWindow(hwnd, ref l_rect_frmwork, System.IntPtr.Zero, NativeMethods.RDW_ALLCHILDREN | NativeMethods.RDW_INVALIDATE | NativeMethods.RDW_ERASE | NativeMethods.RDW_UPDATENOW);
            }
        }




    }       // NativeMethodes - ENDE
}
