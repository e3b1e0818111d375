/*
 * Checks the input hook, the disk-model lookup and the folder opener through reflection and native
 * calls. The hook tests read Hook's private handle fields and invoke its private callback
 * directly. The disk test compares HardID.Disk32 with a model file under /sys/block. The folder
 * test runs Explorer.exe as a child process and parses its printed listing.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using JalsaVel;
using Xunit;

// Job 17 through the Windows host stand-ins (stubs/Hosts): input hook, disk model, open a folder.
public class HostsTests
{
    /// <summary>
    /// These are private handle fields read by reflection: a non-zero value means the hook is held,
    /// and IntPtr.Zero means it was released.
    /// </summary>
    static readonly FieldInfo HookPtr = typeof(Hook).GetField("_mouseHookPtr", BindingFlags.NonPublic | BindingFlags.Instance);
    static readonly FieldInfo KeyboardPtr = typeof(Hook).GetField("_keyboardHookPtr", BindingFlags.NonPublic | BindingFlags.Instance);
    /// <summary>
    /// This native unhook entry point is called after UnHook to show that neither captured handle
    /// still names an installed hook.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("libhosts.so")]
    static extern bool UnhookWindowsHookEx(IntPtr handle);

    [Fact]
    public void SetHookThenUnHookLeavesNoHookHeld()
    {
        Hook hook = Hook.Instance();
        hook.SetHook();
        // Both handles are captured before UnHook so they can be passed to the native unhook
        // afterwards.
        IntPtr held = (IntPtr)HookPtr.GetValue(hook), keyboard = (IntPtr)KeyboardPtr.GetValue(hook);
        Assert.NotEqual(IntPtr.Zero, held);
        Assert.NotEqual(IntPtr.Zero, keyboard);
        hook.SetHook(); // a second call does nothing while a hook is held
        Assert.Equal(held, (IntPtr)HookPtr.GetValue(hook));
        hook.UnHook();
        // Only the mouse field is read back here; the keyboard handle is checked through the
        // native call instead.
        Assert.Equal(IntPtr.Zero, (IntPtr)HookPtr.GetValue(hook));
        // both hooks were released: unhooking either handle again finds nothing
        Assert.False(UnhookWindowsHookEx(keyboard));
        Assert.False(UnhookWindowsHookEx(held));
    }

    [Fact]
    public void HookProcBlocksRightButtonAndPassesOtherInput()
    {
        MethodInfo proc = typeof(Hook).GetMethod("MyHookProc", BindingFlags.NonPublic | BindingFlags.Instance);
        // Invokes the private callback with code 0, the message id as wParam and a zero lParam.
        // The returned pointer becomes an int: 1 means the message is blocked, 0 means it is
        // passed on.
        Func<int, int> call = w => ((IntPtr)proc.Invoke(Hook.Instance(), new object[] { 0, (IntPtr)w, IntPtr.Zero })).ToInt32();
        Assert.Equal(1, call(0x0204)); // WM_RBUTTONDOWN
        Assert.Equal(1, call(0x0205)); // WM_RBUTTONUP
        Assert.Equal(0, call(0x0201)); // WM_LBUTTONDOWN
    }

    [Fact]
    public void Disk32ReturnsTheDiskModelOfThisMachine()
    {
        // Block devices are sorted by ordinal name so the same device is picked on each run, and
        // the first one with a device/model file wins. With none, the expected model is empty.
        string modelFile = Directory.GetDirectories("/sys/block").OrderBy(d => d, StringComparer.Ordinal)
            .Select(d => Path.Combine(d, "device", "model")).FirstOrDefault(File.Exists);
        string model = modelFile == null ? "" : File.ReadAllText(modelFile).TrimEnd('\n', ' ');
        // Disk32 is expected as exactly 100 characters padded with NUL; for example, a
        // 12-character model is followed by 88 '\0'.
        Assert.Equal(model.PadRight(100, '\0'), new HardID().Disk32());
    }

    [Fact]
    public void ExplorerListsAFolderNamedAsTheProgramNamesTheStudentFolder()
    {
        // as KaoShiUI's student-folder button names it: volume, ':' and '\' separators, which Mono's argument split drops
        string folder = SystemFrame.NewFrame.Comon.Volume + ":\\WEXAM\\HostsTests";
        Directory.CreateDirectory(folder);
        File.WriteAllText(folder + "\\WORD.docx", "");
        // UseShellExecute must be false for standard output to be redirected and read here.
        var start = new System.Diagnostics.ProcessStartInfo("Explorer.exe", folder) { UseShellExecute = false, RedirectStandardOutput = true };
        using (var explorer = System.Diagnostics.Process.Start(start))
        {
            // The output is read to the end before WaitForExit, so a full output pipe cannot stall
            // the child.
            string[] listed = explorer.StandardOutput.ReadToEnd().Split('\n');
            explorer.WaitForExit();
            Assert.Equal(0, explorer.ExitCode);
            // The first printed line is the folder's full path, and each entry follows on its own
            // line indented by two spaces.
            Assert.Equal(Path.GetFullPath(folder), listed[0]);
            Assert.Contains("  WORD.docx", listed);
        }
    }
}
