/*
 * Copies attribute fields from structures reached through pointers onto widget objects kept in the
 * objects table under their object id, writes the values to the trace, and asks the control to
 * repaint. Each setter first checks that the id is in the table and changes no widget when it is
 * not. The table entry is cast to the widget type that setter expects. When blind_option is set,
 * most setters repaint only for visible items. The dialog and text setters replace labels that
 * isExternalCall flags with a fixed mask and keep them out of the trace. A static method picks the
 * thread's UI culture from an ini setting.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using log4net;
using System.Security.Permissions;
using System.Globalization;
using System.Threading;
using System.ComponentModel;

namespace AlsaVo
{
    public partial class NOEManager : System.Windows.Forms.UserControl, ZalmeTro.IRestServerCallback
    {
        /*
        * Function:		set_dialogbox
        * Description:	update dialog box attributes
        * Return:		void
        */
        public unsafe void set_dialogbox(C_dialogbox_t* item)
        {
            // The ids are traced before the presence check, so an update for an unknown id still
            // leaves these two lines in the trace.
            trace.add_trace("objectid : " + (*item).objectid);
            trace.add_trace("anchorid : " + (*item).anchorid);
            // Each later statement looks the widget up again by objectid and casts it to
            // NOEDialogBox. An entry of another type under this id would throw an invalid cast
            // exception at the first assignment.
            if (objects.Contains((*item).objectid))
            {
                ((NOEDialogBox)objects[(*item).objectid]).border = (*item).border;
                trace.add_trace("border : " + (*item).border);
                ((NOEDialogBox)objects[(*item).objectid]).x = (*item).x;
                trace.add_trace("x : " + (*item).x);
                ((NOEDialogBox)objects[(*item).objectid]).w = (*item).w;
                trace.add_trace("w : " + (*item).w);
                ((NOEDialogBox)objects[(*item).objectid]).y = (*item).y;
                trace.add_trace("y : " + (*item).y);
                ((NOEDialogBox)objects[(*item).objectid]).h = (*item).h;
                trace.add_trace("h : " + (*item).h);
                ((NOEDialogBox)objects[(*item).objectid]).mode = (*item).mode;
                trace.add_trace("mode : " + (*item).mode);
                ((NOEDialogBox)objects[(*item).objectid]).grid = (*item).grid;
                trace.add_trace("grid : " + (*item).grid);
                ((NOEDialogBox)objects[(*item).objectid]).count = (*item).count;
                trace.add_trace("count : " + (*item).count);

                ((NOEDialogBox)objects[(*item).objectid]).label = get_uni_string((*item).label);
                // labelMasked decides, further down, whether the raw label may be written to the
                // trace.
                bool labelMasked = false;
                // The test converts the incoming label a second time rather than reusing the
                // stored value. A flagged label has the text stored just above replaced by the
                // fixed mask, so the widget never keeps it once this method returns.
                if (isExternalCall(get_uni_string((*item).label)))
                {
                    labelMasked = true;
                    ((NOEDialogBox)objects[(*item).objectid]).label = "External Call";
                }
                if (!labelMasked)
                {
                    trace.add_trace("label : " + get_uni_string((*item).label));
                }

                ((NOEDialogBox)objects[(*item).objectid]).timeout = (*item).timeout;
                ((NOEDialogBox)objects[(*item).objectid]).visible = (*item).visible;
                trace.add_trace("visible : " + (*item).visible);
                ((NOEDialogBox)objects[(*item).objectid]).icon = (*item).icon;
                // The incoming structure carries exactly four item slots, gathered into an array
                // so they can be indexed by position.
                s_dialogbox_item[] elements = new s_dialogbox_item[] { (*item).item1, (*item).item2, (*item).item3, (*item).item4 };
                ((NOEDialogBox)objects[(*item).objectid]).clear();
                // count is bounded by the four slots: with count 6 the loop runs for i = 0 to 3,
                // and with count 0 the dialog ends with no items. Because clear() runs first, the
                // list holds only this update's items. The index fits a byte for every value up to
                // 3.
                for (int i = 0; i < (*item).count && i < elements.Length; ++i)
                {
                    ((NOEDialogBox)objects[(*item).objectid]).insertItem((byte)i, elements[i].action_icon, get_uni_string(elements[i].action_label), get_uni_string(elements[i].action_value));
                }
                trace.add_trace("---------------------------");

                // With blind_option set, a hidden dialog box gets its new attributes but no
                // repaint; without it, every update repaints.
                if (blind_option)
                {
                    if ((*item).visible) 
                        Refresh();
                }
                else
                {
                    Refresh();
                }
            }
        }

        /*
                 * Function:		set_textbox
                 * Description:	update text box attributes
                 * Return:		void
                 */
        public unsafe void set_textbox(C_textbox_t* item)
        {
            // Unlike set_dialogbox, the ids and other values are traced only after the presence
            // check and after all fields are applied.
            if (objects.Contains((*item).objectid))
            {
                ((NOETextBox)objects[(*item).objectid]).x = (*item).x;
                ((NOETextBox)objects[(*item).objectid]).w = (*item).w;
                ((NOETextBox)objects[(*item).objectid]).y = (*item).y;
                ((NOETextBox)objects[(*item).objectid]).h = (*item).h;
                ((NOETextBox)objects[(*item).objectid]).grid = (*item).grid;
                // iconTriangle records which marker characters frame the label: 0 for none, 1 for
                // a leading first marker, 2 for a trailing second marker, 3 for both.
                byte iconTriangle = 0;
                string st = get_uni_string_textbox((*item).label);
                if (st.StartsWith("\uE0F7"))
                {
                    iconTriangle = 1;
                }
                if (st.EndsWith("\uE0F6"))
                {
                    iconTriangle = 2;
                }
                // The three checks run in order and each overrides the one before. A label that
                // both starts and ends with a marker passes through 1 and 2 and settles on 3.
                if (st.StartsWith("\uE0F7") && st.EndsWith("\uE0F6"))
                {
                    iconTriangle = 3;
                }

                ((NOETextBox)objects[(*item).objectid]).triangleIcon = iconTriangle;
                // The markers were already tested on the text returned by get_uni_string_textbox
                // and the triangle value already stored, so this call cannot change which value
                // was chosen.
                st = replaceLormevanCaracters(st);
                ((NOETextBox)objects[(*item).objectid]).label = st;

                // labelMasked records that a number was masked, so the raw label is kept out of the
                // trace below.
                bool labelMasked = false;
                String externalCallMask = "External Call";
                // The masking test reads st, so a label rebuilt from its two sides keeps the
                // replacement above.
                String boxLabel = st.Trim();
                // Only the first colon counts; any later colons stay inside the right-hand part.
                int colonPosition = boxLabel.IndexOf(":");
                // The length test rules out a label that trims to nothing, such as one made only
                // of spaces, before any substring is taken.
                int boxLabelLen = boxLabel.Length;
                // Split masking needs the maskExternalCallNumber ini value to be exactly "1", a
                // non-empty trimmed label containing a colon, and either the OXE_CALLER_NAME_OBJID
                // object or object 14640 with anchor 14608. Any other text box falls through to
                // the whole-label test below.
                if ((ini.IniReadValue("INIT", "maskExternalCallNumber").Equals("1")) && (boxLabelLen!=0) && (colonPosition >= 0 ) && ((*item).objectid == OXE_CALLER_NAME_OBJID  || ((*item).objectid == 14640 && (*item).anchorid == 14608)))                 
                {
                    String finalString = "";
                    // Each side is trimmed only for the test, while an unmasked side is copied
                    // untrimmed. For "Desk : Office", colonPosition is 5, the sides tested are
                    // "Desk" and "Office", and the result is "Desk " + " : " + " Office", giving
                    // "Desk  :  Office".
                    if (isExternalCall(boxLabel.Substring(0, colonPosition).Trim()))
                    {
                        finalString += externalCallMask;
                        labelMasked = true;
                    }
                    else
                    {
                        finalString += boxLabel.Substring(0, colonPosition);
                    }

                    // The separator is added whether or not either side was masked. A label
                    // flagged on both sides therefore reads as the mask, the separator and the
                    // mask again.
                    finalString += " : ";
                    if (isExternalCall(boxLabel.Substring(colonPosition + 1).Trim()))
                    {
                        finalString += externalCallMask;
                        labelMasked = true;
                    }
                    else
                    {
                        finalString += boxLabel.Substring(colonPosition + 1);
                    }
                    ((NOETextBox)objects[(*item).objectid]).label = finalString;
                }
                else if (isExternalCall(get_uni_string((*item).label)))
                {
                    labelMasked = true;
                    ((NOETextBox)objects[(*item).objectid]).label = externalCallMask;
                }
                ((NOETextBox)objects[(*item).objectid]).mode = (*item).mode;
                ((NOETextBox)objects[(*item).objectid]).visible = (*item).visible;
                ((NOETextBox)objects[(*item).objectid]).halign = (*item).halign;
                ((NOETextBox)objects[(*item).objectid]).icon = (*item).icon;
                ((NOETextBox)objects[(*item).objectid]).cycling_time = (*item).cycling_time;
                // The trace is written after the fields are set. Apart from the label, it shows
                // the incoming values rather than anything read back from the widget.
                trace.add_trace("objectid: " + (*item).objectid);
                trace.add_trace("anchorid: " + (*item).anchorid);
                trace.add_trace("x : " + (*item).x);
                trace.add_trace("w : " + (*item).w);
                trace.add_trace("y : " + (*item).y);
                trace.add_trace("h : " + (*item).h);
                trace.add_trace("mode : " + (*item).mode);
                trace.add_trace("grid : " + (*item).grid);
                trace.add_trace("visible : " + (*item).visible);
                // Only the incoming label is ever traced, never the stored one, and only when
                // neither masking path fired.
                if (!labelMasked)
                {
                    trace.add_trace("Textlabel : " + get_uni_string((*item).label));
                }
                // The append text is traced but not copied to the widget in this method.
                trace.add_trace("Text append : " + get_uni_string((*item).append));
                trace.add_trace("icon : " + (*item).icon);
                trace.add_trace("---------------------------");

                // In blind mode a hidden text box is hidden explicitly with hide() rather than
                // just left without a repaint, unlike set_dialogbox.
                if (blind_option)
                {
                    if ((*item).visible)
                    {
                        Refresh();
                    }
                    else
                    {
                        ((NOETextBox)objects[(*item).objectid]).hide();
                    }
                }
                else
                {
                    Refresh();
                }

            }
        }

        /*
         * Function:		set_timerbox
         * Description:	update timer box attributes
         * Return:		void
         */
        public unsafe void set_timerbox(C_timerbox_t* item)
        {
            // This setter writes back into the incoming structure as well as reading it; see the
            // value handling below.
            if (objects.Contains((*item).objectid))
            {
                ((NOETimerBox)objects[(*item).objectid]).x = (*item).x;
                ((NOETimerBox)objects[(*item).objectid]).w = (*item).w;
                ((NOETimerBox)objects[(*item).objectid]).y = (*item).y;
                ((NOETimerBox)objects[(*item).objectid]).h = (*item).h;
                ((NOETimerBox)objects[(*item).objectid]).grid = (*item).grid;
                ((NOETimerBox)objects[(*item).objectid]).halign = (*item).halign;
                ((NOETimerBox)objects[(*item).objectid]).valign = (*item).valign;
                ((NOETimerBox)objects[(*item).objectid]).label = get_uni_string((*item).label);
                ((NOETimerBox)objects[(*item).objectid]).visible = (*item).visible;
                ((NOETimerBox)objects[(*item).objectid]).icon = (*item).icon;
                // state is assigned only when it differs, so an unchanged state does not pass
                // through the widget's state setter again.
                if ((*item).state != ((NOETimerBox)objects[(*item).objectid]).state)
                {
                    ((NOETimerBox)objects[(*item).objectid]).state = (*item).state;
                }
                ((NOETimerBox)objects[(*item).objectid]).incdec = (*item).incdec;
                ((NOETimerBox)objects[(*item).objectid]).format = get_uni_string((*item).format);
                ((NOETimerBox)objects[(*item).objectid]).mode = (*item).mode;
                // A value of -1 means no new value. Any other value is applied once and then
                // replaced by -1 in the incoming structure itself, so a later call reading the
                // same structure leaves the running value alone. For example, 30 is applied and
                // the structure then holds -1.
                if ((*item).value != -1)
                {
                    ((NOETimerBox)objects[(*item).objectid]).value = (*item).value;
                    (*item).value = -1;
                }
                ((NOETimerBox)objects[(*item).objectid]).value_notify = (*item).value_notify;

                trace.add_trace("objectid: " + (*item).objectid);
                trace.add_trace("anchorid: " + (*item).anchorid);
                trace.add_trace("x : " + (*item).x);
                trace.add_trace("w : " + (*item).w);
                trace.add_trace("y : " + (*item).y);
                trace.add_trace("h : " + (*item).h);
                trace.add_trace("mode : " + (*item).mode);
                trace.add_trace("grid : " + (*item).grid);
                trace.add_trace("visible : " + (*item).visible);
                trace.add_trace("Textlabel : " + get_uni_string((*item).label));
                trace.add_trace("---------------------------");

                // Blind mode repaints visible timer boxes and hides the others, as set_textbox
                // does.
                if (blind_option)
                {
                    if ((*item).visible)
                    {
                        Refresh();
                    }
                    else
                    {
                        // After the reset above, value is -1 in every case here, so hide() runs
                        // whenever the timer box is not visible in blind mode.
                        if ((*item).value == -1)
                            ((NOETimerBox)objects[(*item).objectid]).hide();
                    }
                }
                else
                {
                    Refresh();
                }
            }
        }

        /*
         * Function:		set_sliderbar
         * Description:	update slider bar attributes
         * Return:		void
         */
        public unsafe void set_sliderbar(C_sliderbar_t* item)
        {
            if (objects.Contains((*item).objectid))
            {
                ((NOESliderBox)objects[(*item).objectid]).x = (*item).x;
                ((NOESliderBox)objects[(*item).objectid]).w = (*item).w;
                ((NOESliderBox)objects[(*item).objectid]).y = (*item).y;
                ((NOESliderBox)objects[(*item).objectid]).h = (*item).h;
                ((NOESliderBox)objects[(*item).objectid]).grid = (*item).grid;
                ((NOESliderBox)objects[(*item).objectid]).halign = (*item).halign;
                ((NOESliderBox)objects[(*item).objectid]).label = get_uni_string((*item).label);
                ((NOESliderBox)objects[(*item).objectid]).visible = (*item).visible;
                ((NOESliderBox)objects[(*item).objectid]).icon = (*item).icon;

                // The system's device volume, when available, overrides the value sent in the
                // structure; -1 from getVolumeDeviceFromSystem is the signal to fall back to the
                // structure's value. min and max are then fixed at 1 and 10 whatever the structure
                // holds.
                int volValue = NOESliderBox.getVolumeDeviceFromSystem();
                if (volValue != -1)
                {
                    ((NOESliderBox)objects[(*item).objectid]).value = (uint)volValue;
                }
                else
                {
                    ((NOESliderBox)objects[(*item).objectid]).value = (*item).value;
                }
                ((NOESliderBox)objects[(*item).objectid]).incdec = (*item).incdec;
                ((NOESliderBox)objects[(*item).objectid]).min = 1;
                ((NOESliderBox)objects[(*item).objectid]).max = 10;
                ((NOESliderBox)objects[(*item).objectid]).border = (*item).border;

                // Only ids, geometry, grid, visibility and label are traced; the value, whichever
                // source it came from, is not.
                trace.add_trace("objectid: " + (*item).objectid);
                trace.add_trace("anchorid: " + (*item).anchorid);
                trace.add_trace("x : " + (*item).x);
                trace.add_trace("w : " + (*item).w);
                trace.add_trace("y : " + (*item).y);
                trace.add_trace("h : " + (*item).h);
                trace.add_trace("grid : " + (*item).grid);
                trace.add_trace("visible : " + (*item).visible);
                trace.add_trace("Textlabel : " + get_uni_string((*item).label));
                trace.add_trace("---------------------------");

                if (blind_option)
                {
                    if ((*item).visible) 
                        Refresh();
                }
                else
                {
                    Refresh();
                }
            }
        }

        /*
         * Function:		set_telephonicbox
         * Description:	update telephonic box attributes
         * Return:		void
         */
        public unsafe void set_telephonicbox(C_telephonicbox_t* item)
        {
            // Only geometry, grid, visibility, enable and vsplit are copied; no label or icon is
            // read from the structure here.
            if (objects.Contains((*item).objectid))
            {
                ((NOETelephonicBox)objects[(*item).objectid]).x = (*item).x;
                ((NOETelephonicBox)objects[(*item).objectid]).w = (*item).w;
                ((NOETelephonicBox)objects[(*item).objectid]).y = (*item).y;
                ((NOETelephonicBox)objects[(*item).objectid]).h = (*item).h;
                ((NOETelephonicBox)objects[(*item).objectid]).grid = (*item).grid;
                ((NOETelephonicBox)objects[(*item).objectid]).visible = (*item).visible;
                ((NOETelephonicBox)objects[(*item).objectid]).enable = (*item).enable;
                ((NOETelephonicBox)objects[(*item).objectid]).vsplit = (*item).vsplit;

                trace.add_trace("objectid: " + (*item).objectid);
                trace.add_trace("anchorid: " + (*item).anchorid);
                trace.add_trace("x : " + (*item).x);
                trace.add_trace("w : " + (*item).w);
                trace.add_trace("y : " + (*item).y);
                trace.add_trace("h : " + (*item).h);
                trace.add_trace("grid : " + (*item).grid);
                trace.add_trace("visible : " + (*item).visible);
                trace.add_trace("enable : " + (*item).enable);
                trace.add_trace("---------------------------");

                // In blind mode a hidden telephonic box is neither repainted nor hidden
                // explicitly.
                if (blind_option)
                {
                    if ((*item).visible)
                    {
                        Refresh();
                    }
                }
                else
                {
                    Refresh();
                }
            }
        }

        /*
         * Function:		set_telephonicboxitem
         * Description:	update telephonic box item attributes
         * Return:		void
         */
        public unsafe void set_telephonicboxitem(C_telephonicboxitem_t* item)
        {
            // The entry line and ids are traced before anything else, so the trace records each
            // call even for an unknown id.
            trace.add_trace("Into set_telephonicboxitem method");
            trace.add_trace("objectid: " + (*item).objectid);
            trace.add_trace("anchorid: " + (*item).anchorid);
            trace.add_trace("icon : " + (*item).icon);
            if (objects.Contains((*item).objectid))
            {
                // These two icon values also go to the log4net log at Info level, so they appear
                // in the application log as well as in the trace.
                if ((*item).icon == 33276 || (*item).icon == 33280)
                {
                    log.Info("set_telephonicboxitem item->icon=[" + (*item).icon + "].");
                 }

                ((NOETelephonicBoxItem)objects[(*item).objectid]).icon = (*item).icon;
                ((NOETelephonicBoxItem)objects[(*item).objectid]).accesskey = (*item).accesskey;
                trace.add_trace("accesskey : " + (*item).accesskey);
                // Focus is only ever set to true here. The widget takes the value only when the
                // incoming focus is true and differs, so an incoming false never clears an
                // existing focus.
                if (((NOETelephonicBoxItem)objects[(*item).objectid]).focus != (*item).focus && (*item).focus)
                {
                    ((NOETelephonicBoxItem)objects[(*item).objectid]).focus = (*item).focus;
                }
                (*item).focus = false;
                // The structure's focus was just reset to false, so this line always traces false.
                // The reset also stops a later read of the same structure from setting focus
                // again.
                trace.add_trace("focus : " + (*item).focus);
                ((NOETelephonicBoxItem)objects[(*item).objectid]).label = get_uni_string((*item).label);
                trace.add_trace("label : " + get_uni_string((*item).label));
                trace.add_trace("----------Out from set_telephonicboxitem-----------------");
                // This setter repaints unconditionally, without the blind_option check the box
                // setters use.
                Refresh();
            }
        }

        /*
         * Function:		set_iconbox
         * Description:	update icon box attributes
         * Return:		void
         */
        public unsafe void set_iconbox(C_iconbox_t* item)
        {

            trace.add_trace("objectid : " + (*item).objectid);
            trace.add_trace("anchorid : " + (*item).anchorid);
            if (objects.Contains((*item).objectid))
            {
                ((NOEIconBox)objects[(*item).objectid]).x = 0;
                // x on the widget is forced to 0 whatever the structure holds, while this line
                // traces the incoming x.
                trace.add_trace("x : " + (*item).x);
                ((NOEIconBox)objects[(*item).objectid]).y = (*item).y;
                trace.add_trace("y : " + (*item).y);
                ((NOEIconBox)objects[(*item).objectid]).w = (*item).w;
                trace.add_trace("w : " + (*item).w);
                ((NOEIconBox)objects[(*item).objectid]).h = (*item).h;
                trace.add_trace("h : " + (*item).h);
                ((NOEIconBox)objects[(*item).objectid]).icon = (*item).icon;
                trace.add_trace("icon : " + (*item).icon);
                ((NOEIconBox)objects[(*item).objectid]).visible = (*item).visible;
                trace.add_trace("visible : " + (*item).visible);
                ((NOEIconBox)objects[(*item).objectid]).grid = (*item).grid;
                trace.add_trace("grid : " + (*item).grid);
                trace.add_trace("---------------------------");
                // When the icon box sits two containers deep, the outer container is flagged as
                // changed. Both links are checked for null first, so a box with no container, or
                // whose container has none of its own, skips the flag.
                if (((NOEIconBox)objects[(*item).objectid]).container != null && ((NOEIconBox)objects[(*item).objectid]).container.container != null)
                {
                    ((NOEIconBox)objects[(*item).objectid]).container.container.hasChanged = true;
                }
                if (blind_option)
                {
                    if ((*item).visible)
                        Refresh();
                }
                else
                {
                    Refresh();
                }
            }
        }

        /*
         * Function:		set_datebox
         * Description:	update date box attributes
         * Return:		void
         */
        public unsafe void set_datebox(C_datebox_t* item)
        {
            // All fields are traced before the presence check, so the trace also shows updates for
            // unknown ids.
            trace.add_trace("objectid : " + (*item).objectid);
            trace.add_trace("anchorid : " + (*item).anchorid);
            trace.add_trace("x : " + (*item).x);
            trace.add_trace("y : " + (*item).y);
            trace.add_trace("w : " + (*item).w);
            trace.add_trace("h : " + (*item).h);
            trace.add_trace("grid : " + (*item).grid);
            trace.add_trace("visible : " + (*item).visible);
            trace.add_trace("halign : " + (*item).halign);
            trace.add_trace("valign : " + (*item).valign);
            trace.add_trace("cycling time : " + (*item).cycling_time);
            // The traced fontid is the incoming one; the widget below is given 6 instead.
            trace.add_trace("fontid : " + (*item).fontid);
            trace.add_trace("format : " + get_uni_string((*item).format));
            if (objects.Contains((*item).objectid))
            {
                ((NOEDateBox)objects[(*item).objectid]).x = (*item).x;
                ((NOEDateBox)objects[(*item).objectid]).y = (*item).y;
                ((NOEDateBox)objects[(*item).objectid]).w = (*item).w;
                ((NOEDateBox)objects[(*item).objectid]).h = (*item).h;
                ((NOEDateBox)objects[(*item).objectid]).grid = (*item).grid;
                trace.add_trace("borders set");
                ((NOEDateBox)objects[(*item).objectid]).visible = (*item).visible;
                trace.add_trace("visibility set");
                ((NOEDateBox)objects[(*item).objectid]).halign = (*item).halign;
                ((NOEDateBox)objects[(*item).objectid]).valign = (*item).valign;
                trace.add_trace("alignment set");
                ((NOEDateBox)objects[(*item).objectid]).cycling_time = (*item).cycling_time;
                trace.add_trace("cycling tim set");
                ((NOEDateBox)objects[(*item).objectid]).fontid = 6;
                trace.add_trace("font set");
                ((NOEDateBox)objects[(*item).objectid]).format = get_uni_string((*item).format);
                trace.add_trace("format set");
                trace.add_trace("halign : " + (*item).halign);
                trace.add_trace("halign : " + (*item).halign);
                trace.add_trace("---------------------------");
                // The same outer-container change flag as in set_iconbox, with the same null
                // checks on both links.
                if (((NOEDateBox)objects[(*item).objectid]).container != null && ((NOEDateBox)objects[(*item).objectid]).container.container != null)
                {
                    ((NOEDateBox)objects[(*item).objectid]).container.container.hasChanged = true;
                }
                if (blind_option)
                {
                    if ((*item).visible) 
                        Refresh();
                }
                else
                {
                    Refresh();
                }
            }
        }

        /*
         * Function:		set_date
         * Description:	update date attributes
         * Return:		void
         */
        public unsafe void set_date(C_date_t* item)
        {
            // The date widget is looked up under the fixed DATE_OBJECTID; nothing in the structure
            // names which object is updated.
            if (objects.Contains(DATE_OBJECTID))
            {
                ((NOEDate)objects[DATE_OBJECTID]).year = (*item).year;
                ((NOEDate)objects[DATE_OBJECTID]).month = (*item).month;
                ((NOEDate)objects[DATE_OBJECTID]).day = (*item).day;
                ((NOEDate)objects[DATE_OBJECTID]).h = (*item).h;
                ((NOEDate)objects[DATE_OBJECTID]).m = (*item).m;
                ((NOEDate)objects[DATE_OBJECTID]).s = (*item).s;
                ((NOEDate)objects[DATE_OBJECTID]).items[0].today = get_uni_string((*item).item0.today);
                ((NOEDate)objects[DATE_OBJECTID]).items[0].tomorrow = get_uni_string((*item).item0.tomorrow);

                ((NOEDate)objects[DATE_OBJECTID]).items[1].today = get_uni_string((*item).item1.today);
                ((NOEDate)objects[DATE_OBJECTID]).items[1].tomorrow = get_uni_string((*item).item1.tomorrow);
                // After the time and the two pairs of day strings are copied, the timer is started
                // through the date field rather than the table entry. No repaint is requested.
                date.initTimer();
            }
        }

        /*
         * Function:		set_popupbox
         * Description:	update popup box attributes
         * Return:		void
         */
        public unsafe void set_popupbox(C_popupbox_t* item)
        {
            // Popup attributes are copied without any trace lines, and repainting follows the same
            // blind_option rule as the other boxes.
            if (objects.Contains((*item).objectid))
            {
                ((NOEPopupBox)objects[(*item).objectid]).grid = (*item).grid;
                ((NOEPopupBox)objects[(*item).objectid]).x = (*item).x;
                ((NOEPopupBox)objects[(*item).objectid]).y = (*item).y;
                ((NOEPopupBox)objects[(*item).objectid]).w = (*item).w;
                ((NOEPopupBox)objects[(*item).objectid]).h = (*item).h;
                ((NOEPopupBox)objects[(*item).objectid]).cycling_time = (*item).cycling_time;
                ((NOEPopupBox)objects[(*item).objectid]).modal = (*item).modal;
                ((NOEPopupBox)objects[(*item).objectid]).mode = (*item).mode;
                ((NOEPopupBox)objects[(*item).objectid]).timeout = (*item).timeout;
                ((NOEPopupBox)objects[(*item).objectid]).border = (*item).border;
                ((NOEPopupBox)objects[(*item).objectid]).visible = (*item).visible;
                if (blind_option)
                {
                    if ((*item).visible) 
                        Refresh();
                }
                else
                {
                    Refresh();
                }
            }
        }

        /*
         * Function:		set_imagebox
         * Description:	update image box attributes
         * Return:		void
         */
        public unsafe void set_imagebox(C_imagebox_t* item)
        {
            trace.add_trace("objectid : " + (*item).objectid);
            trace.add_trace("anchorid : " + (*item).anchorid);
            if (objects.Contains((*item).objectid))
            {
                ((NOEImageBox)objects[(*item).objectid]).x = (*item).x;
                trace.add_trace("x : " + (*item).x);
                ((NOEImageBox)objects[(*item).objectid]).y = (*item).y;
                trace.add_trace("y : " + (*item).y);
                ((NOEImageBox)objects[(*item).objectid]).w = (*item).w;
                trace.add_trace("w : " + (*item).w);
                ((NOEImageBox)objects[(*item).objectid]).h = (*item).h;
                trace.add_trace("h : " + (*item).h);
                ((NOEImageBox)objects[(*item).objectid]).format = (*item).format;
                // This line tags the format value as icon, and the one below tags size as grid, so
                // those are the tags to search for in the trace.
                trace.add_trace("icon : " + (*item).format);
                ((NOEImageBox)objects[(*item).objectid]).visible = (*item).visible;
                trace.add_trace("visible : " + (*item).visible);
                ((NOEImageBox)objects[(*item).objectid]).size = (*item).size;
                trace.add_trace("grid : " + (*item).size);
                ((NOEImageBox)objects[(*item).objectid]).data = (*item).data;
                ((NOEImageBox)objects[(*item).objectid]).append = (*item).append;
                ((NOEImageBox)objects[(*item).objectid]).uri = get_uni_string((*item).uri);
                trace.add_trace("---------------------------");
                if (blind_option)
                {
                    if ((*item).visible) 
                        Refresh();
                }
                else
                {
                    Refresh();
                }
            }
        }

        /*
         * Function:		set_leds
         * Description:	update leds attributes
         * Return:		void
         */
        public unsafe void set_leds(C_leds_t* item)
        {

            trace.add_trace("objectid: " + (*item).objectid);
            if (objects.Contains((*item).objectid))
            {
                ((NOELeds)objects[(*item).objectid]).onoff = (*item).onoff;
                ((NOELeds)objects[(*item).objectid]).count = (*item).count;
                // Six item slots are gathered by position. As in set_dialogbox, clear() drops
                // earlier items and a count above six stops at six. No repaint is requested after
                // LED changes.
                s_leds_item[] elements = new s_leds_item[] { (*item).item1, (*item).item2, (*item).item3, (*item).item4, (*item).item5, (*item).item6 };
                ((NOELeds)objects[(*item).objectid]).clear();
                for (int i = 0; i < (*item).count && i < elements.Length; ++i)
                {
                    ((NOELeds)objects[(*item).objectid]).insertItem((byte)i, elements[i].mode, elements[i].color);
                }
            }
        }

        /*
         * Function:		set_keyboardcontext
         * Description:	update keyboard context attributes
         * Return:		void
         */
        public unsafe void set_keyboardcontext(C_keyboard_context_t* item)
        {
            trace.add_trace("objectid : " + (*item).objectid);
            if (objects.Contains((*item).objectid))
            {
                ((NOEKeyboardContext)objects[(*item).objectid]).ownership = (*item).ownership;
                ((NOEKeyboardContext)objects[(*item).objectid]).eventmode = (*item).eventmode;
                ((NOEKeyboardContext)objects[(*item).objectid]).numpad_ownership = (*item).numpad_ownership;
                ((NOEKeyboardContext)objects[(*item).objectid]).navigator_ownership = (*item).navigator_ownership;
                ((NOEKeyboardContext)objects[(*item).objectid]).telephony_ownership = (*item).telephony_ownership;
                ((NOEKeyboardContext)objects[(*item).objectid]).sofkeys_ownership = (*item).softkeys_ownership;
                ((NOEKeyboardContext)objects[(*item).objectid]).progkeys_ownership = (*item).progkeys_ownership;
                ((NOEKeyboardContext)objects[(*item).objectid]).alphakeys_ownership = (*item).alphakeys_ownership;
                ((NOEKeyboardContext)objects[(*item).objectid]).numpad_eventmode = (*item).numpad_eventmode;
                // The 78 item slots of the incoming structure are gathered by position; insertItem
                // takes the index as a byte, which holds every index up to 77.
                s_keyboard_context_item[] elements = new s_keyboard_context_item[] {(*item).item1, (*item).item2,
                                                                                    (*item).item3, (*item).item4,
                                                                                    (*item).item5, (*item).item6,
                                                                                    (*item).item7, (*item).item8,
                                                                                    (*item).item9, (*item).item10,
                                                                                    (*item).item11, (*item).item12,
                                                                                    (*item).item13, (*item).item14,
                                                                                    (*item).item15, (*item).item16,
                                                                                    (*item).item17, (*item).item18,
                                                                                    (*item).item19, (*item).item20,
                                                                                    (*item).item21, (*item).item22,
                                                                                    (*item).item23, (*item).item24,
                                                                                    (*item).item25, (*item).item26,
                                                                                    (*item).item27, (*item).item28,
                                                                                    (*item).item29, (*item).item30,
                                                                                    (*item).item31, (*item).item32,
                                                                                    (*item).item33, (*item).item34,
                                                                                    (*item).item35, (*item).item36,
                                                                                    (*item).item37, (*item).item38,
                                                                                    (*item).item39, (*item).item40,
                                                                                    (*item).item41, (*item).item42,
                                                                                    (*item).item43, (*item).item44,
                                                                                    (*item).item45, (*item).item46,
                                                                                    (*item).item47, (*item).item48,
                                                                                    (*item).item49, (*item).item50,
                                                                                    (*item).item51, (*item).item52,
                                                                                    (*item).item53, (*item).item54,
                                                                                    (*item).item55, (*item).item56,
                                                                                    (*item).item57, (*item).item58, (*item).item59,
                                                                                    (*item).item60,(*item).item61,
                                                                                    (*item).item62,(*item).item63,
                                                                                    (*item).item64,(*item).item65,
                                                                                    (*item).item66,(*item).item67,
                                                                                    (*item).item68,(*item).item69,
                                                                                    (*item).item70,(*item).item71,
                                                                                    (*item).item72,(*item).item73,
                                                                                    (*item).item74,(*item).item75,
                                                                                    (*item).item76,(*item).item77,
                                                                                    (*item).item78  };
                ((NOEKeyboardContext)objects[(*item).objectid]).clear();
                // With a count above 78 the loop stops at the last slot. Because the context was
                // cleared just before, slots at or past count leave no entry.
                for (int i = 0; i < (*item).count && i < elements.Length; ++i)
                {
                    ((NOEKeyboardContext)objects[(*item).objectid]).insertItem((byte)i, elements[i].key_ownership, elements[i].key_eventmode);
                }
                trace.add_trace("---------------------------");
                // Repaints unconditionally, like set_telephonicboxitem.
                Refresh();
            }
        }

        /*
         * Function:		set_screen
         * Description:	update screen attributes
         * Return:		void
         */
        public unsafe void set_screen(C_screen_t* item)
        {
            trace.add_trace("objectid: " + (*item).objectid);
            // The screen widget keeps the raw address of the incoming structure in unsafe_item
            // instead of copying its fields, so any later read through unsafe_item depends on that
            // structure still being in place. Only clearscreen is copied as a value, and no
            // repaint follows.
            if (objects.Contains((*item).objectid))
            {
                ((NOEScreen)objects[(*item).objectid]).unsafe_item = (IntPtr)item;
                ((NOEScreen)objects[(*item).objectid]).clearscreen = (*item).clearscreen;
            }
        }
        /// <summary>
        /// Sets the UI culture of the calling thread from the initLang code in the INIT section of
        /// MyPhoneIPDesktop.ini. The attribute demands full trust of callers where code access
        /// security is enforced.
        /// </summary>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public static void setCurrentLanguage()
        {
            // The variable is joined to the file name with no separator in between, so it must end
            // with one. If it is unset, the null concatenates as an empty string and the bare file
            // name is used.
            String LOC = System.Environment.GetEnvironmentVariable("INI_LOCATION");            
            // This static method opens its own IniFile rather than using the instance ini field
            // that set_textbox reads.
            IniFile ini = new IniFile(LOC + "MyPhoneIPDesktop.ini");
            CultureInfo ci;
            // Codes map 5 to fr-FR, 11 to de-DE, 15 to es-ES, 6 to it-IT and 12 to pt-PT, and any
            // other value gives en-US. For example, "11" selects de-DE, while "7" falls through
            // every test to en-US.
            String szLang = ini.IniReadValue("INIT", "initLang");
            if (szLang.Equals("5"))
            {                
                ci = CultureInfo.CreateSpecificCulture("fr-FR");
            }
            else if (szLang.Equals("11"))
            {                
                ci = CultureInfo.CreateSpecificCulture("de-DE");
            }
            else if (szLang.Equals("15")){
                ci = CultureInfo.CreateSpecificCulture("es-ES");
            }
            else if (szLang.Equals("6"))
            {
                ci = CultureInfo.CreateSpecificCulture("it-IT");
            }
            else if (szLang.Equals("12"))
            {
                ci = CultureInfo.CreateSpecificCulture("pt-PT");
            }
            else // default is en-US
            {
                ci = CultureInfo.CreateSpecificCulture("en-US");
            }
            // Only CurrentUICulture changes, and only on the current thread. CurrentCulture, and
            // with it number and date formatting, stays as it was, and other threads keep their
            // own UI culture.
            Thread.CurrentThread.CurrentUICulture=ci;
        }
    }
}
