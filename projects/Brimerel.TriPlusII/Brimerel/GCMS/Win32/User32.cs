/*
 * Declares P/Invoke entry points into user32.dll for creating windows, building and checking
 * menus, subclassing window procedures, setting text and parents, showing windows and calling
 * WinHelp, together with enums holding the matching Win32 constant values. Functions marked
 * SetLastError let callers read the failure code through Marshal.GetLastWin32Error after a failed
 * call. Overloads differ only in marshaled parameter types, so the same native function can take a
 * string or a raw pointer, or a signed or unsigned message parameter.
 */
namespace Brimerel.GCMS.Win32
{
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    public static class User32
    {
        private const string DLLName = "user32.dll";
        /// <summary>
        /// Calls CreateWindowEx with WindowExStyle.Left, which is zero, so the window gets no
        /// extended styles.
        /// </summary>
        public static IntPtr CreateWindow(string lpClassName, string lpWindowName, WindowStyle dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam)
        {
            return CreateWindowEx(WindowExStyle.Left, lpClassName, lpWindowName, dwStyle, x, y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
        }

        [DllImport("user32.dll", EntryPoint="CreateMenu")]
        public static extern IntPtr CreateMenu();
        /// <summary>
        /// CharSet.Auto makes the marshaler bind the Unicode AppendMenuW on current Windows and
        /// pass lpNewItem as a wide string.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto, EntryPoint="AppendMenu")]
        public static extern bool AppendMenu(IntPtr hMenu, MenuFlags uFlags, UIntPtr uIDNewItem, string lpNewItem);
        /// <summary>
        /// This overload passes lpNewItem as a raw pointer, for items whose data is not text, such
        /// as a bitmap handle with MenuFlags.Bitmap or an application value with OwnerDraw.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="AppendMenu", CharSet=CharSet.Auto)]
        public static extern bool AppendMenu(IntPtr hMenu, MenuFlags uFlags, UIntPtr uIDNewItem, IntPtr lpNewItem);
        /// <summary>
        /// The result is the item's previous check state, or -1 when the item does not exist.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="CheckMenuItem")]
        public static extern int CheckMenuItem(IntPtr hMenu, uint uIDCheckItem, MenuFlags uCheck);
        [DllImport("user32.dll", EntryPoint="CallWindowProc")]
        public static extern IntPtr CallWindowProc(IntPtr pPrevWndProc, IntPtr hWnd, WindowMessage msg, UIntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Same native function as above, with a signed wParam for callers that hold an IntPtr.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="CallWindowProc")]
        public static extern IntPtr CallWindowProc(IntPtr pPrevWndProc, IntPtr hWnd, WindowMessage msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", CharSet=CharSet.Auto, EntryPoint="CreateWindowEx")]
        public static extern IntPtr CreateWindowEx(WindowExStyle dwExStyle, string lpClassName, string lpWindowName, WindowStyle dwStyle, int x, int y, int nWidth, int nHeight, IntPtr hWndParent, IntPtr hMenu, IntPtr hInstance, IntPtr lpParam);
        /// <summary>
        /// The StringBuilder needs a capacity of at least nMaxCount; the result is the number of
        /// characters copied, and longer titles are cut to fit.
        /// </summary>
        [DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="GetWindowText")]
        public static extern int GetWindowText(IntPtr hWnd, [Out] StringBuilder lpString, int nMaxCount);
        /// <summary>
        /// Windows can refuse the request depending on which process currently has focus, in which
        /// case the result is false.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="SetForegroundWindow")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Returns the previous parent handle, or zero on failure with the code available from
        /// GetLastWin32Error.
        /// </summary>
        [DllImport("user32.dll", EntryPoint="SetParent", SetLastError=true)]
        public static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        [DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="SetWindowLong")]
        public static extern IntPtr SetWindowLong(IntPtr hWnd, WindowLong nIndex, IntPtr dwNewLong);
        /// <summary>
        /// Installs a managed window procedure when nIndex is WindowLong.WndProc; the delegate
        /// instance must stay referenced for as long as it is installed, because the native side
        /// holds only a function pointer the garbage collector cannot see.
        /// </summary>
        [DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="SetWindowLong")]
        public static extern IntPtr SetWindowLong(IntPtr hWnd, WindowLong nIndex, WindowProcDelegate pWndProc);
        [DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="SetWindowText")]
        public static extern bool SetWindowText(IntPtr hWnd, string lpString);
        [DllImport("user32.dll", EntryPoint="ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, ShowWindowFlags nCmdShow);
        /// <summary>
        /// How dwData is read depends on uCommand, for example a topic number with Context.
        /// </summary>
        [DllImport("user32.dll", SetLastError=true, CharSet=CharSet.Auto, EntryPoint="WinHelp")]
        public static extern bool WinHelp(IntPtr hWndMain, string lpszHelp, HelpCommand uCommand, uint dwData);

        /// <summary>
        /// WinHelp command codes; Contents and Index share the value 3.
        /// </summary>
        public enum HelpCommand
        {
            Command = 0x102,
            Context = 1,
            ContextMenu = 10,
            ContextPopup = 8,
            Contents = 3,
            Finder = 11,
            ForceFile = 9,
            HelpOnHelp = 4,
            Index = 3,
            Key = 0x101,
            MultiKey = 0x201,
            PartialKey = 0x105,
            Quit = 2,
            SetContents = 5,
            SetPopupPos = 13,
            SetWinPos = 0x203,
            TCard = 0x8000,
            WM_Help = 12
        }

        /// <summary>
        /// Several names share a value because Win32 uses them in different calls: 0x80 is Change,
        /// End and Hilite, 0x1000 is Default and Remove, and many members are zero, so HasFlag on a
        /// zero member is always true.
        /// </summary>
        [Flags]
        public enum MenuFlags : uint
        {
            Append = 0x100,
            Bitmap = 4,
            Change = 0x80,
            ByCommand = 0,
            ByPosition = 0x400,
            Checked = 8,
            Default = 0x1000,
            Delete = 0x200,
            Disabled = 2,
            End = 0x80,
            Enabled = 0,
            Grayed = 1,
            Help = 0x4000,
            Hilite = 0x80,
            Insert = 0,
            MenuBarBreak = 0x20,
            MenuBreak = 0x40,
            MouseSelect = 0x8000,
            OwnerDraw = 0x100,
            PopUp = 0x10,
            RightJustify = 0x4000,
            Separator = 0x800,
            SysMenu = 0x2000,
            Remove = 0x1000,
            String = 0,
            Unchecked = 0,
            Unhilite = 0,
            UseCheckBitmaps = 0x200
        }

        /// <summary>
        /// These are ShowWindow command codes passed one at a time, and Normal and ShowNormal are
        /// the same value 1.
        /// </summary>
        [Flags]
        public enum ShowWindowFlags
        {
            Hide = 0,
            Normal = 1,
            Show = 5,
            ShowNormal = 1
        }

        [Flags]
        public enum WindowExStyle
        {
            AcceptFiles = 0x10,
            AppWindow = 0x40000,
            ClientEdge = 0x200,
            Composited = 0x2000000,
            ContextHelp = 0x400,
            ControlParent = 0x10000,
            DlgModalFrame = 1,
            Layered = 0x80000,
            LayoutRTL = 0x400000,
            Left = 0,
            LeftScrollBar = 0x4000,
            LTRReading = 0,
            MDIChild = 0x40,
            NoActivate = 0x8000000,
            NoInheritLayout = 0x100000,
            NoParentNotify = 4,
            /// <summary>
            /// Composite members are unions of single bits: OverlappedWindow 0x300 is WindowEdge
            /// 0x100 plus ClientEdge 0x200, and PaletteWindow 0x188 is WindowEdge 0x100, ToolWindow
            /// 0x80 and TopMost 8.
            /// </summary>
            OverlappedWindow = 0x300,
            PaletteWindow = 0x188,
            Right = 0x1000,
            RightScrollBar = 0,
            RTLReading = 0x2000,
            StaticEdge = 0x20000,
            ToolWindow = 0x80,
            TopMost = 8,
            Transparent = 0x20,
            WindowEdge = 0x100
        }

        /// <summary>
        /// SetWindowLong indices; the negative values select fields kept by the system rather than
        /// a window's extra bytes.
        /// </summary>
        public enum WindowLong
        {
            ExStyle = -20,
            HInstance = -6,
            HWndParent = -8,
            ID = -12,
            Style = -16,
            UserData = -21,
            WndProc = -4
        }

        /// <summary>
        /// Message identifiers as received by window procedures and CallWindowProc;
        /// KeyFirst/KeyLast and MouseFirst/MouseLast are range bounds that equal real messages, so
        /// a switch on this enum cannot list both a bound and its equal.
        /// </summary>
        public enum WindowMessage : uint
        {
            Create = 1,
            Destroy = 2,
            Move = 3,
            Size = 5,
            Activate = 6,
            SetFocus = 7,
            KillFocus = 8,
            Enable = 10,
            SetRedraw = 11,
            SetText = 12,
            GetText = 13,
            GetTextLength = 14,
            Paint = 15,
            Close = 0x10,
            QueryEndSession = 0x11,
            Quit = 0x12,
            QueryOpen = 0x13,
            EraseBackground = 20,
            SysColorChange = 0x15,
            EndSession = 0x16,
            ShowWindow = 0x18,
            WinIniChange = 0x1a,
            DevModeChange = 0x1b,
            ActivateApp = 0x1c,
            FontChange = 0x1d,
            TimeChange = 0x1e,
            CancelMode = 0x1f,
            SetCursor = 0x20,
            MouseActivate = 0x21,
            ChildActivate = 0x22,
            QueueSync = 0x23,
            GetMinMaxInfo = 0x24,
            PaintIcon = 0x26,
            IconEraseBackground = 0x27,
            NextDialogControl = 40,
            SpoolerStatus = 0x2a,
            DrawItem = 0x2b,
            MeasureItem = 0x2c,
            DeleteItem = 0x2d,
            VKeyToItem = 0x2e,
            CharToItem = 0x2f,
            SetFont = 0x30,
            GetFont = 0x31,
            SetHotKey = 50,
            GetHotKey = 0x33,
            QueryDragIcon = 0x37,
            CompareItem = 0x39,
            GetObject = 0x3d,
            Compacting = 0x41,
            CommNotify = 0x44,
            WindowPosChanging = 70,
            WindowPosChanged = 0x47,
            Power = 0x48,
            Help = 0x53,
            NCCreate = 0x81,
            NCDestroy = 130,
            NCCalcSize = 0x83,
            NCHitTest = 0x84,
            NCPaint = 0x85,
            NCActivate = 0x86,
            GetDialogCode = 0x87,
            SyncPaint = 0x88,
            NCMouseMove = 160,
            NCLButtonDown = 161,
            NCLButtonUp = 162,
            NCLButtonDoubleClick = 0xa3,
            NCRButtonDown = 0xa4,
            NCRButtonUp = 0xa5,
            NCRButtonDoubleClick = 0xa6,
            NCMButtonDown = 0xa7,
            NCMButtonUp = 0xa8,
            NCMButtonDoubleClick = 0xa9,
            NCXButtonDown = 0xab,
            NCXButtonUp = 0xac,
            NCXButtonDoubleClick = 0xad,
            InputDeviceChange = 0xfe,
            Input = 0xff,
            KeyFirst = 0x100,
            KeyLast = 0x109,
            KeyDown = 0x100,
            KeyUp = 0x101,
            Char = 0x102,
            DeadChar = 0x103,
            SysKeyDown = 260,
            SysKeyUp = 0x105,
            SysChar = 0x106,
            SysDeadChar = 0x107,
            UnicodeChar = 0x109,
            InitDialog = 0x110,
            Command = 0x111,
            SysCommand = 0x112,
            Timer = 0x113,
            HScroll = 0x114,
            VScroll = 0x115,
            InitMenu = 0x116,
            InitMenuPopup = 0x117,
            MenuSelect = 0x11f,
            MenuChar = 0x120,
            EnterIdle = 0x121,
            MenuRButtonUp = 290,
            MenuDrag = 0x123,
            MenuGetObject = 0x124,
            UnInitMenuPopup = 0x125,
            MenuCommand = 0x126,
            ChangeUIState = 0x127,
            UpdateUIState = 0x128,
            QueryUIState = 0x129,
            CtlColorMsgBox = 0x132,
            CtlColorEdit = 0x133,
            CtlColorListBox = 0x134,
            CtlColorButton = 0x135,
            CtlColorDialog = 310,
            CtlColorScrollBar = 0x137,
            CtlColorStatic = 0x138,
            GetHMenu = 0x1e1,
            MouseFirst = 0x200,
            MouseLast = 0x20e,
            MouseMove = 0x200,
            LButtonDown = 0x201,
            LButtonUp = 0x202,
            LButtonDoubleClick = 0x203,
            RButtonDown = 0x204,
            RButtonUp = 0x205,
            RButtonDoubleClick = 0x206,
            MButtonDown = 0x207,
            MButtonUp = 0x208,
            MButtonDoubleClick = 0x209,
            MouseWheel = 0x20a,
            XButtonDown = 0x20b,
            XButtonUp = 0x20c,
            XButtonDoubleClick = 0x20d,
            MouseHWheel = 0x20e,
            ParentNotify = 0x210,
            EnterMenuLoop = 0x211,
            ExitMenuLoop = 530,
            NextMenu = 0x213,
            Sizing = 0x214,
            CaptureChanged = 0x215,
            Moving = 0x216,
            PowerBroadcast = 0x218,
            DeviceChange = 0x219,
            IMESetContext = 0x281,
            IMENotify = 0x282,
            IMEControl = 0x283,
            IMECompositionFull = 0x284,
            IMESelect = 0x285,
            IMEChar = 0x286,
            IMERequest = 0x288,
            IMEKeyDown = 0x290,
            IMEKeyUp = 0x291,
            NCMouseHover = 0x2a0,
            MouseHover = 0x2a1,
            NCMouseLeave = 0x2a2,
            MouseLeave = 0x2a3,
            /// <summary>
            /// User marks the start of the range for application-defined messages, which are formed
            /// as User plus an offset.
            /// </summary>
            User = 0x400
        }

        /// <summary>
        /// Signature matching the SetWindowLong delegate overload and the first CallWindowProc
        /// overload, taking wParam as unsigned.
        /// </summary>
        public delegate IntPtr WindowProcDelegate(IntPtr hWnd, WindowMessage msg, UIntPtr wParam, IntPtr lParam);

        [Flags]
        public enum WindowStyle : uint
        {
            Border = 0x800000,
            /// <summary>
            /// Caption 0xc00000 is Border 0x800000 plus DlgFrame 0x400000.
            /// </summary>
            Caption = 0xc00000,
            Child = 0x40000000,
            ChildWindow = 0x40000000,
            ClipChildren = 0x2000000,
            ClipSiblings = 0x4000000,
            Disabled = 0x8000000,
            DlgFrame = 0x400000,
            /// <summary>
            /// Group and MinimizeBox share 0x20000, and TabStop and MaximizeBox share 0x10000, so
            /// which one applies depends on whether the window is a control or has a title bar.
            /// </summary>
            Group = 0x20000,
            HScroll = 0x100000,
            Iconic = 0x20000000,
            Maximize = 0x1000000,
            MaximizeBox = 0x10000,
            Minimize = 0x20000000,
            MinimizeBox = 0x20000,
            Overlapped = 0,
            /// <summary>
            /// OverlappedWindow sums Caption 0xc00000, SysMenu 0x80000, ThickFrame 0x40000,
            /// MinimizeBox 0x20000 and MaximizeBox 0x10000 to give 0xcf0000.
            /// </summary>
            OverlappedWindow = 0xcf0000,
            PopUp = 0x80000000,
            /// <summary>
            /// PopUpWindow 0x80880000 is PopUp 0x80000000 plus Border 0x800000 plus SysMenu
            /// 0x80000.
            /// </summary>
            PopUpWindow = 0x80880000,
            SizeBox = 0x40000,
            SysMenu = 0x80000,
            TabStop = 0x10000,
            ThickFrame = 0x40000,
            Tiled = 0,
            TiledWindow = 0xcf0000,
            Visible = 0x10000000,
            VScroll = 0x200000
        }
    }
}
