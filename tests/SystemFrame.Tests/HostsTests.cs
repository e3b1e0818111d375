using System;
using System.IO;
using System.Linq;
using System.Reflection;
using JalsaVel;
using Xunit;

// Job 17 through the Windows host stand-ins (stubs/Hosts): input hook, disk model, open a folder.
public class HostsTests
{
    static readonly FieldInfo HookPtr = typeof(Hook).GetField("_nextHookPtr", BindingFlags.NonPublic | BindingFlags.Instance);

    [Fact]
    public void SetHookThenUnHookLeavesNoHookHeld()
    {
        Hook hook = Hook.Instance();
        hook.SetHook();
        IntPtr held = (IntPtr)HookPtr.GetValue(hook);
        Assert.NotEqual(IntPtr.Zero, held);
        hook.SetHook(); // a second call does nothing while a hook is held
        Assert.Equal(held, (IntPtr)HookPtr.GetValue(hook));
        hook.UnHook();
        Assert.Equal(IntPtr.Zero, (IntPtr)HookPtr.GetValue(hook));
    }

    [Fact]
    public void HookProcBlocksRightButtonAndPassesOtherInput()
    {
        MethodInfo proc = typeof(Hook).GetMethod("MyHookProc", BindingFlags.NonPublic | BindingFlags.Instance);
        Func<int, int> call = w => ((IntPtr)proc.Invoke(Hook.Instance(), new object[] { 0, (IntPtr)w, IntPtr.Zero })).ToInt32();
        Assert.Equal(1, call(0x0204)); // WM_RBUTTONDOWN
        Assert.Equal(1, call(0x0205)); // WM_RBUTTONUP
        Assert.Equal(0, call(0x0201)); // WM_LBUTTONDOWN
    }

    [Fact]
    public void Disk32ReturnsTheDiskModelOfThisMachine()
    {
        string modelFile = Directory.GetDirectories("/sys/block").OrderBy(d => d, StringComparer.Ordinal)
            .Select(d => Path.Combine(d, "device", "model")).FirstOrDefault(File.Exists);
        string model = modelFile == null ? "" : File.ReadAllText(modelFile).TrimEnd('\n', ' ');
        Assert.Equal(model.PadRight(100, '\0'), new HardID().Disk32());
    }

    [Fact]
    public void OpenFolderRunsExplorerAndReturns()
    {
        string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "HostsTests")).FullName;
        FileManage.openFolder(dir);
        FileManage.openFolderExec(dir);
    }
}
