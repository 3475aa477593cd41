using System;
using System.Runtime.InteropServices;

namespace AlsaVo
{
    

    /// <summary>
    /// Sequential layout gives the native layout for the pointer size of the process: with 4-byte
    /// pointers label, value and ownership sit at offsets 4, 8 and 12.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct s_listbox_item
    {
        public ushort icon;
        public ushort padding_1;
        public nint   label;
        public nint   value;
        /// <summary>
        /// The two padding fields fill the item out to 16 bytes with 4-byte pointers.
        /// </summary>
        public byte   ownership;
        public byte   padding_2;
        public ushort  padding_3;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct s_tabbox_item
    {
        public ushort icon;
        public ushort padding_1;
        public nint   label;
        public nint   value;
    }
}
