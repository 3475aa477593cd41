using System;
using System.Runtime.InteropServices;
using Xunit;

// Module1's own computations that need no window, called on memory the test allocates. The code reads
// native pointers as 32-bit ints, so the tests keep that memory to values that fit.
public unsafe class Module1Tests
{
    [Fact]
    public void RectSizeAndTimeSpanHours_ComputeAsWritten()
    {
        int* rect = stackalloc int[] { 10, 20, 110, 70 };
        int* size = stackalloc int[2];
        Assert.True(Module1.CRect_Size((CRect*)rect, (CSize*)size) == (CSize*)size);
        Assert.Equal(new[] { 100, 50 }, new[] { size[0], size[1] });

        foreach (var (seconds, hours) in new[] { (7200L, 2L), (5399L, 1L), (-5400L, -1L) })
        {
            long span = seconds;
            Assert.Equal(hours, MyNOEPhoneIPDesktop.Module1.TimeSpanGetTotalHours((ATL.CTimeSpan*)&span));
        }
    }

    [Fact]
    public void BstrWithoutDataBlock_GivesNull()
    {
        IntPtr wrapper = IntPtr.Zero;
        Assert.True(Module1.BstrGetWideString((_bstr_t*)&wrapper) == null);
    }

    [Fact]
    public void ControlCreationInfoEx_AllocatesRetargetsAndFreesOneHandle()
    {
        int* info = stackalloc int[4];
        var ex = (Microsoft.VisualC.MFC.CControlCreationInfoEx*)info;
        Assert.True(Module1.CControlCreationInfoEx_Construct(ex) == ex);
        int slot = info[1];
        GCHandle handle = GCHandle.FromIntPtr((IntPtr)slot);
        Assert.Null(handle.Target);

        object control = new object();
        Module1.CControlCreationInfoEx_Init(ex, control, (CControlCreationInfo.HandleKind)2);
        Assert.Same(control, handle.Target);
        Assert.Equal(new[] { 2, slot }, new[] { info[0], info[1] });

        Module1.CControlCreationInfoEx_Destroy(ex);
        Assert.Equal(0, info[1]);
        Assert.Null(handle.Target); // Mono gives a freed handle a null target
    }
}
