using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace JalsaVel
{
    /// <summary>
    /// 用于键盘钩子
    /// </summary>
    public class Hook
    {
        /// <summary>
        /// Holds the handle returned by SetWindowsHookEx; IntPtr.Zero means no hook is installed.
        /// </summary>
        private IntPtr _mouseHookPtr;
        private IntPtr _keyboardHookPtr;
        private static Hook _instance = null;

        /// <summary>
        /// 钩子的类型
        /// </summary>
        internal enum HookType
        {
            //以下是windows 支持的钩子.  
            MsgFilter = -1,
            /// <summary>
            /// Values are the Windows WH_* hook identifiers.
            /// </summary>
            JournalRecord = 0,
            JournalPlayback = 1,
            Keyboard = 2,
            GetMessage = 3,
            CallWndProc = 4,
            CBT = 5,
            SysMsgFilter = 6,
            Mouse = 7,
            Hardware = 8,
            Debug = 9,
            Shell = 10,
            ForegroundIdle = 11,
            CallWndProcRet = 12,
            KeyboardLL = 13,
            MouseLL = 14
        }

        /// <summary>
        /// 鼠标的状态方法模型
        /// </summary>
        internal enum MouseStatus
        {
            /// <summary>
            /// Windows message numbers compared against the wparam of the hook callback.
            /// </summary>
            WM_RBUTTONDBLCLK = 0x0206,
            WM_RBUTTONDOWN = 0x0204,
            WM_RBUTTONUP = 0x0205,
            WM_KEYDOWN = 0x0100,
            WM_KEYUP = 0x0101
        }

        [DllImport("kernel32.dll")]
        private static extern int GetCurrentThreadId();

        /// <summary>
        /// 该函数卸载一个钩子过程设置在一个钩子链
        /// un hook windows hook.
        /// </summary>
        /// <param name="handle">钩子句柄</param>
        [DllImport("User32.dll")]
        internal static extern void UnhookWindowsHookEx(IntPtr handle);

        /// <summary>
        /// 该函数将钩子加到钩子链中.
        /// </summary>
        /// <param name="idHook">要安装的钩子的类型。</param>
        /// <param name="lpfn">钩子函数。</param>
        /// <param name="hinstance">包含由lpfn参数指向的钩子过程的DLL的句柄。 如果dwThreadId参数指定由当前进程创建的线程，并且钩子过程在与当前进程相关联的代码中，则hMod必须设置为NULL。</param>
        /// <param name="threadID">钩子过程相关的线程标识符。如果为0，则钩子过程与所有现有线程关联。</param>        
        /// <returns></returns>
        [DllImport("User32.dll")]
        internal static extern IntPtr SetWindowsHookEx(int idHook, [MarshalAs(UnmanagedType.FunctionPtr)] HookProc lpfn, IntPtr hinstance, int threadID);

        /// <summary>
        /// 传递钩子信息到下一个钩子
        /// </summary>
        /// <param name="handle"></param>
        /// <param name="code"></param>
        /// <param name="wparam"></param>
        /// <param name="lparam"></param>
        [DllImport("User32.dll")]
        internal static extern IntPtr CallNextHookEx(IntPtr handle, int code , IntPtr wparam,IntPtr lparam);         
        /// <summary>
        /// Kept static so the delegate passed to native code is not garbage-collected while the
        /// hook is active.
        /// </summary>
        private static HookProc myhookProc;

        /// <summary>
        /// keyboard钩子的实例
        /// </summary>
        /// <returns>返回钩子的实例</returns>
        public static Hook Instance()
        {
            return _instance ?? (_instance = new Hook());
        }

        /// <summary>
        /// 委托
        /// </summary>
        internal delegate IntPtr HookProc(int code, IntPtr wparam, IntPtr lparam);

        /// <summary>
        /// 钩子回调函数的区分
        /// </summary>
        /// <param name="code"></param>
        /// <param name="wparam"></param>
        /// <param name="lparam"></param>
        /// <returns></returns>
        private IntPtr MyHookProc(int code, IntPtr wparam, IntPtr lparam)
        {
            //接收到的信息合法性验证
            if (code < 0)
                return CallNextHookEx(_mouseHookPtr, code, wparam, lparam);
            //禁止鼠标右击
            if ((int) MouseStatus.WM_RBUTTONUP == wparam.ToInt32() || (int) MouseStatus.WM_RBUTTONDOWN == wparam.ToInt32())
                return (IntPtr) 1;
            // For the keyboard hook, wparam is the virtual-key code, so this blocks
            // Ctrl+C only when Control is the sole modifier held.
            if (wparam.ToInt32() == (int)Keys.C && Control.ModifierKeys == Keys.Control &&  _mouseHookPtr != IntPtr.Zero)
            {
              return (IntPtr)1;
            }
            // Other input goes on to the next hook in the chain.
            return CallNextHookEx(_mouseHookPtr, code, wparam, lparam);
        }

        /// <summary>
        /// Installs hooks on the calling thread only, so only windows owned by that thread are
        /// affected.
        /// </summary>
        public void SetHook()
        {
            // A second call does nothing while a hook handle is held.
            if (_mouseHookPtr != IntPtr.Zero)
                return;
            myhookProc = MyHookProc;
            //设置钩子并获取钩子的句柄
            _keyboardHookPtr = SetWindowsHookEx((int)HookType.Keyboard, myhookProc, IntPtr.Zero,
            GetCurrentThreadId());
            _mouseHookPtr = SetWindowsHookEx((int)HookType.Mouse, myhookProc, IntPtr.Zero,
            GetCurrentThreadId());
        }

        public void UnHook()
        {
            if (_mouseHookPtr != IntPtr.Zero)
            {
                //释放钩子的句柄
                UnhookWindowsHookEx(_keyboardHookPtr);
                UnhookWindowsHookEx(_mouseHookPtr);
                _mouseHookPtr = IntPtr.Zero;
            }
        }
    }
}
