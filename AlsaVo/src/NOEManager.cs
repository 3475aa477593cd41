/*
 * Copies widget state that native code hands over as pointers to fixed-layout structs onto managed
 * widgets already registered in the shared objects table, keyed by object id; updates for ids not
 * in the table are dropped. Setters that carry item lists first copy layout fields, then flatten
 * the struct's numbered item fields into a local array, clear the widget and reinsert the first
 * count items, tracing each value. set_listbox can also mask external numbers, then
 * get_differentCounters reads missed call, IM and VM totals from specific list items into shared
 * counter fields, and their sum is sent to the main dialog window. Most setters repaint through
 * the overridden Refresh, skipping hidden widgets when blind_option is set.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using System.Windows.Forms.Layout;
using System.Runtime.CompilerServices;


namespace AlsaVo
{
	#region NOEManager

    /// <summary>
    /// This class is the entry of the DLL for the GUI layer.
    /// All of the data coming from the unmanaged code goes to this class and from here is redistributed 
    /// (splitted) in order to fill the required GUI items.
    /// The control offers also the ability to capture the mouse gestures met on the GUI in order to perform the necessary actions in the unmanaged code.
    /// </summary>
	public partial class NOEManager : UserControl,ZalmeTro.IRestServerCallback
	{
        #region Events callback

        /// <summary>
        /// Set the following checkbox item.
        /// </summary>
        /// <param name="item"></param>
        public unsafe void set_checkbox(C_checkbox_t* item)
        {
            // Updates a registered checkbox in place from the native struct, which must stay valid
            // for the whole call; the object stored under this id must be a NOECheckBox or the
            // casts throw InvalidCastException.
            trace.add_trace("objectid: " + item->objectid);
            trace.add_trace("anchorid: " + item->anchorid);
            
            // Ids not registered in objects are ignored, so native code can push an update for a
            // widget this control does not hold without causing an error.
            if (objects.Contains(item->objectid) == false) {
                return;
            }
            
            ((NOECheckBox)objects[item->objectid]).h = item->h;
            trace.add_trace("h : " + item->h);
            ((NOECheckBox)objects[item->objectid]).x = item->x;
            trace.add_trace("x : " + item->x);
            ((NOECheckBox)objects[item->objectid]).y = item->y;
            trace.add_trace("y : " + item->y);
            ((NOECheckBox)objects[item->objectid]).grid = item->grid;
            trace.add_trace("grid : " + item->grid);
            ((NOECheckBox)objects[item->objectid]).visible = item->visible;
            trace.add_trace("visible : " + item->visible);
            ((NOECheckBox)objects[item->objectid]).icon = item->icon;
            trace.add_trace("icon : " + item->icon);
            ((NOECheckBox)objects[item->objectid]).label = get_uni_string(item->label);
            trace.add_trace("label : " + get_uni_string(item->label));
            ((NOECheckBox)objects[item->objectid]).state = item->state;
            trace.add_trace("state : " + item->state);
            trace.add_trace("---------------------------");
            // With blind_option set, a repaint is requested only when the pushed item is visible,
            // so updates to hidden widgets change their state without painting; without
            // blind_option every update repaints.
            if (blind_option == true) {
                if (item->visible == true) {
                    Refresh();
                }
            } else {
                Refresh();
            }
        }

        /// <summary>
        /// Update the following tabbox.
        /// </summary>
        /// <param name="tabbox"></param>
        public unsafe void set_tabbox(C_tabbox_t* tabbox)
        {
            // Rebuilds a registered tab box from the native struct: geometry and count are copied,
            // the struct address is kept in unsafe_item, up to 16 tab entries are reinserted after
            // a clear, and visibility and the active tab are applied last, once the items exist.
            trace.add_trace("objectid: " + tabbox->objectid);
            trace.add_trace("anchorid: " + tabbox->anchorid);
                
                // If object that is being created does not excist.
				if (objects.Contains(tabbox->objectid) == false)
				{
					return; // Exit function
				}
                // Set pointer to item in our table. 
                ((NOETabBox)objects[tabbox->objectid]).unsafe_item = (IntPtr)tabbox;
                // Set grid for existing object.
                ((NOETabBox)objects[tabbox->objectid]).grid = tabbox->grid;
                trace.add_trace("grid : " + tabbox->grid);
                // Set X placement of existing object.
                ((NOEWidget)objects[tabbox->objectid]).x = tabbox->x;
                trace.add_trace("x : " + tabbox->x);
                // Set Y placement of existing object.
                ((NOEWidget)objects[tabbox->objectid]).y = tabbox->y;
                trace.add_trace("y : " + tabbox->y);
                // Set width of existing object.
                ((NOEWidget)objects[tabbox->objectid]).w = tabbox->w;
                trace.add_trace("w : " + tabbox->w);
                // Set height of existing object.
                ((NOEWidget)objects[tabbox->objectid]).h = tabbox->h;
                trace.add_trace("h : " + tabbox->h);
                // Set count of existing object.
                ((NOETabBox)objects[tabbox->objectid]).count = tabbox->count;
                trace.add_trace("count : " + tabbox->count);
                //Set count tab 4 contain Voice-Message, History Calls, Missed Calls, Forward
                //Because 16 tabbox use for diplay Video Message Call Forward
                if (video_tab == "-video")
                {
                    ((NOETabBox)objects[tabbox->objectid]).count = 4;
                }
                // *** Unsafe block starts - Declaration of local array of pointers
                s_tabbox_item[] it = new s_tabbox_item[16];
                // Copies the 16 fixed fields tab1 to tab16 into an array so the loop can index
                // them; a count above 16 would index past this array and throw
                // IndexOutOfRangeException.
                it[0] = tabbox->tab1;
                it[1] = tabbox->tab2;
                it[2] = tabbox->tab3;
                it[3] = tabbox->tab4;
                it[4] = tabbox->tab5;
                it[5] = tabbox->tab6;
                it[6] = tabbox->tab7;
                it[7] = tabbox->tab8;
                it[8] = tabbox->tab9;
                it[9] = tabbox->tab10;
                it[10] = tabbox->tab11;
                it[11] = tabbox->tab12;
                it[12] = tabbox->tab13;
                it[13] = tabbox->tab14;
                it[14] = tabbox->tab15;
                it[15] = tabbox->tab16;

                // Clear existing tabbox.
                ((NOETabBox)objects[tabbox->objectid]).clear();
                // Treat each tabbox item to display the non active contents then process
                // only the active tabview component using update_active.
                 ((NOETabBox)objects[tabbox->objectid]).treatViewIndex( tabbox->count);
                
                // Fill tabbox with new items.
                label_tabbox = new Label[tabbox->count];
                // The loop and treatViewIndex use the count from the native struct, not the widget
                // count that may have been set to 4 for "-video" above. label_tabbox is replaced
                // with count fresh Label objects on every call. Example: count 3 inserts tabs 0, 1
                // and 2, each with its icon, label and value.
                for (int j = 0; j < tabbox->count; j++)
                {
                    // create label for each tabbox item
                    label_tabbox[j] = new Label();

                    trace.add_trace("item " + j);
                    ((NOETabBox)objects[tabbox->objectid]).insertItem((Byte)j, it[j].icon, get_uni_string(it[j].label), get_uni_string(it[j].value));
                    trace.add_trace("    label : " + get_uni_string(it[j].label));
                    trace.add_trace("    value : " + get_uni_string(it[j].value));

                }

                // **** Unsafe block ends
                // Set visiblity of existing object.
                ((NOEWidget)objects[tabbox->objectid]).visible = tabbox->visible;
                trace.add_trace("visible : " + tabbox->visible);
                // Set activeview of existing object.
                ((NOETabBox)objects[tabbox->objectid]).active = tabbox->active;
                trace.add_trace("active : " + tabbox->active);
            trace.add_trace("---------------------------");
            // Same repaint rule as in set_checkbox: with blind_option set, only a visible tab box
            // causes a repaint.
            if (blind_option == true)
            {
                if (tabbox->visible == true)
                {
                    Refresh();
                }
            }
            else
            {
                Refresh();
            }
            
        }

        public void set_label_tabbox_show(bool visible)
        {
            // Sets Visible on every Label created by the most recent set_tabbox call, one per tab;
            // label_tabbox must already have been assigned there, because its Length is read here.
            int num_label = label_tabbox.Length;
            for (int i = 0; i < num_label; i++)
            {
                label_tabbox[i].Visible = visible;
            }
        }
       
        /// <summary>
        /// Set the following header item.
        /// </summary>
        /// <param name="headerbox"></param>
        public unsafe void set_headerbox(C_headerbox_t* headerbox)
        {
            // Updates a registered header box field by field; besides the copy, one specific icon
            // code switches the forward icon off through activate_Forward_Icon.
            trace.add_trace("objectid: " + headerbox->objectid);
            trace.add_trace("anchorid: " + headerbox->anchorid);
            
            if (objects.Contains(headerbox->objectid) == false) {
                return;
            }
            
            ((NOEHeaderBox)objects[headerbox->objectid]).icon = headerbox->icon;
            trace.add_trace("icon : " + headerbox->icon);
            // The icon is offset by 32768 and wrapped to 16 bits before the comparison, so only
            // icon value 32900 matches (32900 - 32768 = 132); icon 132 itself gives -32636, which
            // wraps to 32900 and does not match.
            if (((UInt16)(headerbox->icon - 32768)) == 132)
            {
                activate_Forward_Icon(false);
            }
            ((NOEHeaderBox)objects[headerbox->objectid]).x = headerbox->x;
            trace.add_trace("x : " + headerbox->x);
            ((NOEHeaderBox)objects[headerbox->objectid]).y = headerbox->y;
            trace.add_trace("y : " + headerbox->y);
            ((NOEHeaderBox)objects[headerbox->objectid]).w = headerbox->w;
            trace.add_trace("w : " + headerbox->w);
            ((NOEHeaderBox)objects[headerbox->objectid]).h = headerbox->h;
            trace.add_trace("h : " + headerbox->h);
            ((NOEHeaderBox)objects[headerbox->objectid]).grid = headerbox->grid;
            trace.add_trace("grid : " + headerbox->grid);
            ((NOEHeaderBox)objects[headerbox->objectid]).label = get_uni_string(headerbox->label);
            trace.add_trace("label : " + get_uni_string(headerbox->label));
             // Visible is assigned only when it differs, so the visible setter runs only on an
             // actual change.
             if(((NOEHeaderBox)objects[headerbox->objectid]).visible != headerbox->visible)
                    {
                    ((NOEHeaderBox)objects[headerbox->objectid]).visible = headerbox->visible;
                }
            trace.add_trace("---------------------------");
             // Same repaint rule as the other setters: with blind_option set, a hidden header box
             // is updated without a repaint.
             if (blind_option == true)
             {
                 if (headerbox->visible == true)
                 {
                     Refresh();
                 }
             }
             else
             {
                 Refresh();
             }
            
        }

        /// <summary>
        /// Update the following list box.
        /// </summary>
        /// <param name="item"></param>
        public unsafe void set_listbox(C_listbox_t* item)
        {
            // Rebuilds a registered list box: layout, mode and paging fields are copied, up to 32
            // items are cleared and reinserted with optional masking of external numbers, and the
            // message counters are then recomputed and reported to the main dialog window before
            // the repaint.
            trace.add_trace("objectid: " + item->objectid);
            trace.add_trace("anchorid: " + item->anchorid);
                //If object that is being created exist, you should update or just fill itemsdate  the existing object.
			if (objects.Contains(item->objectid) == false) {
                return;
            }
                // Set border type for existing object.
                ((NOEListBox)objects[item->objectid]).border = item->border;
                //Set X placement of existing object.
                ((NOEListBox)objects[item->objectid]).x = item->x;
                //Set width of existing object.
                ((NOEListBox)objects[item->objectid]).w = item->w;
                //Set Y placement of existing object.
                ((NOEListBox)objects[item->objectid]).y = item->y;
                //Set height of existing object.
                ((NOEListBox)objects[item->objectid]).h = item->h;
                //Set mode of existing object.
                ((NOEListBox)objects[item->objectid]).mode = item->mode;
                //Set grid of existing object.
                ((NOEListBox)objects[item->objectid]).grid = item->grid;
                //Set visibility of existing object.
                ((NOEListBox)objects[item->objectid]).visible = item->visible;
                //Set item count of existing object.
                ((NOEListBox)objects[item->objectid]).count = item->count;
                ((NOEListBox)objects[item->objectid]).realcount = item->realcount;
                // Set start of existing object.
                ((NOEListBox)objects[item->objectid]).start = item->start;
                //Set showactive of existing object.
                ((NOEListBox)objects[item->objectid]).showActive = item->showactive;
                ((NOEListBox)objects[item->objectid]).circular = item->circular;
                ((NOEListBox)objects[item->objectid]).showEvent = item->showevent;

                // Set active of existing object.
                if (item->active != Byte.MaxValue)
                {
                    ((NOEListBox)objects[item->objectid]).active = item->active;
                    // Byte.MaxValue (255) marks "no change": a real active row is applied once,
                    // and the marker is written back into the native struct, so a later pass over
                    // the same struct leaves the current selection alone.
                    item->active = Byte.MaxValue; // reset to default
                }

                trace.add_trace("border : " + item->border);
                trace.add_trace("x : " + item->x);
                trace.add_trace("w : " + item->w);
                trace.add_trace("y : " + item->y);
                trace.add_trace("h : " + item->h);
                trace.add_trace("mode : " + item->mode);
                trace.add_trace("grid : " + item->grid);
                trace.add_trace("visible : " + item->visible);
                trace.add_trace("count : " + item->count);
                trace.add_trace("start : " + item->start);
                trace.add_trace("showactive : " + item->showactive);

                // *** Unsafe block starts
                // Declaration of local array of pointers.
                s_listbox_item[] it = new s_listbox_item[32];
                // Flattens the 32 fixed item fields so they can be indexed; a count above 32 would
                // index past this array and throw IndexOutOfRangeException.
                it[0] = item->item1;
                it[1] = item->item2;
                it[2] = item->item3;
                it[3] = item->item4;
                it[4] = item->item5;
                it[5] = item->item6;
                it[6] = item->item7;
                it[7] = item->item8;
                it[8] = item->item9;
                it[9] = item->item10;
                it[10] = item->item11;
                it[11] = item->item12;
                it[12] = item->item13;
                it[13] = item->item14;
                it[14] = item->item15;
                it[15] = item->item16;
                it[16] = item->item17;
                it[17] = item->item18;
                it[18] = item->item19;
                it[19] = item->item20;
                it[20] = item->item21;
                it[21] = item->item22;
                it[22] = item->item23;
                it[23] = item->item24;
                it[24] = item->item25;
                it[25] = item->item26;
                it[26] = item->item27;
                it[27] = item->item28;
                it[28] = item->item29;
                it[29] = item->item30;
                it[30] = item->item31;
                it[31] = item->item32;

                // GUI.count is traced before the clear, after it and after the inserts, to show
                // how clear and insertItem change the widget's count.
                trace.add_trace("set_listbox: GUI.count = " + ((NOEListBox)objects[item->objectid]).count);
                // Clear list box.
                ((NOEListBox)objects[item->objectid]).clear();
            
                trace.add_trace("set_listbox: item->count = " + item->count);
                trace.add_trace("set_listbox: GUI.count = " + ((NOEListBox)objects[item->objectid]).count);

            // Predefined value for ExternalCalls.
            String externalCall = "External Call";
            // Mask the External number 
            bool flagMaskedCallNumber = false;
            // Each item goes through exactly one of the insert calls below, always at index j and
            // with its value and ownership passed unchanged; only the label text differs between
            // the paths.
            for (int j = 0; j < item->count; j++)
            {

                    // Label Masking string calls.
                    flagMaskedCallNumber = false;
                    // label for first information display i.e "Forwad to" or " Time of departure"
                    string first_info_label = get_uni_string_listbox(it[j].label).Trim();
                    
                    // Only the first colon splits the label: for "A:B:C" the left part is "A" and
                    // the right part is "B:C".
                    int colon_offset = first_info_label.IndexOf(":");
                   
                    int length = first_info_label.Length;
                    bool hasColon = false;


                    if (colon_offset != -1)
                    {
                        hasColon = true;
                    }

                    // The INI setting is read again for every item; masking applies only when it
                    // equals "1" and the list box is one of the three ids tested next, otherwise
                    // the raw label is inserted.
                    if (ini.IniReadValue("INIT", "maskExternalCallNumber") == "1")
                    {
                      if (item->objectid == OXE_2F50_LISTBOX_OBJID || item->objectid == 12608 || item->objectid == 14656)

                        {
                            // An empty trimmed label skips masking and inserts the untrimmed raw
                            // label.
                            if (length != 0)
                            {
                                if (hasColon == true)
                                {
                                    string line = "";
                                    // Each side of the colon is checked by isExternalCall on its
                                    // trimmed text; a side judged external is replaced by the
                                    // fixed text, while the other side keeps its untrimmed text.
                                    // Example: label "A:B" with B judged external becomes "A :
                                    // External Call".
                                    if (isExternalCall(first_info_label.Substring(0, colon_offset).Trim()))
                                    {
                                        line = line + externalCall;
                                        flagMaskedCallNumber = true;
                                    }
                                    else
                                    {
                                        line = line + first_info_label.Substring(0, colon_offset);
                                    }
                                    line = line + " : ";
                                    if (isExternalCall(first_info_label.Substring(colon_offset + 1).Trim()))
                                    {
                                        line = line + externalCall;
                                        flagMaskedCallNumber = true;
                                    }
                                    else
                                    {
                                        line = line + first_info_label.Substring(colon_offset + 1);
                                    }

                                    ((NOEListBox)objects[item->objectid]).insertItem((Byte)j, it[j].icon, line, get_uni_string_listbox(it[j].value), it[j].ownership);

                                }
                                else
                                {
                                    {
                                        // Without a colon, the whole trimmed label is either
                                        // replaced by the fixed text or inserted as the trimmed
                                        // label.
                                        if (isExternalCall(first_info_label.Trim()))
                                        {
                                            ((NOEListBox)objects[item->objectid]).insertItem((Byte)j, it[j].icon, externalCall, get_uni_string_listbox(it[j].value), it[j].ownership);
                                            flagMaskedCallNumber = true;
                                        }
                                        else
                                        {
                                            ((NOEListBox)objects[item->objectid]).insertItem((Byte)j, it[j].icon, first_info_label, get_uni_string_listbox(it[j].value), it[j].ownership);
                                        }

                                    }
                                }
                            }
                            else
                            {
                                ((NOEListBox)objects[item->objectid]).insertItem((Byte)j, it[j].icon, get_uni_string_listbox(it[j].label), get_uni_string_listbox(it[j].value), it[j].ownership);
                            }
                        }
                        else
                        {
                            ((NOEListBox)objects[item->objectid]).insertItem((Byte)j, it[j].icon, get_uni_string_listbox(it[j].label), get_uni_string_listbox(it[j].value), it[j].ownership);

                        }

                    }
                    else
                    {
                        ((NOEListBox)objects[item->objectid]).insertItem((Byte)j, it[j].icon, get_uni_string_listbox(it[j].label), get_uni_string_listbox(it[j].value), it[j].ownership);

                    }


                                        // When a number was masked, the item index and the raw
                                        // label, which still holds that number, are left out of
                                        // the trace; value, icon and ownership are traced in every
                                        // case.
                                        if (flagMaskedCallNumber == false)
                    {
                        trace.add_trace("item " + j);
                        trace.add_trace("     label : " + get_uni_string_listbox(it[j].label));
                    }
                    trace.add_trace("     value : " + get_uni_string(it[j].value));
                    trace.add_trace("     icon : " + it[j].icon);
                    trace.add_trace("     ownership : " + it[j].ownership);
    
                }
                trace.add_trace("set_listbox: GUI.count = " + ((NOEListBox)objects[item->objectid]).count);

                

            trace.add_trace("---------------------------");
            // get_differentCounters may overwrite missed_calls_number, im_number and vm_number
            // from this list's items, and counters it leaves alone keep their earlier values. Any
            // negative result is clamped to 0 before the three are summed. Example: 2 missed, 1 IM
            // and -1 VM send 3.
            get_differentCounters((NOEListBox)(objects[item->objectid]));
            trace.add_trace("==>set_listbox: missed_calls_number = " + missed_calls_number + " im_number = " + im_number + " vm_number = " + vm_number);
            if (missed_calls_number < 0)
            { missed_calls_number = 0; }
            if (im_number < 0)
            { im_number = 0; }
            if (vm_number < 0)
            { vm_number = 0; }

            notifyMainWindowOfCounters(missed_calls_number + im_number + vm_number);

            // Same repaint rule as the other setters; the counter notification above is sent even
            // when no repaint follows.
            if (blind_option == true)
            {
                if (item->visible == true)
                {
                    Refresh();
                }
            }
            else
            {
                Refresh();
            }

        }

        // 20191102 (find missed call, IM and VM number)
        private void notifyMainWindowOfCounters(int counter)
        {
            // Sends the combined counter to the main dialog through SendMessage with message code
            // 1186, the count in wParam and zero in lParam; the window handle is read from the
            // instance returned by getStaticThis.
            IntPtr hWnd = getStaticThis().hWndCphoneDlg;
            IntPtr intCounter = new IntPtr(counter);
            SendMessage(hWnd, 1186, intCounter, IntPtr.Zero);

        }

        public void get_differentCounters(NOEListBox obj)
        {
            // Picks the parsing rules from the PBX_TYPE environment variable and the list box's
            // objectid, anchorid and count; a list matching no branch leaves all three counters
            // unchanged. In the OXO branches and the 2F50 branch a counter changes only when its
            // label parses.
            trace.add_trace("1==>get_differentCounters before : missed_calls_number = " + missed_calls_number + " im_number = " + im_number + " vm_number = " + vm_number);

            if (Environment.GetEnvironmentVariable("PBX_TYPE") == NOEManager.OXO_TYPE)
            {
                if (obj.objectid == OXO_LISTBOX_OBJID && obj.anchorid == OXO_LISTBOX_ANCHORID && obj.count > LISTBOX_ITEM_COUNT){
                  
                        // numericLabelCount counts the items whose text after the last colon passes
                        // isLabelNum.
                        int numericLabelCount = 0;
                        // An item counts when the text after its last colon passes isLabelNum.
                        // Example: "Missed calls: 3" gives " 3", which passes.
                        for (int j = 0; j < obj.count; j++)
                        {
                            if (((obj.items[j] as NOEListBox.ListBoxItem).label != null) && ((obj.items[j] as NOEListBox.ListBoxItem).label != ""))
                            {
                                string lab = (obj.items[j] as NOEListBox.ListBoxItem).label;
                                int num_index = (obj.items[j] as NOEListBox.ListBoxItem).label.LastIndexOf(':');
                                if (num_index >= 0)
                                {
                                    String value = lab.Substring(num_index + 1);
                                    if (value != null && isLabelNum(value))
                                        numericLabelCount++;
                                }
                            }
                        }

                        int k;
                        // k stops at the first item whose label is null or contains a colon, or at
                        // obj.count when none does; the three counter labels are then read at k,
                        // k+1 and k+2.
                        for (k = 0; k < obj.count; k++)
                        {
                            if ((obj.items[k] as NOEListBox.ListBoxItem).label == null) break;
                            else if ((obj.items[k] as NOEListBox.ListBoxItem).label.LastIndexOf(':') >= 0) break;
                        }
                        // When enough labels are numeric, missed calls come from item k, IM from
                        // k+1 and VM from k+2, each taken from the text after the last colon.
                        // Example: item 0 has no colon and items 1 to 3 are "Missed:3", "IM:1" and
                        // "VM:2", so k is 1 and the counters become 3, 1 and 2.
                        if (numericLabelCount >= (LISTBOX_ITEM_COUNT + 1)) // this is a real listBox! It has 1.empty item | 2.No waiting messages | 3.missed call | 4.vm count | 5.im count
                        {
                            String strlist = (obj.items[1 + k] as NOEListBox.ListBoxItem).label;
                            int index = (obj.items[1 + k] as NOEListBox.ListBoxItem).label.LastIndexOf(':');
                            if (strlist != null && index >= 0)
                            {
                                String strValue = strlist.Substring(index + 1);
                                int value = 0;
                                // int.TryParse with its default styles accepts leading and
                                // trailing spaces, so " 3" parses as 3; a failed parse leaves
                                // im_number as it was.
                                if (strValue != null && int.TryParse(strValue, out value))
                                {
                                    im_number = value;
                                }
                            }

                            strlist = (obj.items[2 + k] as NOEListBox.ListBoxItem).label;
                            index = (obj.items[2 + k] as NOEListBox.ListBoxItem).label.LastIndexOf(':');
                            if (strlist != null && index >= 0)
                            {
                                String strValue = strlist.Substring(index + 1);
                                int value = 0;
                                if (strValue != null && int.TryParse(strValue, out value))
                                {
                                    vm_number = value;
                                }
                            }

                            strlist = (obj.items[0 + k] as NOEListBox.ListBoxItem).label;
                            index = (obj.items[0 + k] as NOEListBox.ListBoxItem).label.LastIndexOf(':');
                            if (strlist != null && index >= 0)
                            {
                                String strValue = strlist.Substring(index + 1);
                                int value = 0;
                                if (strValue != null && int.TryParse(strValue, out value))
                                {
                                    missed_calls_number = value;
                                }
                            }
                        }
                        trace.add_trace("2==>get_differentCounters after: missed_calls_number = " + missed_calls_number + " im_number = " + im_number + " vm_number = " + vm_number);

                }

                else if ((obj.objectid == OXO_1080_LISTBOX_OBJID && obj.anchorid == OXO_1080_LISTBOX_ANCHORID && obj.count > LISTBOX_ITEM_COUNT + 2))
                {

                        // Counts the items among the first LISTBOX_ITEM_COUNT + 2 whose label
                        // contains a colon; Substring never returns null, so only the colon
                        // decides.
                        int found = 0;
                        for (int j = 0; j < LISTBOX_ITEM_COUNT + 2; j++)
                        {
                            if (((obj.items[j] as NOEListBox.ListBoxItem).label != null) && ((obj.items[j] as NOEListBox.ListBoxItem).label != ""))
                            {
                                string lab = (obj.items[j] as NOEListBox.ListBoxItem).label;
                                int index = (obj.items[j] as NOEListBox.ListBoxItem).label.LastIndexOf(':');
                                if (index >= 0)
                                {
                                    String value = lab.Substring(index + 1);
                                    if (value != null)
                                    {
                                        found++;
                                    }
                                }
                            }
                        }

                        // The counters are read only when exactly LISTBOX_ITEM_COUNT of those
                        // items have a colon: missed calls from item 0, IM from item 2 and VM from
                        // item 4, each from the text after the last colon.
                        if (found == LISTBOX_ITEM_COUNT)
                        {
                            String strlist = (obj.items[0] as NOEListBox.ListBoxItem).label;
                            int index = (obj.items[0] as NOEListBox.ListBoxItem).label.LastIndexOf(':');
                            if (strlist != null && index >= 0)
                            {
                                String strValue = strlist.Substring(index + 1);
                                int value = 0;
                                if (strValue != null && int.TryParse(strValue, out value))
                                {
                                    missed_calls_number = value;
                                }
                            }

                            strlist = (obj.items[2] as NOEListBox.ListBoxItem).label;
                            index = (obj.items[2] as NOEListBox.ListBoxItem).label.LastIndexOf(':');
                            if (strlist != null && index >= 0)
                            {
                                String strValue = strlist.Substring(index + 1);
                                int value = 0;
                                if (strValue != null && int.TryParse(strValue, out value))
                                {
                                    im_number = value;
                                }
                            }

                            strlist = (obj.items[4] as NOEListBox.ListBoxItem).label;
                            index = (obj.items[4] as NOEListBox.ListBoxItem).label.LastIndexOf(':');
                            if (strlist != null && index >= 0)
                            {
                                String strValue = strlist.Substring(index + 1);
                                int value = 0;
                                if (strValue != null && int.TryParse(strValue, out value))
                                {
                                    vm_number = value;
                                }
                            }
                        }
                        trace.add_trace("3==>get_differentCounters after: missed_calls_number = " + missed_calls_number + " im_number = " + im_number + " vm_number = " + vm_number);

                }
            }
            else
            {
                
                // In this layout the count leads the label: the first space-separated word of item
                // 0 is the IM count and that of item 1 the missed-call count. A non-numeric first
                // word sets the counter to 0, while a null or empty label leaves it unchanged.
                // Example: "5 messages" gives 5, "no calls" gives 0.
                if (obj.objectid == OXE_LISTBOX_OBJID && obj.anchorid == OXE_LISTBOX_ANCHORID && obj.count > LISTBOX_ITEM_COUNT)
                {
                        String strlist = (obj.items[0] as NOEListBox.ListBoxItem).label;
                        if (strlist != null && strlist.Length != 0)
                        {
                            int value;
                            string[] labels = strlist.Split(' ');
                            string label = labels[0];
                            if (int.TryParse(label, out value))
                            {
                                im_number = value;
                            }

                            else
                            {
                                im_number = 0;
                            }
                        }
                         // VM is set to 0 in this branch whatever the labels say.
                         vm_number = 0;
                        strlist = (obj.items[1] as NOEListBox.ListBoxItem).label;
                        if (strlist != null && strlist.Length != 0)
                        {
                            int value;
                            string[] labels = strlist.Split(' ');
                            string label = labels[0];
                            if (int.TryParse(label, out value))
                            {
                                missed_calls_number = value;
                            }

                            else
                            {
                                missed_calls_number = 0;
                            }
                        }
                        trace.add_trace("4==>get_differentCounters after: missed_calls_number = " + missed_calls_number + " im_number = " + im_number + " vm_number = " + vm_number);
                 }
                else if (obj.objectid == OXE_2F50_LISTBOX_OBJID && obj.anchorid == OXE_2F50_LISTBOX_ANCHORID && obj.count > LISTBOX_ITEM_COUNT)
                {
                        // Here the whole label must be a number: item 0 holds the old and item 1
                        // the new message count, summed into IM when at least one parses; item 3
                        // holds missed calls, and VM is not touched. Example: "2" and "3" give IM
                        // 5; if only item 1 parses as "3", IM becomes 3.
                        String strlist = (obj.items[0] as NOEListBox.ListBoxItem).label;
                        int newmessagenumber = 0;
                        int oldmessagenumber = 0;
                        bool isval_set = false;
                        // An item's value is used only if isLabelNum accepts the label and
                        // int.TryParse accepts it.
                        if (strlist != null && strlist.Length != 0 && isLabelNum(strlist))
                        {
                            int value;
                            if (int.TryParse(strlist, out value))
                            {
                                oldmessagenumber = value;
                                isval_set = true;
                            }
                        }


                        strlist = (obj.items[1] as NOEListBox.ListBoxItem).label;
                        if (strlist != null && strlist.Length != 0 && isLabelNum(strlist))
                        {
                            int value;
                            if (int.TryParse(strlist, out value))
                            {
                                newmessagenumber = value;
                                isval_set = true;
                            }
                        }

                        if (isval_set == true)
                        {
                        im_number = newmessagenumber + oldmessagenumber;
                    }

                        strlist = (obj.items[3] as NOEListBox.ListBoxItem).label;
                        if (strlist != null && strlist.Length != 0 && isLabelNum(strlist))
                        {
                            int value;
                            if (int.TryParse(strlist, out value))
                            {
                                missed_calls_number = value;
                            }
                        }
                        trace.add_trace("5==>get_differentCounters after: missed_calls_number = " + missed_calls_number + " im_number = " + im_number + " vm_number = " + vm_number);
                }
            }
        }

        /// <summary>
        /// Getting number within a string.
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private int leadingNumber(String str)
        {
            // Builds a number from the leading digits, ignoring every space, and stops at the
            // first other character. Example: "1 2a" gives 12, "a1" gives 0, and an empty string
            // gives 0; long digit runs are not range-checked.
            int i = 0;
            int number = 0;
            for (i = 0; i < str.Length; i++)
            {
                if (str[i] != ' ')
                {
                    if (char.IsDigit(str, i))
                    {
                        number = (number * 10) + (str[i] - '0');
                    }
                    else
                    {
                        break;
                    }
                }
            }
            return number;
        }

        private Boolean isLabelNum(String str)
        {

            // Checks from index 1 onward, so the first character is never tested; spaces are
            // skipped and any other non-digit fails. An empty or one-character string returns
            // true. Example: " 3" and "x3" pass, "3a" fails.
            for (int i = 1; i < str.Length; i++)
            {
                if (str[i] != ' ')
                {
                    if (!char.IsDigit(str, i))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Update the GUI stuff.
        /// </summary>
        public override void Refresh()
        {
        // Wraps the base repaint so that an exception thrown while painting is written to the
        // console and does not propagate to the caller of the set_ method; trace lines bracket the
        // call.
        trace.add_trace("Trace lock: test refresh");
            try
            {                
                // Update GUI
                base.Refresh();
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
            }
			trace.add_trace("Trace unlock: test refresh");
        }

        /// <summary>
        /// All action on message waiting items.
        /// </summary>
        /// <param name="item"></param>
        public unsafe void set_aomv(C_AOMV_t* item)
        {
            // Rebuilds the item set of a registered NOEAomv from up to 72 native items, each with
            // a type and an all-icons-off flag besides icon, label, value and ownership. Unlike
            // the other setters, it repaints whatever the values of blind_option and visibility
            // are.
            trace.add_trace("objectid: " + item->objectid);
            
            if (objects.Contains(item->objectid) == false)
            {
                return;
            }
            
            ((NOEAomv)objects[item->objectid]).count = item->count;
            // *** Unsafe block starts - Declaration of local array of pointers
            s_AOMV_item[] it = new s_AOMV_item[72];

            // Flattens the 72 fixed item fields; a count above 72 would index past this array and
            // throw IndexOutOfRangeException.
            it[0] = item->item1;
            it[1] = item->item2;
            it[2] = item->item3;
            it[3] = item->item4;
            it[4] = item->item5;
            it[5] = item->item6;
            it[6] = item->item7;
            it[7] = item->item8;
            it[8] = item->item9;
            it[9] = item->item10;
            it[10] = item->item11;
            it[11] = item->item12;
            it[12] = item->item13;
            it[13] = item->item14;
            it[14] = item->item15;
            it[15] = item->item16;
            it[16] = item->item17;
            it[17] = item->item18;
            it[18] = item->item19;
            it[19] = item->item20;
            it[20] = item->item21;
            it[21] = item->item22;
            it[22] = item->item23;
            it[23] = item->item24;
            it[24] = item->item25;
            it[25] = item->item26;
            it[26] = item->item27;
            it[27] = item->item28;
            it[28] = item->item29;
            it[29] = item->item30;
            it[30] = item->item31;
            it[31] = item->item32;
            it[32] = item->item33;
            it[33] = item->item34;
            it[34] = item->item35;
            it[35] = item->item36;
            it[36] = item->item37;
            it[37] = item->item38;
            it[38] = item->item39;
            it[39] = item->item40;
            it[40] = item->item41;
            it[41] = item->item42;
            it[42] = item->item43;
            it[43] = item->item44;
            it[44] = item->item45;
            it[45] = item->item46;
            it[46] = item->item47;
            it[47] = item->item48;
            it[48] = item->item49;
            it[49] = item->item50;
            it[50] = item->item51;
            it[51] = item->item52;
            it[52] = item->item53;
            it[53] = item->item54;
            it[54] = item->item55;
            it[55] = item->item56;
            it[56] = item->item57;
            it[57] = item->item58;
            it[58] = item->item59;
            it[59] = item->item60;
            it[60] = item->item61;
            it[61] = item->item62;
            it[62] = item->item63;
            it[63] = item->item64;
            it[64] = item->item65;
            it[65] = item->item66;
            it[66] = item->item67;
            it[67] = item->item68;
            it[68] = item->item69;
            it[69] = item->item70;
            it[70] = item->item71;
            it[71] = item->item72;

            
                trace.add_trace("set_aomv: GUI.count = " + ((NOEAomv)objects[item->objectid]).count);
                // Clear all objects.
                ((NOEAomv)objects[item->objectid]).clear();

                // Fill this box with values sent by the callback.
                trace.add_trace("set_aomv: item->count = " + item->count);
                trace.add_trace("set_aomv: GUI.count = " + ((NOEAomv)objects[item->objectid]).count);

                // Loop unsafe block begins
                for (int j = 0; j < item->count; j++)
                {
                    ((NOEAomv)objects[item->objectid]).insertItem((Byte)j, it[j].type, it[j].all_icons_off, it[j].icon, get_uni_string(it[j].label), get_uni_string(it[j].value), it[j].ownership);
                    trace.add_trace("item " + j);
                    trace.add_trace("     label : " + get_uni_string(it[j].label));
                    trace.add_trace("     value : " + get_uni_string(it[j].value));
                    trace.add_trace("     icon : " + it[j].icon);
                    trace.add_trace("     ownership : " + it[j].ownership);
                }// End of loop unsafe block
                trace.add_trace("set_listbox: GUI.count = " + ((NOEAomv)objects[item->objectid]).count);
            
            trace.add_trace("---------------------------");

            // Marks aomv._aomvbox as changed, when it exists, before the repaint.
            if (aomv._aomvbox != null)
            {
                aomv._aomvbox.hasChanged = true;
            }
            Refresh();
        }

        /// <summary>
        /// Message waiting items placement and background color. 
        /// </summary>
        /// <param name="item"></param>
        public unsafe void set_aomvbox(C_AOMVbox_t* item)
        {
            // Applies only placement, active page, grid and visibility to a registered NOEAomvBox;
            // no items are handled here.
            trace.add_trace("objectid: " + item->objectid);
            
            if (objects.Contains(item->objectid) == false)
            {
                return;
            }

            // AOMVbox placement parameters
                ((NOEAomvBox)objects[item->objectid]).x = item->x;
                ((NOEAomvBox)objects[item->objectid]).w = item->w;
                ((NOEAomvBox)objects[item->objectid]).y = item->y;
                ((NOEAomvBox)objects[item->objectid]).h = item->h;
                ((NOEAomvBox)objects[item->objectid]).page_active = item->page_active;
                ((NOEAomvBox)objects[item->objectid]).grid = item->grid;
                ((NOEAomvBox)objects[item->objectid]).visible = item->visible;

            // Same repaint rule as the other setters: with blind_option set, a hidden box is
            // updated without a repaint.
            if (blind_option == true)
            {
                if (item->visible == true)
                {
                    Refresh();
                }
            }
            else
            {
                Refresh();
            }
        }

        /// <summary>
        /// Set the following action listbox.
        /// </summary>
        /// <param name="item"></param>
        public unsafe void set_actionlistbox(C_actionlistbox_t* item)
        {
            // Rebuilds a registered action list box in the same way as set_listbox but without
            // icons, masking, counters or active-row handling: layout fields are copied and up to
            // 16 items with label, value and ownership are reinserted.
            trace.add_trace("objectid: " + item->objectid);
            trace.add_trace("anchorid: " + item->anchorid);
                //If object that is being created exist, you should update or just fill itemsdate  the existing object.
			if (objects.Contains(item->objectid) == false) {
                return;
            }
                // Set border type for existing object.
                ((NOEActionListBox)objects[item->objectid]).border = item->border;
                //Set X placement of existing object.
                ((NOEActionListBox)objects[item->objectid]).x = item->x;
                //Set width of existing object.
                ((NOEActionListBox)objects[item->objectid]).w = item->w;
                //Set Y placement of existing object.
                ((NOEActionListBox)objects[item->objectid]).y = item->y;
                //Set height of existing object.
                ((NOEActionListBox)objects[item->objectid]).h = item->h;
                //Set mode of existing object.
                ((NOEActionListBox)objects[item->objectid]).mode = item->mode;
                //Set grid of existing object.
                ((NOEActionListBox)objects[item->objectid]).grid = item->grid;
                //Set visibility of existing object.
                ((NOEActionListBox)objects[item->objectid]).visible = item->visible;
                //Set item count of existing object.
                ((NOEActionListBox)objects[item->objectid]).count = item->count;

                // *** Unsafe block starts
                // Declaration of local array of pointers.
                s_actionlistbox_item[] it = new s_actionlistbox_item[16];
                // Flattens the 16 fixed item fields; a count above 16 would index past this array
                // and throw IndexOutOfRangeException.
                it[0] = item->item1;
                it[1] = item->item2;
                it[2] = item->item3;
                it[3] = item->item4;
                it[4] = item->item5;
                it[5] = item->item6;
                it[6] = item->item7;
                it[7] = item->item8;
                it[8] = item->item9;
                it[9] = item->item10;
                it[10] = item->item11;
                it[11] = item->item12;
                it[12] = item->item13;
                it[13] = item->item14;
                it[14] = item->item15;
                it[15] = item->item16;

                // Clear list box.
                ((NOEActionListBox)objects[item->objectid]).clear();
                // Fill list box.
                for (int j = 0; j < item->count; j++)
                {
                    // Insert item.
                    ((NOEActionListBox)objects[item->objectid]).insertItem((Byte)j, get_uni_string(it[j].label), get_uni_string(it[j].value), it[j].ownership);
                }

            // Same repaint rule as the other setters; the items are already rebuilt whether or not
            // a repaint follows.
            if (blind_option == true)
            {
                if (item->visible == true)
                {
                    Refresh();
                }
            }
            else
            {
                Refresh();
            }
  
        }      

        #endregion
    }
	#endregion

}
