/*
 * Turns window messages at or above WM_USER into changes to the soft-phone control. These cover
 * link and connection states, call and RTP events, ringing, and the create, set and delete
 * commands that build the tree of screen objects kept in objects. Most object commands carry, in
 * LParam, a pointer to a native struct whose objectid and anchorid say which object is meant and
 * where it hangs. A create is carried out only when its anchor is already registered; otherwise
 * the error is logged and ReconnectIpDesktopSoftPhone is called. Caller name, number and
 * notification text are gathered from several kinds of boxes into shared fields as the messages go
 * by. After the switch, every message is passed on to base.WndProc.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Diagnostics;
using System.Resources;
using log4net;
using System.Data;
using Microsoft.Win32;
using ZalmeTro;
using NAudio.Wave;

using System.Runtime.CompilerServices;


namespace AlsaVo {
    public partial class NOEManager : System.Windows.Forms.UserControl,IRestServerCallback
    {
        /// <summary>
        /// Runs on the control's window thread for each incoming message. It is unsafe because most
        /// cases reinterpret LParam as a pointer to a native struct and read or write its fields in
        /// place. The struct type each case casts to is chosen by the message code alone, so sender
        /// and case must agree on the layout. No case returns early, so handled codes also reach
        /// base.WndProc at the end.
        /// </summary>
        protected override unsafe void WndProc(ref System.Windows.Forms.Message msg)
        {
            // The code is traced as an offset from WM_USER so it matches the message numbering
            // used by the sender; codes below WM_USER give a negative offset here.
            trace.add_trace("Receive msg callback: "+(msg.Msg- WM_USER));
            log.Debug(" --> mainua message: "+msg.Msg);
            // Called on each message, before any localized label is read through the resource
            // manager below, so whatever language it selects is in place for those lookups.
            setCurrentLanguage();
            // A new resource manager is built for every message. Only the link-state cases use it:
            // they read named keys under the current UI culture into ConnectDialogBox.label.
            ResourceManager rm = new ResourceManager("AlsaVo.Dic.Messages", Assembly.GetExecutingAssembly());
            // Codes below WM_USER skip the switch and go straight to base.WndProc. Codes at or
            // above it that match no case get only the trace and debug log above.
            if(msg.Msg>=WM_USER)
            {
		        switch (msg.Msg)
		        {
		            // The first group of codes only logs a failure or status name. None of them
		            // touches isConnected, the dialog or the screen objects.
		            case 1024:
                        {
                            trace.add_trace("SOCKET_FAILURE");
                                log.Info("SOCKET_FAILURE");
                            break;
                        }
		            case 1025:
                        {
                            log.Info("MEMORY_FAILURE");
                            break;
                        }
		            case 1026:
                        {
                            log.Info("TFTP_FAILURE");
                            break;
                        }
                    case 1027:
                        {
                            log.Info("TFTP_OK");
                            break;
                        }
                    case 1028:
                        {
                            log.Info("RTP_JITTER_ALARM");
                            break;
                        }
                    case 1029:
                        {
                            log.Info("RTP_FAILURE");
                            break;
                        }
                    case 1030:
                        {
                            log.Info("RTP_RESET");
                            break;
                        }
                    case 1031:
                        {
                            log.Info("RTP_NACK");
                            break;
                        }

                    case 1199:
                        {
                            log.Info("UA_AUDIO_IDLE");
                            // Putting isSimpleCall back to 0 re-arms answer counting in
                            // UA_START_RTP for the next call.
                            isSimpleCall = 0;
                            // The call is over: the next one takes its type from RING or START_TONE.
                            currentCallType = 0;
                            break;
                        }
                    case 1200:
                        {
                            log.Info("UA_START_RTP");
                            // rtpStarted follows UA_START_RTP and UA_STOP_RTP only, and it is set
                            // whether or not an answer is counted below.
                            rtpStarted = true;
                            // An answer is counted once per call. Call type 1, set by RING, with
                            // isSimpleCall 0 or 2 counts an incoming answer. Type 2, set by
                            // START_TONE, with isSimpleCall 0 counts an outgoing one. Both
                            // branches set isSimpleCall to 1, so a later START_RTP in the same
                            // call adds nothing until UA_AUDIO_IDLE resets it. Example: RING,
                            // START_RTP, STOP_RTP, START_RTP raises incomingCallAnsweredNb by 1,
                            // not 2.
                            if (currentCallType == 1 && ( isSimpleCall == 0 || isSimpleCall == 2) ) {
                                incomingCallAnsweredNb++;
                                log.Info("   -->|  incoming_call ANSWERED: " + incomingCallAnsweredNb);
                                isSimpleCall = 1;
                            }
                            else if (currentCallType == 2 &&  isSimpleCall == 0) {
                                outgoingCallAnsweredNb++;
                                log.Info("   <--|  outgoing_call ANSWERED: " + outgoingCallAnsweredNb);
                                isSimpleCall = 1;
                            }
                            break;
                        }

                    case 1201:
                        {
                            log.Info("UA_STOP_RTP");
                            rtpStarted = false;
                            break;
                        }
                    case 1202:
                        {
                            // WParam is narrowed to its low byte and only logged. Playing and
                            // stopping the ringer is driven by the RING and RING_STOP codes.
                            byte ring = (byte)msg.WParam;
                            log.Info("UA_RING_ON_OFF ring:" + ring);
                            break;
                        }
                    case 1203:
                        {
                            log.Info("UA_START_TONE");
                            // A tone heard before any ring is an outgoing call's.
                            if (currentCallType == 0)
                                currentCallType = 2;
                            break;
                        }
                    case 1204:
                        {
                            log.Info("UA_STOP_TONE");
                            break;
                        }

                        

                    case 1032:
                        {
                            // UA_LINK_UP and UA_LINK_DOWN only flip isConnected. They do none of
                            // the dialog or screen teardown that the state codes below perform.
                            log.Info("UA_LINK_UP");
                            isConnected = true;
                            break;
                        }
                    case 1033:
                        {
                            log.Info("UA_LINK_DOWN");
                            isConnected = false;
                            break;
                        }
                    case 1053:
                        {
                            log.Info("received a RING");
                            // The call is marked incoming before the ringer starts. A following
                            // START_TONE then leaves the type alone, and START_RTP counts an
                            // incoming answer.
                            currentCallType = 1;
                            // WParam is the melody type: 0 Ringing/Sound, 1 Ringing/externalSound, 2 the default file.
                            RingingManager.Instance().melodyType = (int)msg.WParam;
                            RingingManager.Instance().PlayRingerOnConfiguredDevices();
                            break;
                        }
                    case 1054:
                        {
                            log.Info("received a RING_STOP");
                            RingingManager.Instance().StopRingingOnAllDevices();
                            // Stop returns early when no device played, so the temporary ringer file is removed
                            // here too; the next RING then chooses its file anew.
                            RingingManager.Instance().RemoveTempRingerFiles();
                            RingingManager.Instance().ringingFileName = null;
                            break;
                        }
                    case 1044:
                        {
                            // These START_RTP and STOP_RTP codes are only logged. rtpStarted is
                            // driven by UA_START_RTP and UA_STOP_RTP above.
                            log.Info("received a START_RTP");
                            break;
                        }
                    case 1045:
                        {
                            log.Info("received a STOP_RTP");
                            break;
                        }

                    case 1037:
                        {
                            log.Info("State Resetting");
                           
                            // Reset, disconnect and Ethernet link down share one teardown. It
                            // shows the localized state in the connect dialog, disposes the
                            // children of cs and ps, clears the AOM keyboard content and removes
                            // the control. It then shows cs, hides ps, gives ownership to
                            // NOEContext.CS, clears isConnected and the attempt counter, and
                            // repaints.
                            ConnectDialogBox.label = rm.GetString(LINK_RESETTING, Thread.CurrentThread.CurrentUICulture);
                            ConnectDialogBox.visible = true;
                             // Both containers are emptied here, so the next session has to
                             // rebuild the screen through create messages, each of which needs its
                             // anchor registered.
                             cs.disposeChildren();
                             ps.disposeChildren();
                             AomUserControl.reset_aomKeyboardContent();
                             getStaticThis().remove_control();
                           
                          
                            // The CS side is left visible and ps hidden, and context.ownership is
                            // set to match. Only a later context message changes ownership again.
                            cs.visible = true;
                            ps.visible = false;
                            context.ownership = NOEContext.CS;
                            isConnected = false;
                            // Clearing connectionCounterAttemps here makes the next CONNECTING
                            // message count from one again.
                            connectionCounterAttemps = 0;
                            Refresh();
                           
                           

                            break;
                        }


                    case 1036:
                        {
                            log.Info("State Disconnected");
                           
                            // Same teardown as the resetting case above; only the label key
                            // differs, and isConnected is cleared after the counter rather than
                            // before.
                            ConnectDialogBox.label = rm.GetString(LINK_DISCONNECTED, Thread.CurrentThread.CurrentUICulture);
                            ConnectDialogBox.visible = true;
                             cs.disposeChildren();
                             ps.disposeChildren();
                             AomUserControl.reset_aomKeyboardContent();
                             getStaticThis().remove_control();
                           
                          
                            cs.visible = true;
                            ps.visible = false;
                            context.ownership = NOEContext.CS;
                            connectionCounterAttemps = 0;
                            isConnected = false;
                            
                            Refresh();
                           
                            break;
                        }

                    case 1206:
                        {
                            // LParam chooses the text: 0 shows PHONE_EXITING, and any other value
                            // shows PHONE_RESTARTING. Unlike the link states, nothing is disposed
                            // here. Monitor change listening is stopped and the dialog is
                            // repainted.
                            IntPtr res = msg.LParam;
                            int rest = res.ToInt32();
                            log.Info("State Exiting" + rest);
                            if (rest == 0)
                            {
                                ConnectDialogBox.label = rm.GetString(PHONE_EXITING, Thread.CurrentThread.CurrentUICulture);
                            }
                            else
                            {
                                ConnectDialogBox.label = rm.GetString(PHONE_RESTARTING, Thread.CurrentThread.CurrentUICulture);
                            }
                            ConnectDialogBox.visible = true;
                            StopListeningToMonitorChanges();
                            Refresh();
                            break;
                        }


                    case 1042:
                        {
                            log.Info("State Connecting");
                            
                            // The label is reassigned from the resource on every CONNECTING
                            // message, so the attempt suffix below replaces the previous one
                            // instead of piling up.
                            ConnectDialogBox.label = rm.GetString(LINK_CONNECTING, Thread.CurrentThread.CurrentUICulture);
                            IntPtr res = msg.WParam;
                            int rest = res.ToInt32();
                            // A WParam of 1 leaves the counter as it is; any other value counts an
                            // attempt. From the second attempt on, the ST_ATTEMPT text, the count
                            // and a closing parenthesis are appended. Example: after a reset,
                            // three messages with WParam 0 give counter 3 and label
                            // LINK_CONNECTING text + ST_ATTEMPT text + "3)". The first of them
                            // shows the plain text.
                            if (rest != 1) {
                                connectionCounterAttemps++;
                                if (connectionCounterAttemps > 1) {
                                    ConnectDialogBox.label += rm.GetString(ST_ATTEMPT, Thread.CurrentThread.CurrentUICulture) + connectionCounterAttemps + ")";
                                }
                            }
                            ConnectDialogBox.visible = true;

                            // isConnected stays false for the whole connecting phase; only the
                            // connected case or UA_LINK_UP sets it back to true.
                            isConnected = false;

                            Refresh();
                            break;
                        }

                    case 1043:
                        {
                            log.Info("Connected");
                            
                            // Connected empties and hides the dialog, clears the AOM keyboard
                            // content and resets the attempt counter. Unlike the other states, it
                            // disposes nothing; the screen objects arrive afterwards through the
                            // create messages.
                            ConnectDialogBox.label = "";
                            AomUserControl.reset_aomKeyboardContent();
                            ConnectDialogBox.visible = false;
                            connectionCounterAttemps = 0;
                            isConnected = true;
                            break;
                        }


                    case 1175:
                        {
                            try {
                                // Clears test_ring_call, which the textbox handlers set when
                                // caller data arrives.
                                test_ring_call = false;
                                
                            }
                            catch (Exception e)
                            { }
                            break;
                        }


                    case 1038:
                        {
                            log.Info("Ethenet Link down");
                            
                            // Ethernet link down runs the same teardown as reset and disconnect,
                            // with the LINK_DOWN label.
                            ConnectDialogBox.label = rm.GetString(LINK_DOWN, Thread.CurrentThread.CurrentUICulture);
                            ConnectDialogBox.visible = true;
                             cs.disposeChildren();
                             ps.disposeChildren();
                             AomUserControl.reset_aomKeyboardContent();
                             getStaticThis().remove_control();
                           
                          
                            cs.visible = true;
                            ps.visible = false;
                            context.ownership = NOEContext.CS;
                            connectionCounterAttemps = 0;
                            isConnected = false;
                            
                            Refresh();
                            break;
                        }


                    case 1055:
                        {
                           IntPtr res = msg.LParam;
                            // The struct is read and written through this pointer. Any field the
                            // case changes is therefore changed in the sender's memory too.
                            C_actionbox_t* c_actionbox = (C_actionbox_t*)res.ToPointer();
                            // A create goes ahead only when its anchor is already in objects, so
                            // each parent must be created before its children.
                            if (objects.Contains(c_actionbox->anchorid))
                            {
                                // Create cases register the object first and configure it second.
                                // addObject makes it reachable as objects[objectid], which the
                                // inputbox, dialog box, datebox and timer box cases rely on right
                                // after the call.
                                addObject(new NOEActionBox(c_actionbox->objectid, c_actionbox->anchorid));
                                trace.add_trace("created an actionbox");
                                set_actionbox(c_actionbox);
                                // Objects 4688 and 4704 get a second action box on the PS side.
                                // The struct is briefly rewritten to anchor PS_OBJECTID with
                                // objectid PS_ACTIONBOX1250 (for 4688) or PS_ACTIONBOX1260 (for
                                // 4704). That copy is added and configured, and then the fields
                                // are set back. Example: objectid 4688 under anchor A creates 4688
                                // under A and PS_ACTIONBOX1250 under PS_OBJECTID.
                                if(c_actionbox->objectid == 4688 || c_actionbox->objectid == 4704)
                                {
                                        UInt16 f_savedObjId = c_actionbox->objectid;
                                        c_actionbox->anchorid = PS_OBJECTID;
                                        if(c_actionbox->objectid == 4688)
                                            
                                        {
                                            c_actionbox->objectid = PS_ACTIONBOX1250;
                                        }
                                        
                                        else
                                        {
                                            c_actionbox->objectid = PS_ACTIONBOX1260;
                                        }

                                        addObject(new NOEActionBox(c_actionbox->objectid, c_actionbox->anchorid));
                                        set_actionbox(c_actionbox);
                                        // The entry anchor is not saved: anchorid comes back as
                                        // CS_OBJECTID whatever it held on entry. objectid gets its
                                        // saved value back before the trace below.
                                        c_actionbox->anchorid = CS_OBJECTID;
                                        c_actionbox->objectid = f_savedObjId;
                                    
                                }
                                trace.add_trace("object " + c_actionbox->objectid + " created");
                            }
                            else
                            {
                                // A create whose anchor is missing is not attempted. The error is
                                // logged and ReconnectIpDesktopSoftPhone is called, which is how
                                // every create case in this switch answers a missing anchor.
                                log.Error("CREATE ACTIONBOX :  without anchorid " + c_actionbox->anchorid + "for object :" + c_actionbox->objectid);
                                ReconnectIpDesktopSoftPhone();
                            }
                            break;
                        }
                    case 1062:
                        {
                            IntPtr res = msg.LParam;
                            C_actionbox_t* c_actionbox = (C_actionbox_t*)res.ToPointer();
                            trace.add_trace("settings parameters on actionbox");
                            set_actionbox(c_actionbox);
                            // A set for 4688 or 4704 repeats the same field swap, so the PS copy
                            // receives the same properties. Only set_actionbox runs for the copy;
                            // no object is added, and the fields end as objectid restored and
                            // anchorid CS_OBJECTID.
                            if (c_actionbox->objectid == 4688 || c_actionbox->objectid == 4704)
                            {
                                UInt16 f_savedObjId = c_actionbox->objectid;
                                c_actionbox->anchorid = PS_OBJECTID;
                                if (c_actionbox->objectid == 4688)
                                            
                                {
                                    c_actionbox->objectid = PS_ACTIONBOX1250;
                                }
                                
                                else
                                {
                                    c_actionbox->objectid = PS_ACTIONBOX1260;
                                }
                                set_actionbox(c_actionbox);
                                c_actionbox->anchorid = CS_OBJECTID;
                                c_actionbox->objectid = f_savedObjId;
                                    
                            }
                            trace.add_trace("object " + c_actionbox->objectid + " properties set");
                            break;
                        }
                    case 1097:
                        {
                            IntPtr res = msg.LParam;
                            C_actionbox_t* c_actionbox = (C_actionbox_t*)res.ToPointer();
                            trace.add_trace("delete actionbox : id = " + c_actionbox->objectid);
                            // The original is removed first and then its PS copy. objectid is not
                            // restored in this case, so for 4688 and 4704 the final trace reports
                            // the copy's id.
                            removeObject(c_actionbox->objectid);
                            if (c_actionbox->objectid == 4688 || c_actionbox->objectid == 4704)
                            {
                                if (c_actionbox->objectid == 4688)
                                            
                                {
                                    c_actionbox->objectid = PS_ACTIONBOX1250;
                                }
                                
                                else
                                {
                                    c_actionbox->objectid = PS_ACTIONBOX1260;
                                }
                                removeObject(c_actionbox->objectid);
                                    
                            }
                            trace.add_trace("object " + c_actionbox->objectid + " deleted");
                            break;
                        }
  
		            case 1056:
		            {
                        IntPtr res = msg.LParam;
                        C_framebox_t* c_framebox = (C_framebox_t*)res.ToPointer();
                        // Framebox 4112 is attached to SCREEN_OBJECTID whatever anchor the sender
                        // gave. The rewrite comes before the anchor check, so that check is made
                        // against the screen object.
                        if (c_framebox->objectid == 4112)
                        {
                            c_framebox->anchorid = SCREEN_OBJECTID;
                        }
                        if (objects.Contains(c_framebox->anchorid))
                        { 
                            addObject(new NOEFrameBox(c_framebox->objectid,c_framebox->anchorid)); 
                            trace.add_trace("created a framebox");
                            set_framebox(c_framebox);
                            trace.add_trace("object "+c_framebox->objectid+" created"); }
                        else
			            { 
                            log.Error("CREATE FRAMEBOXBOX :  without anchorid " + c_framebox->anchorid + "for object :" + c_framebox->objectid);
                            ReconnectIpDesktopSoftPhone();
                        }
			            break;
		            }
		            case 1063:
		            {
                        IntPtr res = msg.LParam;
                        C_framebox_t* c_framebox = (C_framebox_t*)res.ToPointer();
			            trace.add_trace("setting parameters on framebox");
                        // Set and delete commands do not look in objects first. They pass the
                        // struct to the setter, or the id to removeObject, directly.
                        set_framebox(c_framebox);
			            trace.add_trace("object "+c_framebox->objectid+" properties set");
			            break;
		            }
		            case 1080:
		            {
                        IntPtr res = msg.LParam;
                        C_framebox_t* c_framebox = (C_framebox_t*)res.ToPointer();
			            trace.add_trace("delete framebox : id = "+c_framebox->objectid);
			            removeObject(c_framebox->objectid);
			            trace.add_trace("delete framebox (id = "+c_framebox->objectid+")deleted");
			            break;
		            }

		            case 1057:
		            {
                        IntPtr res = msg.LParam;
                        C_tabbox_t* c_tabbox = (C_tabbox_t*)res.ToPointer();
                        if (objects.Contains(c_tabbox->anchorid))
                        { 
                            addObject(new NOETabBox(c_tabbox->objectid,c_tabbox->anchorid));
                            trace.add_trace("created a tabbox");
                            set_tabbox(c_tabbox);
                            trace.add_trace("object "+c_tabbox->objectid+" created");
                        }
			            else
			            {
                            log.Error("CREATE TABBOXBOX :  without anchorid " + c_tabbox->anchorid + "for object :" + c_tabbox->objectid);
                            ReconnectIpDesktopSoftPhone();
			            }
			            break;
		            }
		            case 1064:
		            {
                        IntPtr res = msg.LParam;
                        C_tabbox_t* c_tabbox = (C_tabbox_t*)res.ToPointer();
			            trace.add_trace("setting parameters on tabbox");
                        set_tabbox(c_tabbox);
			            trace.add_trace("object "+c_tabbox->objectid+" properties set");
			            break;
		            }
		            
		            case 1103:
		            {
                        IntPtr res = msg.LParam;
                        C_tabbox_t* c_tabbox = (C_tabbox_t*)res.ToPointer();
                        trace.add_trace("delete tabbox : id = "+c_tabbox->objectid);
			            removeObject(c_tabbox->objectid);
			            trace.add_trace("delete tabbox (id = "+c_tabbox->objectid+")deleted");
			            break;
		            }
                    case 1069:
                        {
                            IntPtr res = msg.LParam;
                            C_headerbox_t* c_headerbox = (C_headerbox_t*)res.ToPointer();
                            if (objects.Contains(c_headerbox->anchorid))
                            {
                                addObject(new NOEHeaderBox(c_headerbox->objectid, c_headerbox->anchorid));
                                trace.add_trace("created a headerbox");
                                set_headerbox(c_headerbox);
                                trace.add_trace("object " + c_headerbox->objectid + " created");
                            }
                            else
                            {
                                log.Error("CREATE HEADERBOX :  without anchorid " + c_headerbox->anchorid + "for object :" + c_headerbox->objectid);
                                ReconnectIpDesktopSoftPhone();
                            }
                            break;
                        }
                    case 1070:
                        {
                            IntPtr res = msg.LParam;
                            C_headerbox_t* c_headerbox = (C_headerbox_t*)res.ToPointer();
                            trace.add_trace("setting parameters on headerbox");
                            set_headerbox(c_headerbox);
                            trace.add_trace("object " + c_headerbox->objectid + " properties set");
                            break;
                        }

                    case 1079:
                        {
                            IntPtr res = msg.LParam;
                            C_headerbox_t* c_headerbox = (C_headerbox_t*)res.ToPointer();
                            trace.add_trace("delete headerbox : id = " + c_headerbox->objectid);
                            removeObject(c_headerbox->objectid);
                            trace.add_trace("object " + c_headerbox->objectid + " deleted");
                            break;
                        }

		            case 1081:
		            {
                        IntPtr res = msg.LParam;
                        C_inputbox_t* c_inputbox = (C_inputbox_t*)res.ToPointer();
                        if (objects.Contains(c_inputbox->anchorid))
                        { 
                            // The input box receives its mask and value strings from the struct at
                            // construction. Right after registration its inner inputBox is
                            // parented to this control before set_inputbox runs. A missing anchor
                            // is logged at Info level here but still triggers the reconnect.
                            addObject(new NOEInputBox(c_inputbox->objectid,c_inputbox->anchorid, get_uni_string(c_inputbox->mask), get_uni_string(c_inputbox->value))); 
                            (objects[c_inputbox->objectid] as NOEInputBox).inputBox.Parent = this;
                            trace.add_trace("created a inputbox");
                            set_inputbox( c_inputbox);
                            trace.add_trace("object "+c_inputbox->objectid+" created");
                        }
			            else
			            {
                            log.Info("CREATE INPUTBOX :  without anchorid " + c_inputbox->anchorid + "for object :" + c_inputbox->objectid);
                            ReconnectIpDesktopSoftPhone();
			            }
			            break;
		            }
		            case 1082:
		            {
                        IntPtr res = msg.LParam;
                        C_inputbox_t* c_inputbox = (C_inputbox_t*)res.ToPointer();
			            trace.add_trace("setting parameters on inputbox");
                        set_inputbox(c_inputbox);
			            trace.add_trace("object "+c_inputbox->objectid+" properties set");
			            break;
		            }
		            case 1083:
		            {
                        IntPtr res = msg.LParam;
                        C_inputbox_t* c_inputbox = (C_inputbox_t*)res.ToPointer();
			            trace.add_trace("delete inputbox : id = "+c_inputbox->objectid);
			            removeObject(c_inputbox->objectid);
			            trace.add_trace("object "+c_inputbox->objectid+" deleted");	
			            break;
		            }
		            case 1084:
		            {
                        IntPtr res = msg.LParam;
                        C_checkbox_t* c_checkbox = (C_checkbox_t*)res.ToPointer();
                        if (objects.Contains(c_checkbox->anchorid))
                        { 
                            addObject(new NOECheckBox(c_checkbox->objectid,c_checkbox->anchorid));
                            trace.add_trace("created a checkbox");
                            set_checkbox(c_checkbox);
                            trace.add_trace("object "+c_checkbox->objectid+" created");
                        }
			            else {
                            log.Error("CREATE CHECKBOX :  without anchorid " + c_checkbox->anchorid + "for object :" + c_checkbox->objectid);
                            ReconnectIpDesktopSoftPhone();
                        }
			            break;
		            }
		            case 1085:
		            {
                        IntPtr res = msg.LParam;
                        C_checkbox_t* c_checkbox = (C_checkbox_t*)res.ToPointer();
			            trace.add_trace("setting parameters on checkbox");
                        set_checkbox(c_checkbox);
			            trace.add_trace("object "+c_checkbox->objectid+" properties set");
			            break;
		            }
		            case 1086:
		            {
                        IntPtr res = msg.LParam;
                        C_checkbox_t* c_checkbox = (C_checkbox_t*)res.ToPointer();
			            trace.add_trace("delete checkbox : id = "+c_checkbox->objectid);
			            removeObject(c_checkbox->objectid);
			            trace.add_trace("object "+c_checkbox->objectid+" deleted");	
			            break;
		            }

                    case 1058:
		            {
                        IntPtr res = msg.LParam;
                        C_listbox_t* c_listbox = (C_listbox_t*)res.ToPointer();
                        if (objects.Contains(c_listbox->anchorid))
                        { 
                            addObject(new NOEListBox(c_listbox->objectid,c_listbox->anchorid));
                            trace.add_trace("created a listbox");
                            set_listbox(c_listbox);
                            trace.add_trace("object "+c_listbox->objectid+" created");
                        }
			            else
			            {
                            log.Error("CREATE LISTBOX :  without anchorid " + c_listbox->anchorid + "for object :" + c_listbox->objectid);
                            ReconnectIpDesktopSoftPhone();
			            }
			            break;
		            }
		            case 1065:
		            {
                        IntPtr res = msg.LParam;
                        C_listbox_t* c_listbox = (C_listbox_t*)res.ToPointer();
			            trace.add_trace("setting parameters on listbox");
                        set_listbox(c_listbox);
			            trace.add_trace("object "+c_listbox->objectid+" properties set");
			            break;
		            }
		            case 1073:
		            {
                        IntPtr res = msg.LParam;
                        C_listbox_t* c_listbox = (C_listbox_t*)res.ToPointer();
			            trace.add_trace("delete listbox : id = "+c_listbox->objectid);
			            removeObject(c_listbox->objectid);
			            trace.add_trace("object "+c_listbox->objectid+" deleted");
			            break;
		            }
	


		            case 1059:
		            {
                        IntPtr res = msg.LParam;
                        C_actionlistbox_t* c_actionlistbox = (C_actionlistbox_t*)res.ToPointer();
                        if (objects.Contains(c_actionlistbox->anchorid))
                        {                
                            addObject(new NOEActionListBox(c_actionlistbox->objectid,c_actionlistbox->anchorid));
                            trace.add_trace("created a actionlistbox");
                            set_actionlistbox(c_actionlistbox);
                            trace.add_trace("object "+c_actionlistbox->objectid+" created");
                        }
			            else
			            {
                            log.Error("CREATE ACTIONLISTBOX :  without anchorid " + c_actionlistbox->anchorid + "for object :" + c_actionlistbox->objectid);
                            ReconnectIpDesktopSoftPhone();
			            }
			            break;
		            }
		            case 1066:
		            {
                        IntPtr res = msg.LParam;
                        C_actionlistbox_t* c_actionlistbox = (C_actionlistbox_t*)res.ToPointer();
			            trace.add_trace("setting parameters on actionlistbox");
                        set_actionlistbox(c_actionlistbox);
			            trace.add_trace("object "+c_actionlistbox->objectid+" properties set");
			            break;
		            }
		            case 1096:
		            {
                        IntPtr res = msg.LParam;
                        C_actionlistbox_t* c_actionlistbox = (C_actionlistbox_t*)res.ToPointer();
			            trace.add_trace("delete actionlistbox : id = "+c_actionlistbox->objectid);
			            removeObject(c_actionlistbox->objectid);
			            trace.add_trace("object "+c_actionlistbox->objectid+" deleted");
                        // Deleting an action list box is the only object delete in this switch
                        // that is followed by an immediate Refresh.
                        Refresh();
			            break;
		            }

		            case 1071:
		            {
                        IntPtr res = msg.LParam;
                        C_dialogbox_t* c_dialogbox = (C_dialogbox_t*)res.ToPointer();
                        if (objects.Contains(c_dialogbox->anchorid))
			            {
                            // The label goes to callerName for OXE_CALLER_NAME_OBJID,
                            // OXO_CALLER_OBJID and OXO_DIALOGBOX_CALLER_OBJID, to callerNumber for
                            // OXE_CALLER_NUMBER_OBJID, and to notificationMsg for
                            // OXE_SUPERVISION_OBJID. Other ids leave all three fields unchanged.
                            // Unlike the textbox create, this does not read PBX_TYPE.
                            UInt16 id = c_dialogbox->objectid;
                            log.Debug("NOE_MSG_CREATE_DIALOGBOX id = " + id);
                            if (id == OXE_CALLER_NAME_OBJID || id == OXO_CALLER_OBJID || id == OXO_DIALOGBOX_CALLER_OBJID)
                                callerName = get_uni_string(c_dialogbox->label);
                            else if(id == OXE_CALLER_NUMBER_OBJID)
                                callerNumber = get_uni_string(c_dialogbox->label);
                            
                            else if(id == OXE_SUPERVISION_OBJID)
                            {
                                try
                                {
                                    notificationMsg = get_uni_string(c_dialogbox->label);
                                }
                                catch (Exception e) {
                                    log.Info("exception in getting notificationMsg during NOE_MSG_CREATE_DIALOGBOX");
                                }
                            }
                            log.Info("received message NOE_MSG_CREATE_DIALOGBOX(" + callerName + ", " + callerNumber + "," + notificationMsg + ")");

                            // The external-call check runs after the id-based capture and for any
                            // id, so a matching label overrides it. The number becomes "External
                            // Call", and name and notification are emptied. The textbox create and
                            // set cases end with the same override.
                            if (isExternalCall(get_uni_string(c_dialogbox->label)))
                            {
                                callerNumber = "External Call";
                                callerName = "";
                                notificationMsg = "";
                            }
                            // createcontext is taken from WParam, narrowed to a Byte, and stored
                            // on the registered box before set_dialogbox runs. The timer box
                            // create does the same.
                            addObject(new NOEDialogBox(c_dialogbox->objectid,c_dialogbox->anchorid));
                            trace.add_trace("created a dialogbox");
                            (objects[c_dialogbox->objectid] as NOEDialogBox).createcontext = (Byte)msg.WParam;
                            set_dialogbox(c_dialogbox);
                            trace.add_trace("object "+c_dialogbox->objectid+" created");
                        }
                        else
			            {
                            log.Error("CREATE DIALOGBOX :  without anchorid " + c_dialogbox->anchorid + "for object :" + c_dialogbox->objectid);
                            ReconnectIpDesktopSoftPhone();
                        }
			            break;
		            }
		            case 1072:
		            {
                        IntPtr res = msg.LParam;
                        C_dialogbox_t* c_dialogbox = (C_dialogbox_t*)res.ToPointer();
			            trace.add_trace("setting parameters on dialogbox");
                        set_dialogbox(c_dialogbox);
			            trace.add_trace("object "+c_dialogbox->objectid+" properties set");
			            break;
		            }
		            case 1098:
		            {
                        IntPtr res = msg.LParam;
                        C_dialogbox_t* c_dialogbox = (C_dialogbox_t*)res.ToPointer();
			            trace.add_trace("delete dialogbox : id = "+c_dialogbox->objectid);
			            removeObject(c_dialogbox->objectid);
			            trace.add_trace("object "+c_dialogbox->objectid+" deleted");
			            break;
		            }

		            case 1060:
		            {
                        IntPtr res = msg.LParam;
                        C_textbox_t* c_textbox = (C_textbox_t*)res.ToPointer();
                        log.Debug("received msg NOE_MSG_CREATE_TEXTBOX, notifToCreate is " + notifToCreate);
			            
                        trace.add_trace("created a textbox");
                        if (objects.Contains(c_textbox->anchorid))
			            {
                             log.Info("received message NOE_MSG_CREATE_TEXBOX  str=" + get_uni_string(c_textbox->label));
                        
                            // Text boxes fill caller fields only when the PBX_TYPE environment
                            // variable equals OXO_TYPE. On other PBX types the box is still
                            // created and only the external-call override below can change the
                            // fields.
                            if (System.Environment.GetEnvironmentVariable("PBX_TYPE") == OXO_TYPE)
                            {
                                UInt16 id = c_textbox->objectid;
                            
                                if ( id == OXO_CALLER_OBJID)
                                {
                                    callerName = get_uni_string(c_textbox->label);
                                    // A caller name in OXO_CALLER_OBJID sets test_ring_call, which
                                    // stays true until message 1175 clears it.
                                    test_ring_call = true;
                                }
                                else if(id == OXO_INITIAL_CALLER_OBJID)
                                {
                                    callerNumber = get_uni_string(c_textbox->label);
                                }
                                else if(id == OXO_SUPERVISION_OBJID)
                                {
                                    try
                                    {
                                        notificationMsg = get_uni_string(c_textbox->label);
                                    }
                                    catch (Exception e) {
                                        log.Info("exception in getting notificationMsg during NOE_MSG_CREATE_TEXTBOX");
                                    }
                                }
                            
                                trace.add_trace("received message NOE_MSG_CREATE_TEXTBOX(" + callerName + ", " + callerNumber + "," + notificationMsg + ")");
                           }
						
                            if (isExternalCall(get_uni_string(c_textbox->label)))
                            {
                                callerNumber = "External Call";
                                callerName = "";
                                notificationMsg = "";
                            }
                            addObject(new NOETextBox(c_textbox->objectid,c_textbox->anchorid));
                            set_textbox(c_textbox);
                            trace.add_trace("object "+c_textbox->objectid+" created");
                        }
                        else
			            {
                            log.Error("CREATE TEXTBOX :  without anchorid " + c_textbox->anchorid + "for object :" + c_textbox->objectid);
                            ReconnectIpDesktopSoftPhone();
                        }
			            break;
		            }
		            case 1067:
		            {
                        log.Debug("received message NOE_MSG_SET_TEXTBOX, notifToCreate is " + notifToCreate);
                        IntPtr res = msg.LParam;
                        C_textbox_t* c_textbox = (C_textbox_t*)res.ToPointer();
                        trace.add_trace("set a textbox");
                        UInt16 id = c_textbox->objectid;
                        log.Debug("id = " + id);
                        
                        // Ids of both PBX types are matched here without reading PBX_TYPE, and
                        // each branch changes only its own field apart from the hidden-number
                        // case.
                        if (id == OXE_CALLER_NAME_OBJID || id == OXO_CALLER_OBJID)
                        {
                            callerName = get_uni_string(c_textbox->label);
                        }
                        else if (id == OXE_CALLER_NUMBER_OBJID || id == OXO_INITIAL_CALLER_OBJID)
                        {

                            // A hidden number box clears both callerNumber and notificationMsg,
                            // and test_ring_call is set either way. Example: a visible box
                            // labelled "1234" gives callerNumber "1234"; the same box hidden gives
                            // "" for both fields.
                            if ( c_textbox->visible )
                            callerNumber = get_uni_string(c_textbox->label);
                            else
                            {
                                callerNumber = "";
                                log.Info("NOE_MSG_SET_TEXTBOX, notificationMsg before clear it= " + notificationMsg);
                                notificationMsg = "";
                            }
                            log.Info("NOE_MSG_SET_TEXTBOX, callerNumber= " + callerNumber);
                            test_ring_call = true;
                            
                        }
                        else if (id == OXE_SUPERVISION_OBJID)
                        {
                            try
                            {
                                // The supervision text follows the box's visibility: shown text is
                                // copied, and a hidden box empties notificationMsg.
                                if (c_textbox->visible )
                                {
                                notificationMsg = get_uni_string(c_textbox->label);
                                }
                                else
                                {
                                    notificationMsg = "";
                                }
                                log.Info("NOE_MSG_SET_TEXTBOX, notificationMsg= " + notificationMsg);
                            }
                            catch (Exception e) {
                                log.Info("exception in getting notificationMsg during NOE_MSG_SET_TEXTBOX");
                            }
                        }
                        else if( id == 8480 )
                        {
                            string outOfServiceMsg;
                            log.Info("CRIPDSP-363===>NOE_MSG_SET_TEXTBOX check is Set is out of service");
                            outOfServiceMsg = get_uni_string(c_textbox->label);
                            trace.add_trace("Textlabel : check if set is HS ==>" + outOfServiceMsg);
                            // The label of object 8480 is shown as the connect dialog text only
                            // when no screen is built yet. That means cs and ps both exist with no
                            // children, 8480 itself is not registered, and PBX_TYPE is OXE_TYPE.
                            // In every other case the label reaches only the trace and
                            // set_textbox.
                            if (cs != null && cs.getChildrenCount() == 0 && ps != null && ps.getChildrenCount() == 0 && !objects.Contains(c_textbox->objectid) && System.Environment.GetEnvironmentVariable("PBX_TYPE") == OXE_TYPE)
                            {
                                ConnectDialogBox.label = outOfServiceMsg;
                                ConnectDialogBox.visible = true;
                                Refresh();
                            }
                           
                        }
                        log.Info("received message NOE_MSG_SET_TEXTBOX(" + callerName + ", " + callerNumber + "," + notificationMsg + ")");
						
                        if (isExternalCall(get_uni_string(c_textbox->label)))
                        {
                            callerNumber = "External Call";
                            callerName = "";
                            notificationMsg = "";
                        }
			            // set_textbox runs for every id after the caller fields are settled,
			            // including object 8480 whether or not the dialog was shown.
			            set_textbox(c_textbox);
			            trace.add_trace("object "+c_textbox->objectid+" properties set");
			            break;
		            }
		            case 1078:
		            {
                       
                        // The caller fields are logged before the box goes away and are not
                        // cleared by the delete.
                        log.Info("received message NOE_MSG_DELETE_TEXTBOX(" + callerName + ", " + callerNumber + "," + notificationMsg + ")");
                        
                        IntPtr res = msg.LParam;
                        C_textbox_t* c_textbox = (C_textbox_t*)res.ToPointer();
			            trace.add_trace("delete textbox : id = "+c_textbox->objectid);
			            removeObject(c_textbox->objectid);
			            trace.add_trace("object "+c_textbox->objectid+" deleted");	
			            break;
		            }

		            case 1074:
		            {
                        IntPtr res = msg.LParam;
                        C_telephonicbox_t* c_telephonicbox = (C_telephonicbox_t*)res.ToPointer();
                        if (objects.Contains(c_telephonicbox->anchorid))
                        {
                            trace.add_trace("created a telephonicbox");
                            addObject(new NOETelephonicBox(c_telephonicbox->objectid,c_telephonicbox->anchorid));
                            set_telephonicbox(c_telephonicbox);
                            trace.add_trace("object "+c_telephonicbox->objectid+" created");
                        }
			            else
			            {
                            log.Error("CREATE TELEPHONICBOXBOX :  without anchorid " + c_telephonicbox->anchorid + "for object :" + c_telephonicbox->objectid);
                            ReconnectIpDesktopSoftPhone();
			            }
			            break;
		            }
		            case 1075:
		            {
                        IntPtr res = msg.LParam;
                        C_telephonicbox_t* c_telephonicbox = (C_telephonicbox_t*)res.ToPointer();
			            trace.add_trace("set a telephonicbox");
                        set_telephonicbox(c_telephonicbox);
			            trace.add_trace("object "+c_telephonicbox->objectid+" properties set");
			            break;
		            }
		            case 1104:
		            {
                        IntPtr res = msg.LParam;
                        C_telephonicbox_t* c_telephonicbox = (C_telephonicbox_t*)res.ToPointer();
                        trace.add_trace("delete telephonicbox : id = "+c_telephonicbox->objectid);
			            removeObject(c_telephonicbox->objectid);
			            trace.add_trace("object "+c_telephonicbox->objectid+" deleted");
			            break;
		            }
		            case 1076:
		            {
                        IntPtr res = msg.LParam;
                        C_telephonicboxitem_t* c_telephonicboxitem = (C_telephonicboxitem_t*)res.ToPointer();
			            trace.add_trace("created a telephonicboxitem");
                        if (objects.Contains(c_telephonicboxitem->anchorid))
                        {
                            addObject(new NOETelephonicBoxItem(c_telephonicboxitem->objectid,c_telephonicboxitem->anchorid));
                            trace.add_trace("telephonicboxitem created");
                              log.Info("received NOE_MSG_CREATE_TELEPHONICBOX_ITEM  str=" + get_uni_string(c_telephonicboxitem->label));
                            // notificationMsg is cleared for every created item, before the PBX
                            // check. On OXE only a caller item with a third label part can set it
                            // again here.
                            notificationMsg = "";
                            if (System.Environment.GetEnvironmentVariable("PBX_TYPE") == OXE_TYPE)
                            {
                                UInt16 id = c_telephonicboxitem->objectid;
                                // Only items with ids from OXE_CALLER_TEL_IT_ID_MIN to
                                // OXE_CALLER_TEL_IT_ID_MAX, both ends included, carry caller data.
                                if (( id >= OXE_CALLER_TEL_IT_ID_MIN )&& (id <= OXE_CALLER_TEL_IT_ID_MAX) )
                                {
                                    string str = "";
                                    string strtodis = "";
                                    string[] strsplit;
                                   
                                   str = get_uni_string(c_telephonicboxitem->label);
                                    if(str != "")
                                    {
                                        strtodis = str;
                                        // The two-character sequences \R and \X become spaces, and
                                        // then the label is split on newlines. The second part,
                                        // when not empty, gives callerNumber with a leading space.
                                        // The third part, when not empty, gives notificationMsg.
                                        // Example: "Bob\n1234\nOn hold" gives " 1234" and "On
                                        // hold"; a one-part label changes neither field.
                                        strtodis = strtodis.Replace("\\R", " ");
                                        strtodis = strtodis.Replace("\\X", " ");
                                        strsplit = strtodis.Split('\n');
                                        if(strsplit.Length > 1)
                                        {
                                            strtodis = strsplit[1];
                                            if(strtodis !="")
                                            {
                                                callerNumber = " " + strtodis;
                                            }
                                        }
                                        if(strsplit.Length > 2)
                                        {
                                            strtodis = strsplit[2];
                                            if(strtodis != "")
                                            {
                                                notificationMsg = strtodis;
                                            }
                                        }
                                    }
                                    
                                  // getCallerForToaster is given the raw label, not the cleaned
                                  // text. It replaces callerName only when it returns something
                                  // non-empty; otherwise callerName keeps its earlier value.
                                  strtodis = getCallerForToaster(get_uni_string(c_telephonicboxitem->label));
                                    if(strtodis != "")
                                    {
                                            callerName = strtodis;
                                    }
                                }
                            }
                            log.Info("received message NOE_MSG_CREATE_TELEPHONICBOX_ITEM(" + callerName + ", " + callerNumber + "," + notificationMsg + ")");
                            set_telephonicboxitem(c_telephonicboxitem);
                            trace.add_trace("object "+c_telephonicboxitem->objectid+" created");
                        }
                            else
			            {
                            log.Error("CREATE TELEPHONICBOXITEM :  without anchorid " + c_telephonicboxitem->anchorid + "for object :" + c_telephonicboxitem->objectid);
                            ReconnectIpDesktopSoftPhone();
			            }
			            break;
		            }
		            case 1077:
		            {
                        IntPtr res = msg.LParam;
                        C_telephonicboxitem_t* c_telephonicboxitem = (C_telephonicboxitem_t*)res.ToPointer();
			            trace.add_trace("set a telephonicboxitem");
                        log.Info("received NOE_MSG_SET_TELEPHONICBOX_ITEM  str=" + get_uni_string(c_telephonicboxitem->label));
                        // On set, item labels are parsed only when PBX_TYPE equals OXO_TYPE and
                        // the id lies from OXO_CALLER_TEL_IT_ID_MIN to OXO_CALLER_TEL_IT_ID_MAX.
                        if (System.Environment.GetEnvironmentVariable("PBX_TYPE") == OXO_TYPE)
                        {
                            UInt16 id = c_telephonicboxitem->objectid;
                            if (( id >= OXO_CALLER_TEL_IT_ID_MIN )&& (id <= OXO_CALLER_TEL_IT_ID_MAX) )
                            {
                                string str = get_uni_string(c_telephonicboxitem->label);
                                string strtodis = "";
                                string[] strsplit;
                                // A label containing "<-" is read for the name only. After \R
                                // becomes a space, the second part, with \X turned into spaces,
                                // becomes callerName when not empty. Example: "<- in\nAlice" gives
                                // callerName "Alice"; a one-part label yields "" and leaves
                                // callerName unchanged.
                                if (str.Contains("<-"))
                                {
                                    strtodis = str;
                                    strtodis = strtodis.Replace("\\R", " ");
                                    strsplit = strtodis.Split('\n');
                                    strtodis = strsplit.Length > 1 ? strsplit[1] : "";
                                    strtodis = strtodis.Replace("\\X", " ");
                                    if(strtodis != "")
                                    {
                                        callerName = strtodis;
                                    }
                                }
                                else
                                {
                                    // Other labels are parsed as in the OXE create case, and
                                    // getCallerForToaster may then set callerName. notificationMsg
                                    // is not cleared first here, so a label with fewer than three
                                    // parts keeps the previous text.
                                    if(str != "")
                                    {
                                        strtodis = str;
                                        strtodis = strtodis.Replace("\\R", " ");
                                        strtodis = strtodis.Replace("\\X", " ");
                                        strsplit = strtodis.Split('\n');
                                        if(strsplit.Length > 1)
                                        {
                                            strtodis = strsplit[1];
                                            if(strtodis !="")
                                            {
                                                callerNumber = " " + strtodis;
                                            }
                                        }
                                        if(strsplit.Length > 2)
                                        {
                                            strtodis = strsplit[2];
                                            if(strtodis != "")
                                            {
                                                notificationMsg = strtodis;
                                            }
                                        }
                                    }
                                    strtodis = getCallerForToaster(get_uni_string(c_telephonicboxitem->label));
                                    if(strtodis != "")
                                    {
                                            callerName = strtodis;
                                    }
                                }

                            }
                        }
                        log.Info("received message NOE_MSG_SET_TELEPHONICBOX_ITEM(" + callerName + ", " + callerNumber + "," + notificationMsg + ")");
                        set_telephonicboxitem(c_telephonicboxitem);
			            trace.add_trace("object "+c_telephonicboxitem->objectid+" properties set");
			            break;
		            }
		            case 1105:
		            {
                        // Caller fields are logged before the item is removed and survive the
                        // delete.
                        log.Info("received message NOE_MSG_DELETE_TELEPHONICBOX_ITEM(" + callerName + ", " + callerNumber + "," + notificationMsg + ")");
                        IntPtr res = msg.LParam;
                        C_telephonicboxitem_t* c_telephonicboxitem = (C_telephonicboxitem_t*)res.ToPointer();
			            trace.add_trace("set a telephonicboxitem");
                        removeObject(c_telephonicboxitem->objectid);
			            break;
		            }

		            case 1061:
		            {
                        IntPtr res = msg.LParam;
                        C_iconbox_t* c_iconbox = (C_iconbox_t*)res.ToPointer();
			            trace.add_trace("created a iconbox");
                        if (objects.Contains(c_iconbox->anchorid))
                        {
                            addObject(new NOEIconBox(c_iconbox->objectid,c_iconbox->anchorid));  
                           set_iconbox(c_iconbox);
			                trace.add_trace("object "+c_iconbox->objectid+" created");
                        }
			            else
			            {
                            log.Error("CREATE ICONBOX :  without anchorid " + c_iconbox->anchorid + "for object :" + c_iconbox->objectid);
                            ReconnectIpDesktopSoftPhone();
			            }
			            break;
		            }
		            case 1068:
		            {
                        IntPtr res = msg.LParam;
                        C_iconbox_t* c_iconbox = (C_iconbox_t*)res.ToPointer();
                        trace.add_trace("set a iconbox");
                        set_iconbox(c_iconbox);
                        trace.add_trace("object " + c_iconbox->objectid + " properties set");
			            break;
		            }
		            case 1099:
		            {
                        IntPtr res = msg.LParam;
                        C_iconbox_t* c_iconbox = (C_iconbox_t*)res.ToPointer();
                        trace.add_trace("delete iconbox : id = "+c_iconbox->objectid);
                        removeObject(c_iconbox->objectid);
			            trace.add_trace("object "+c_iconbox->objectid+" deleted");
			            break;
		            }

		            case 1088:
		            {
                        IntPtr res = msg.LParam;
                        C_context_t* c_context = (C_context_t*)res.ToPointer();
                        // Ownership is copied into context before the notification is sent, so
                        // OPCODE_EVT_CONTEXT_SWITCH carries the new value. No container is shown
                        // or hidden here.
                        context.ownership = c_context->ownership;
			            trace.add_trace("set context,  ownership =" + c_context->ownership);
                        UaLink.sendNotifAndSetTickCount(myPcmm, OPCODE_EVT_CONTEXT_SWITCH, 0, 0, null, context.ownership, 0);
			            trace.add_trace("UaLink.snd_evt_switch_context(both servers)");
			            break;
		            }

		            case 1090:
		            {
                        trace.add_trace("created a datebox");
                        IntPtr res = msg.LParam;
                        C_datebox_t* c_datebox = (C_datebox_t*)res.ToPointer();
                        if (objects.Contains(c_datebox->anchorid))
                        {
                           addObject(new NOEDateBox(c_datebox->objectid,c_datebox->anchorid));
                           set_datebox(c_datebox);
                           // Besides objects, the new date box is passed to date.adddatebox,
                           // looked up by id after set_datebox has configured it.
                           date.adddatebox(objects[c_datebox->objectid] as NOEDateBox);
                           trace.add_trace("object " + c_datebox->objectid + " created");
                        }
			            else
			            {
                            log.Error("CREATE DATEBOX :  without anchorid " + c_datebox->anchorid + "for object :" + c_datebox->objectid);
                            ReconnectIpDesktopSoftPhone();
			            }
			            break;
		            }
		            case 1091:
		            {
                        IntPtr res = msg.LParam;
                        C_datebox_t* c_datebox = (C_datebox_t*)res.ToPointer();
			            trace.add_trace("setting parameters on datebox");
			            set_datebox(c_datebox);
			            trace.add_trace("object "+c_datebox->objectid+" properties set");
			            break;
		            }
		            case 1092:
		            {
                        IntPtr res = msg.LParam;
                        C_datebox_t* c_datebox = (C_datebox_t*)res.ToPointer();
			            trace.add_trace("delete datebox : id = "+c_datebox->objectid);
			            removeObject(c_datebox->objectid);
			            trace.add_trace("object "+c_datebox->objectid+" deleted");	
			            break;
		            }

		            case 1094:
		            {
                        IntPtr res = msg.LParam;
                        C_date_t* c_date = (C_date_t*)res.ToPointer();
			            trace.add_trace("setting parameters on datebox");
                        // Date values go through set_date keyed by the struct's own objectid,
                        // without an objects lookup here.
                        set_date(c_date);
			            trace.add_trace("object "+c_date->objectid+" properties set");
			            break;
		            }
		            case 1095:
		            {
                        IntPtr res = msg.LParam;
                        C_date_t* c_date = (C_date_t*)res.ToPointer();
			            trace.add_trace("delete date object : id = "+c_date->objectid);
			            trace.add_trace("object "+c_date->objectid+" deleted");	
			            break;
		            }

        		
		            case 1100:
		            {
                        trace.add_trace("created a popupbox");
                        IntPtr res = msg.LParam;
                        C_popupbox_t* c_popupbox = (C_popupbox_t*)res.ToPointer();
                        if (objects.Contains(c_popupbox->anchorid))
                        {
                           addObject(new NOEPopupBox(c_popupbox->objectid,c_popupbox->anchorid));
                           set_popupbox(c_popupbox);
                           trace.add_trace("object "+c_popupbox->objectid+" created");
                        }
			            else
			            {
                            log.Error("CREATE POPUPBOX :  without anchorid " + c_popupbox->anchorid + "for object :" + c_popupbox->objectid);
                            ReconnectIpDesktopSoftPhone();
			            }
			            break;
		            }
		            case 1101:
		            {
                        IntPtr res = msg.LParam;
                        C_popupbox_t* c_popupbox = (C_popupbox_t*)res.ToPointer();
			            trace.add_trace("setting parameters on popupbox");
                        set_popupbox(c_popupbox);
			            trace.add_trace("object "+c_popupbox->objectid+" properties set");
			            break;
		            }
		            case 1102:
		            {
                        IntPtr res = msg.LParam;
                        C_popupbox_t* c_popupbox = (C_popupbox_t*)res.ToPointer();
			            trace.add_trace("delete popupbox : id = "+c_popupbox->objectid);
			            removeObject(c_popupbox->objectid);
			            trace.add_trace("object "+c_popupbox->objectid+" deleted");	
			            break;
		            }
		            case 1106:
		            {
                        // Only repaints the control; no object state changes.
                        Refresh();
                        break;
		            }

                    case 1110:
                        {
                            trace.add_trace("created a imagebox");
                            IntPtr res = msg.LParam;
                            C_imagebox_t* c_imagebox = (C_imagebox_t*)res.ToPointer();
                            if (objects.Contains(c_imagebox->anchorid))
                            {
                                addObject(new NOEImageBox(c_imagebox->objectid,c_imagebox->anchorid));
                                set_imagebox(c_imagebox);
                                trace.add_trace("object "+c_imagebox->objectid+" created");
                            }
                            else
                            {
                                log.Error("CREATE IMAGEBOX :  without anchorid " + c_imagebox->anchorid + "for object :" + c_imagebox->objectid);
                                ReconnectIpDesktopSoftPhone();
                            }
                            break;
                        }
                    case 1111:
                        {
                            IntPtr res = msg.LParam;
                            C_imagebox_t* c_imagebox = (C_imagebox_t*)res.ToPointer();
                            trace.add_trace("delete imagebox : id = "+c_imagebox->objectid);
                            removeObject(c_imagebox->objectid);
                            trace.add_trace("object "+c_imagebox->objectid+" deleted");	
                            break;
                        }
                    case 1112:
                        {
                            IntPtr res = msg.LParam;
                            C_imagebox_t* c_imagebox = (C_imagebox_t*)res.ToPointer();
                            trace.add_trace("setting parameters on imagebox");
                            set_imagebox(c_imagebox);
                            trace.add_trace("object "+c_imagebox->objectid+" properties set");
                            break;
                        }
                    case 1113:
                        {
                            IntPtr res = msg.LParam;
                            C_leds_t* c_leds = (C_leds_t*)res.ToPointer();
                            // LEDs, the AOM view, keyboard context and screen settings are applied
                            // directly through their setters. No object is added and no anchor is
                            // checked.
                            set_leds(c_leds);
                            trace.add_trace("object "+c_leds->objectid+" properties set");
                            break;
                        }
                    case 1114:
                        {
                            IntPtr res = msg.LParam;
                            C_AOMV_t* c_aomv = (C_AOMV_t*)res.ToPointer();
                            set_aomv(c_aomv);
                            trace.add_trace("object "+c_aomv->objectid+" properties set");
                            break;
                        }

                    case 1107:
                        {
                            trace.add_trace("created a aomvbox");
                            IntPtr res = msg.LParam;
                            C_AOMVbox_t* c_aomvbox = (C_AOMVbox_t*)res.ToPointer();
                            if (objects.Contains(c_aomvbox->anchorid))
                            {
                                addObject(new NOEAomvBox(c_aomvbox->objectid,c_aomvbox->anchorid));
                                set_aomvbox(c_aomvbox);
                                trace.add_trace("object "+c_aomvbox->objectid+" created");
                            }
                            else
                            {
                                log.Error("CREATE AOMVBOX :  without anchorid " + c_aomvbox->anchorid + "for object :" + c_aomvbox->objectid);
                                ReconnectIpDesktopSoftPhone();
                            }
                            break;
                        }
                    case 1109:
                        {
                            IntPtr res = msg.LParam;
                            C_AOMVbox_t* c_aomvbox = (C_AOMVbox_t*)res.ToPointer();
                            trace.add_trace("setting parameters on aomvbox");
                            set_aomvbox(c_aomvbox);
                            trace.add_trace("object "+c_aomvbox->objectid+" properties set");
                            break;
                        }
                    case 1108:
                        {
                            IntPtr res = msg.LParam;
                            C_AOMVbox_t* c_aomvbox = (C_AOMVbox_t*)res.ToPointer();
                            trace.add_trace("delete aomvbox : id = "+c_aomvbox->objectid);
                            removeObject(c_aomvbox->objectid);
                            trace.add_trace("object "+c_aomvbox->objectid+" deleted");	
                            break;
                        }

                    case 1115:
                        {
                            trace.add_trace("created a timer");
                            IntPtr res = msg.LParam;
                            C_timerbox_t* c_timerbox = (C_timerbox_t*)res.ToPointer();
                            if (objects.Contains(c_timerbox->anchorid))
                            {
                                // As with dialog boxes, WParam narrowed to a Byte becomes the
                                // registered timer box's createcontext before set_timerbox runs.
                                addObject(new NOETimerBox(c_timerbox->objectid,c_timerbox->anchorid));
                                (objects[c_timerbox->objectid] as NOETimerBox).createcontext = (Byte)msg.WParam;
                                set_timerbox(c_timerbox);
                                trace.add_trace("object "+c_timerbox->objectid+" created");
                            }
                            else
                            {
                                log.Error("CREATE TIMERBOX :  without anchorid " + c_timerbox->anchorid + "for object :" + c_timerbox->objectid);
                                ReconnectIpDesktopSoftPhone();
                            }
                            break;
                        }
                    case 1116:
                        {
                            IntPtr res = msg.LParam;
                            C_timerbox_t* c_timerbox = (C_timerbox_t*)res.ToPointer();
                            trace.add_trace("setting parameters on timerbox");
                            set_timerbox(c_timerbox);
                            trace.add_trace("object "+c_timerbox->objectid+" properties set");
                            break;
                        }
                    case 1117:
                        {
                            IntPtr res = msg.LParam;
                            C_timerbox_t* c_timerbox = (C_timerbox_t*)res.ToPointer();
                            trace.add_trace("delete timerbox : id = "+c_timerbox->objectid);
                            removeObject(c_timerbox->objectid);
                            trace.add_trace("object "+c_timerbox->objectid+" deleted");	
                            break;
                        }

                    case 1118:
                        {
                            trace.add_trace("created a sliderbar");
                            IntPtr res = msg.LParam;
                            C_sliderbar_t* c_sliderbar = (C_sliderbar_t*)res.ToPointer();
                            if (objects.Contains(c_sliderbar->anchorid))
                            {
                                addObject(new NOESliderBox(c_sliderbar->objectid,c_sliderbar->anchorid));
                                set_sliderbar(c_sliderbar);
                                trace.add_trace("object "+c_sliderbar->objectid+" created");
                            }
                            else
                            {
                                log.Error("CREATE SLIDERBOX :  without anchorid " + c_sliderbar->anchorid + "for object :" + c_sliderbar->objectid);
                                ReconnectIpDesktopSoftPhone();
                            }
                            break;
                        }
                    case 1119:
                        {
                            IntPtr res = msg.LParam;
                            C_sliderbar_t* c_sliderbar = (C_sliderbar_t*)res.ToPointer();
                            trace.add_trace("setting parameters on sliderbar");
                            set_sliderbar(c_sliderbar);
                            trace.add_trace("object "+c_sliderbar->objectid+" properties set");
                            break;
                        }
                    case 1120:
                        {
                            IntPtr res = msg.LParam;
                            C_sliderbar_t* c_sliderbar = (C_sliderbar_t*)res.ToPointer();
                            trace.add_trace("delete sliderbar : id = "+c_sliderbar->objectid);
                            removeObject(c_sliderbar->objectid);
                            trace.add_trace("object "+c_sliderbar->objectid+" deleted");	
                            break;
                        }

                    case 1121:
                        {
                            IntPtr res = msg.LParam;
                            C_keyboard_context_t* c_keyboard_context = (C_keyboard_context_t*)res.ToPointer();
                            set_keyboardcontext(c_keyboard_context);
                            break;
                        }

                    case 1128:
                        {
                            IntPtr res = msg.LParam;
                            C_screen_t* c_screen = (C_screen_t*)res.ToPointer();
                            set_screen(c_screen);
                            break;
                        }

                    case 1132:
                        {
                            IntPtr res = msg.LParam;
                            outbuf_t* outbuf = (outbuf_t*)res.ToPointer();
                            // The result of a property query arrives as an output buffer pointer
                            // in LParam and is handed unchanged to snd_get_property_result.
                            snd_get_property_result(outbuf);
                            break;
                        }

            }
            }
                // Reached after the switch for handled and unhandled codes alike, so default
                // window processing still runs for every message that gets this far.
                base.WndProc(ref msg);
        }
    }
}
