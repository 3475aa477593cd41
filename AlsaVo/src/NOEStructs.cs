/*
 * Mirrors, as managed value types, the records the UA stack passes in for widget, context, LED,
 * date and screen updates, so a native pointer can be read as one of these structs and its fields
 * handed to the matching NOE objects. Most widget structs open with the same run of fields
 * (objectid, anchorid, grid, x, y, w, h, visible) and then add their own. Fixed lists of entries
 * appear as numbered fields of the small s_ item structs. Field order, types and count are the
 * whole contract: each field fixes the offset of every field after it.
 */
using System.Runtime.InteropServices;

namespace AlsaVo
{
    // The structs the UA stack hands over in LParam. Sequential layout gives the native C layout
    // (natural alignment, 1-byte bool, strings as pointers to UTF-16 text) for the pointer size of
    // the process.

    [StructLayout(LayoutKind.Sequential)]
    public struct s_actionlistbox_item
    {
        /// <summary>
        /// Both strings are pointers into native memory, not text. On a 64-bit process label is at
        /// offset 0, value at 8 and ownership at 16, and the struct pads to 24 bytes so the next
        /// item in an array starts on an 8-byte boundary. On 32-bit the offsets are 0, 4 and 8, and
        /// the struct is 12 bytes.
        /// </summary>
        public nint label;
        public nint value;
        public byte ownership;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct s_dialogbox_item
    {
        /// <summary>
        /// action_icon takes 2 bytes, but the pointer after it must sit on a pointer-size boundary.
        /// On 64-bit, action_label is therefore at offset 8 after 6 bytes of padding and
        /// action_value at 16, making 24 bytes in all. On 32-bit they are at 4 and 8, making 12
        /// bytes.
        /// </summary>
        public ushort action_icon;
        public nint action_label;
        public nint action_value;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct s_keyboard_context_item
    {
        /// <summary>
        /// Two bytes with 1-byte alignment and no padding, so the 78 entries of
        /// C_keyboard_context_t take exactly 156 bytes.
        /// </summary>
        public byte key_ownership;
        public byte key_eventmode;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct s_leds_item
    {
        /// <summary>
        /// Also two bytes with no padding; C_leds_t holds six of them back to back.
        /// </summary>
        public byte mode;
        public byte color;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct s_AOMV_item
    {
        /// <summary>
        /// type comes first as a single byte, then a flag, the icon and two text pointers. The
        /// trailing ownership byte is followed by padding up to pointer alignment, so the item's
        /// size is a multiple of the pointer size and every entry of C_AOMV_t starts aligned.
        /// </summary>
        public byte type;
        public bool all_icons_off;
        public ushort icon;
        public nint label;
        public nint value;
        public byte ownership;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct s_date_item
    {
        /// <summary>
        /// Two pointers, so 16 bytes on 64-bit and 8 on 32-bit with pointer alignment; this raises
        /// the alignment of C_date_t, which embeds two of them.
        /// </summary>
        public nint today;
        public nint tomorrow;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_actionbox_t
    {
        /// <summary>
        /// objectid and anchorid match the two ushort arguments the NOE widget constructors take.
        /// objectid is also the key NOEObject.Dispose checks in NOEManager.objects before removing
        /// an entry.
        /// </summary>
        public ushort objectid;
        public ushort anchorid;
        /// <summary>
        /// grid, x, y, w and h are single bytes, so each ranges 0 to 255. NOETelephonicBox.paint
        /// writes the same five names on its items as bytes, casting its computed columns and rows
        /// down to that range.
        /// </summary>
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public ushort icon;
        /// <summary>
        /// label points to native text, as does every nint string field below.
        /// </summary>
        public nint label;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_framebox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public byte border;
        public byte vsplit;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_tabbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        /// <summary>
        /// count and active match NOETabBox's properties. There, treatViewIndex sends an active
        /// index that is not below the new count back to 0: with count 3 and active 5, active
        /// becomes 0.
        /// </summary>
        public byte count;
        public byte active;
        /// <summary>
        /// Sixteen numbered tab fields stand in for a fixed array, because a C# fixed buffer may
        /// hold only primitive types, not structs. Their order and number set the struct's size.
        /// </summary>
        public s_tabbox_item tab1;
        public s_tabbox_item tab2;
        public s_tabbox_item tab3;
        public s_tabbox_item tab4;
        public s_tabbox_item tab5;
        public s_tabbox_item tab6;
        public s_tabbox_item tab7;
        public s_tabbox_item tab8;
        public s_tabbox_item tab9;
        public s_tabbox_item tab10;
        public s_tabbox_item tab11;
        public s_tabbox_item tab12;
        public s_tabbox_item tab13;
        public s_tabbox_item tab14;
        public s_tabbox_item tab15;
        public s_tabbox_item tab16;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_headerbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public ushort icon;
        public nint label;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_inputbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        /// <summary>
        /// mask and value are both pointers to native text; the struct itself carries none of the
        /// characters.
        /// </summary>
        public nint mask;
        public nint value;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_checkbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public bool state;
        public ushort icon;
        public nint label;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_listbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public byte border;
        public byte mode;
        /// <summary>
        /// count is a byte (0 to 255) while realcount is a ushort (0 to 65535), so realcount can
        /// exceed the 32 item fields that follow. Only those 32 entries are carried in the struct
        /// itself.
        /// </summary>
        public byte count;
        public ushort realcount;
        public byte start;
        public byte active;
        public bool showactive;
        public bool circular;
        public bool showevent;
        /// <summary>
        /// Thirty-two inline entries, laid out one after another in declaration order; inserting or
        /// dropping one shifts every entry after it.
        /// </summary>
        public s_listbox_item item1;
        public s_listbox_item item2;
        public s_listbox_item item3;
        public s_listbox_item item4;
        public s_listbox_item item5;
        public s_listbox_item item6;
        public s_listbox_item item7;
        public s_listbox_item item8;
        public s_listbox_item item9;
        public s_listbox_item item10;
        public s_listbox_item item11;
        public s_listbox_item item12;
        public s_listbox_item item13;
        public s_listbox_item item14;
        public s_listbox_item item15;
        public s_listbox_item item16;
        public s_listbox_item item17;
        public s_listbox_item item18;
        public s_listbox_item item19;
        public s_listbox_item item20;
        public s_listbox_item item21;
        public s_listbox_item item22;
        public s_listbox_item item23;
        public s_listbox_item item24;
        public s_listbox_item item25;
        public s_listbox_item item26;
        public s_listbox_item item27;
        public s_listbox_item item28;
        public s_listbox_item item29;
        public s_listbox_item item30;
        public s_listbox_item item31;
        public s_listbox_item item32;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_actionlistbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public byte border;
        public byte mode;
        public byte count;
        /// <summary>
        /// Sixteen inline s_actionlistbox_item entries; at 24 bytes each on 64-bit they take 384
        /// bytes, or 192 on 32-bit.
        /// </summary>
        public s_actionlistbox_item item1;
        public s_actionlistbox_item item2;
        public s_actionlistbox_item item3;
        public s_actionlistbox_item item4;
        public s_actionlistbox_item item5;
        public s_actionlistbox_item item6;
        public s_actionlistbox_item item7;
        public s_actionlistbox_item item8;
        public s_actionlistbox_item item9;
        public s_actionlistbox_item item10;
        public s_actionlistbox_item item11;
        public s_actionlistbox_item item12;
        public s_actionlistbox_item item13;
        public s_actionlistbox_item item14;
        public s_actionlistbox_item item15;
        public s_actionlistbox_item item16;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_dialogbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public byte border;
        public byte mode;
        public byte count;
        /// <summary>
        /// icon and timeout are ushorts, ranging 0 to 65535. label is the box's own text pointer,
        /// and the four inline s_dialogbox_item entries after it take 24 bytes each on 64-bit.
        /// </summary>
        public ushort icon;
        public ushort timeout;
        public nint label;
        public s_dialogbox_item item1;
        public s_dialogbox_item item2;
        public s_dialogbox_item item3;
        public s_dialogbox_item item4;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_textbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        /// <summary>
        /// mode, halign and cycling_time are single-byte values. The icon after them needs 2-byte
        /// alignment, and the two pointers after it need pointer alignment, which is where padding
        /// lands.
        /// </summary>
        public byte mode;
        public byte halign;
        public byte cycling_time;
        public ushort icon;
        public nint label;
        public nint append;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_telephonicbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        /// <summary>
        /// enable matches NOETelephonicBox.enable, whose setter marks the box changed so its layout
        /// is recomputed on the next paint.
        /// </summary>
        public bool enable;
        /// <summary>
        /// NOETelephonicBox.paint lays its items out in vsplit + 1 columns, so a vsplit of 0 gives
        /// one column, and 1 gives two.
        /// </summary>
        public byte vsplit;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_telephonicboxitem_t
    {
        /// <summary>
        /// A telephonic item has no grid or position fields. NOETelephonicBox.paint computes grid,
        /// x, y, w and h for each NOETelephonicBoxItem itself, so an item's place comes from its
        /// order in the box.
        /// </summary>
        public ushort objectid;
        public ushort anchorid;
        public byte accesskey;
        public bool focus;
        public ushort icon;
        public nint label;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_iconbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public ushort icon;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_context_t
    {
        /// <summary>
        /// Six bytes in all: two ushorts and one byte, padded up to the 2-byte alignment of the
        /// ushorts.
        /// </summary>
        public ushort objectid;
        public ushort anchorid;
        public byte ownership;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_datebox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public byte halign;
        public byte valign;
        public byte cycling_time;
        public byte fontid;
        /// <summary>
        /// format is a pointer to native text, placed after four single-byte fields, so padding to
        /// pointer alignment comes before it.
        /// </summary>
        public nint format;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_date_t
    {
        /// <summary>
        /// year is a full ushort while month, day, h, m and s are single bytes ending at offset 10.
        /// On 64-bit, item0 starts at 16 after 5 bytes of padding and item1 at 32, making 48 bytes
        /// in all. On 32-bit, item0 is at 12 and the struct is 28 bytes.
        /// </summary>
        public ushort objectid;
        public ushort anchorid;
        public ushort year;
        public byte month;
        public byte day;
        public byte h;
        public byte m;
        public byte s;
        public s_date_item item0;
        public s_date_item item1;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_popupbox_t
    {
        /// <summary>
        /// modal and timeout match NOEPopupBox's properties by name. The struct's timeout is a
        /// ushort (up to 65535) while the property is a uint, so every value of it fits.
        /// </summary>
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public bool modal;
        public byte mode;
        public byte border;
        public byte cycling_time;
        public ushort timeout;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_imagebox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public byte format;
        /// <summary>
        /// size is an unsigned 32-bit field. data, append and uri are pointers into native memory,
        /// and the struct holds none of their content.
        /// </summary>
        public uint size;
        public nint data;
        public nint append;
        public nint uri;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_leds_t
    {
        /// <summary>
        /// The LED record is an onoff flag, a count byte, and six inline two-byte s_leds_item
        /// entries (mode, color).
        /// </summary>
        public ushort objectid;
        public ushort anchorid;
        public bool onoff;
        public byte count;
        public s_leds_item item1;
        public s_leds_item item2;
        public s_leds_item item3;
        public s_leds_item item4;
        public s_leds_item item5;
        public s_leds_item item6;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_AOMV_t
    {
        public ushort objectid;
        public ushort anchorid;
        /// <summary>
        /// count is a single byte, but 72 inline s_AOMV_item entries follow. Each entry contains
        /// pointers, so the whole array is aligned to pointer size.
        /// </summary>
        public byte count;
        public s_AOMV_item item1;
        public s_AOMV_item item2;
        public s_AOMV_item item3;
        public s_AOMV_item item4;
        public s_AOMV_item item5;
        public s_AOMV_item item6;
        public s_AOMV_item item7;
        public s_AOMV_item item8;
        public s_AOMV_item item9;
        public s_AOMV_item item10;
        public s_AOMV_item item11;
        public s_AOMV_item item12;
        public s_AOMV_item item13;
        public s_AOMV_item item14;
        public s_AOMV_item item15;
        public s_AOMV_item item16;
        public s_AOMV_item item17;
        public s_AOMV_item item18;
        public s_AOMV_item item19;
        public s_AOMV_item item20;
        public s_AOMV_item item21;
        public s_AOMV_item item22;
        public s_AOMV_item item23;
        public s_AOMV_item item24;
        public s_AOMV_item item25;
        public s_AOMV_item item26;
        public s_AOMV_item item27;
        public s_AOMV_item item28;
        public s_AOMV_item item29;
        public s_AOMV_item item30;
        public s_AOMV_item item31;
        public s_AOMV_item item32;
        public s_AOMV_item item33;
        public s_AOMV_item item34;
        public s_AOMV_item item35;
        public s_AOMV_item item36;
        public s_AOMV_item item37;
        public s_AOMV_item item38;
        public s_AOMV_item item39;
        public s_AOMV_item item40;
        public s_AOMV_item item41;
        public s_AOMV_item item42;
        public s_AOMV_item item43;
        public s_AOMV_item item44;
        public s_AOMV_item item45;
        public s_AOMV_item item46;
        public s_AOMV_item item47;
        public s_AOMV_item item48;
        public s_AOMV_item item49;
        public s_AOMV_item item50;
        public s_AOMV_item item51;
        public s_AOMV_item item52;
        public s_AOMV_item item53;
        public s_AOMV_item item54;
        public s_AOMV_item item55;
        public s_AOMV_item item56;
        public s_AOMV_item item57;
        public s_AOMV_item item58;
        public s_AOMV_item item59;
        public s_AOMV_item item60;
        public s_AOMV_item item61;
        public s_AOMV_item item62;
        public s_AOMV_item item63;
        public s_AOMV_item item64;
        public s_AOMV_item item65;
        public s_AOMV_item item66;
        public s_AOMV_item item67;
        public s_AOMV_item item68;
        public s_AOMV_item item69;
        public s_AOMV_item item70;
        public s_AOMV_item item71;
        public s_AOMV_item item72;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_AOMVbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public byte page_active;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_timerbox_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public byte halign;
        public byte valign;
        public byte mode;
        public byte state;
        public bool incdec;
        public ushort icon;
        /// <summary>
        /// value and value_notify are signed 32-bit, unlike the unsigned fields around them, so
        /// negative values can be represented.
        /// </summary>
        public int value;
        public int value_notify;
        public nint label;
        public nint format;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_sliderbar_t
    {
        public ushort objectid;
        public ushort anchorid;
        public byte grid;
        public byte x;
        public byte y;
        public byte w;
        public byte h;
        public bool visible;
        public byte halign;
        public byte border;
        /// <summary>
        /// value here is a single byte (0 to 255), while NOESliderBox.value is a uint and its paint
        /// clamps the value between min and max before filling the bar. incdec matches
        /// NOESliderBox.incdec by name.
        /// </summary>
        public bool incdec;
        public byte value;
        public ushort icon;
        public nint label;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_keyboard_context_t
    {
        /// <summary>
        /// Besides the overall ownership and eventmode, each key group has its own ownership byte.
        /// The ten single-byte fields end at offset 13, so item1 starts at 14, and the 78 two-byte
        /// items end the struct at 170 bytes on either pointer size.
        /// </summary>
        public ushort objectid;
        public ushort anchorid;
        public byte ownership;
        public byte eventmode;
        public byte numpad_ownership;
        public byte navigator_ownership;
        public byte telephony_ownership;
        public byte softkeys_ownership;
        public byte progkeys_ownership;
        public byte alphakeys_ownership;
        public byte numpad_eventmode;
        public byte count;
        public s_keyboard_context_item item1;
        public s_keyboard_context_item item2;
        public s_keyboard_context_item item3;
        public s_keyboard_context_item item4;
        public s_keyboard_context_item item5;
        public s_keyboard_context_item item6;
        public s_keyboard_context_item item7;
        public s_keyboard_context_item item8;
        public s_keyboard_context_item item9;
        public s_keyboard_context_item item10;
        public s_keyboard_context_item item11;
        public s_keyboard_context_item item12;
        public s_keyboard_context_item item13;
        public s_keyboard_context_item item14;
        public s_keyboard_context_item item15;
        public s_keyboard_context_item item16;
        public s_keyboard_context_item item17;
        public s_keyboard_context_item item18;
        public s_keyboard_context_item item19;
        public s_keyboard_context_item item20;
        public s_keyboard_context_item item21;
        public s_keyboard_context_item item22;
        public s_keyboard_context_item item23;
        public s_keyboard_context_item item24;
        public s_keyboard_context_item item25;
        public s_keyboard_context_item item26;
        public s_keyboard_context_item item27;
        public s_keyboard_context_item item28;
        public s_keyboard_context_item item29;
        public s_keyboard_context_item item30;
        public s_keyboard_context_item item31;
        public s_keyboard_context_item item32;
        public s_keyboard_context_item item33;
        public s_keyboard_context_item item34;
        public s_keyboard_context_item item35;
        public s_keyboard_context_item item36;
        public s_keyboard_context_item item37;
        public s_keyboard_context_item item38;
        public s_keyboard_context_item item39;
        public s_keyboard_context_item item40;
        public s_keyboard_context_item item41;
        public s_keyboard_context_item item42;
        public s_keyboard_context_item item43;
        public s_keyboard_context_item item44;
        public s_keyboard_context_item item45;
        public s_keyboard_context_item item46;
        public s_keyboard_context_item item47;
        public s_keyboard_context_item item48;
        public s_keyboard_context_item item49;
        public s_keyboard_context_item item50;
        public s_keyboard_context_item item51;
        public s_keyboard_context_item item52;
        public s_keyboard_context_item item53;
        public s_keyboard_context_item item54;
        public s_keyboard_context_item item55;
        public s_keyboard_context_item item56;
        public s_keyboard_context_item item57;
        public s_keyboard_context_item item58;
        public s_keyboard_context_item item59;
        public s_keyboard_context_item item60;
        public s_keyboard_context_item item61;
        public s_keyboard_context_item item62;
        public s_keyboard_context_item item63;
        public s_keyboard_context_item item64;
        public s_keyboard_context_item item65;
        public s_keyboard_context_item item66;
        public s_keyboard_context_item item67;
        public s_keyboard_context_item item68;
        public s_keyboard_context_item item69;
        public s_keyboard_context_item item70;
        public s_keyboard_context_item item71;
        public s_keyboard_context_item item72;
        public s_keyboard_context_item item73;
        public s_keyboard_context_item item74;
        public s_keyboard_context_item item75;
        public s_keyboard_context_item item76;
        public s_keyboard_context_item item77;
        public s_keyboard_context_item item78;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct C_screen_t
    {
        /// <summary>
        /// clearscreen matches NOEScreen.clearscreen. Its setter also sets redraw, and while it is
        /// set NOEScreen.paint draws the background and hides the widgets instead of painting them.
        /// </summary>
        public ushort objectid;
        public ushort anchorid;
        public bool clearscreen;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct outbuf_t
    {
        /// <summary>
        /// size is a ushort (0 to 65535) placed before a pointer. On 64-bit, data sits at offset 8
        /// after 6 bytes of padding, making 16 bytes in all; on 32-bit it sits at 4, making 8
        /// bytes.
        /// </summary>
        public ushort size;
        public nint data;
    }
}
