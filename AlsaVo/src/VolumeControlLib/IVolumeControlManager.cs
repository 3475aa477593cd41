/*
 * Declares a COM interface, matched by GUID, that reports how many render and capture devices
 * there are and returns each device's name as a BSTR marshaled to a string.
 */
using System.Runtime.InteropServices;

namespace VolumeControlLib;
[ComImport]
[TypeIdentifier]
[Guid("1084FB72-C246-4B42-96C2-D17113AC3086")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IVolumeControlManager
{
    /// <summary>
    /// Methods map to vtable slots in declaration order, so reordering them would call the wrong
    /// native method.
    /// </summary>
    void GetNumberOfRenderDevice(out ushort pnNum);

    void GetRenderDeviceName([In]  ushort id,
        [MarshalAs(UnmanagedType.BStr)] out string pszDeviceName);

    void GetNumberOfCaptureDevice(out ushort pnNum);

    void
        GetCaptureDeviceName([In] ushort id, [MarshalAs(UnmanagedType.BStr)] out string pszDeviceName);
}
