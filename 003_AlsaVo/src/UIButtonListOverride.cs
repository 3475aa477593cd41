using System;
using System.Runtime.InteropServices;

namespace AlsaVo
{
    

    /// <summary>
    /// Explicit offsets match the native layout with 4-byte pointers, so label, value and ownership
    /// must keep offsets 4, 8 and 12.
    /// </summary>
    [StructLayout(LayoutKind.Explicit)]
    public struct s_listbox_item
    {
        [FieldOffset(0)]  public ushort icon;
        [FieldOffset(2)]  public ushort padding_1;
        [FieldOffset(4)]  public nint   label;
        [FieldOffset(8)]  public nint   value;
        /// <summary>
        /// The two padding fields fill the item out to 16 bytes.
        /// </summary>
        [FieldOffset(12)] public byte   ownership;
        [FieldOffset(13)] public byte   padding_2;
        [FieldOffset(14)] public ushort  padding_3;
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct s_tabbox_item
    {
        [FieldOffset(0)] public ushort icon;
        [FieldOffset(2)] public ushort padding_1;
        [FieldOffset(4)] public nint   label;
        [FieldOffset(8)] public nint   value;
    }
}
