/*
 * Binds dialog controls to fields at fixed byte offsets inside several property-page objects. It
 * also marks each page modified when a control changes, and enables, disables or locks controls
 * according to bound values. Handlers that read a bound field first call CWnd_UpdateData with 1 to
 * copy control state into the fields; the defaults handler writes the fields and then calls it
 * with 0 to push them back into the controls. Thin wrappers send window messages to the handle
 * stored at offset 32 of each control wrapper. The rest are helpers for checked multiplication,
 * critical sections, heaps, BSTR, VARIANT and handle transfer.
 */
namespace MyNOEPhoneIPDesktop
{
    internal unsafe partial class Module1
    {
        internal static CRuntimeClass* PpCallParamsGetRuntimeClass() => CPropertyPage_GetThisClass();

        /// <summary>
        /// ehq runs first with the same page and pDX. Each DDX call then pairs a control ID with a
        /// field at a fixed offset, and pDX decides whether data flows into the field or into the
        /// control. These offsets must match the PpCallParams layout exactly.
        /// </summary>
        internal static void PpCallParamsDoDataExchange(PpCallParams* page, CDataExchange* pDX)
        {
            ehq((CWnd*)page, pDX);
            // String fields sit four bytes apart, at 172, 176 and 180, so each string object takes
            // one 32-bit slot.
            DDX_Text(pDX, 1123, (ATL.CStringT*)((nint)page + 172));
            DDX_Text(pDX, 1113, (ATL.CStringT*)((nint)page + 176));
            DDX_Text(pDX, 1124, (ATL.CStringT*)((nint)page + 180));
            // Control 1127 is attached to an embedded wrapper object at 184. The next field is at
            // 300, so the wrapper spans 116 bytes, the same stride used by the embedded controls
            // in PpRecord and PpSounds.
            DDX_Control(pDX, 1127, (CWnd*)((nint)page + 184));
            // This overload binds to an int*, so the text of control 1115 is read and written as
            // an integer.
            DDX_Text(pDX, 1115, (int*)((nint)page + 300));
            DDX_Text(pDX, 1116, (ATL.CStringT*)((nint)page + 304));
            DDX_Control(pDX, 1136, (CWnd*)((nint)page + 308));
            // The three check-box states are ints at 424, 428 and 432.
            DDX_Check(pDX, 1141, (int*)((nint)page + 424));
            DDX_Check(pDX, 1100, (int*)((nint)page + 428));
            DDX_Check(pDX, 1101, (int*)((nint)page + 432));
        }

        internal static AFX_MSGMAP* PpCallParamsGetMessageMap(PpCallParams* page) => hoh();
        /// <summary>
        /// Each of these change handlers only calls CPropertyPage_SetModified with 1, which flags
        /// the page as changed within its sheet. It reads no control values.
        /// </summary>
        internal static void PpCallParamsOnChange1(PpCallParams* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpCallParamsOnChange2(PpCallParams* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpCallParamsOnChange3(PpCallParams* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpCallParamsOnChange4(PpCallParams* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpCallParamsOnChange5(PpCallParams* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpCallParamsOnChange6(PpCallParams* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }

        internal static int PpCallParamsOnCommand(PpCallParams* page, uint wParam, int lParam)
        {
            // The low word of wParam carries the control ID. Only commands from control 1136 call
            // CPropertyPage_SetModified before the command goes on to default routing.
            if ((ushort)(wParam & 65535u) == 1136) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
            int result = CWnd_OnCommand((CWnd*)page, wParam, lParam);
            return result;
        }

        internal static void PpCallParamsOnChange7(PpCallParams* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpCallParamsOnChange8(PpCallParams* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpCallParamsOnChange9(PpCallParams* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        /// <summary>
        /// Like every control wrapper here, this reads the window handle as a 32-bit int at offset
        /// 32 of the wrapper object and returns the raw SendMessage result cast to the wrapper's
        /// return type.
        /// </summary>
        internal static uint HotKeyGetHotKey(CHotKeyCtrl* hotKey) => (uint)SendMessage(*(int*)((nint)hotKey + 32), 1026u, 0u, 0);
        internal static int ComboGetCurSel(CComboBox* combo) => SendMessage(*(int*)((nint)combo + 32), 327u, 0u, 0);
        internal static void* PtrArrayGetAt(CPtrArray* array, int nIndex) => CPtrArray_GetAt(array, nIndex);

        /// <summary>
        /// The page array is embedded at offset 168 of the sheet. A null entry makes this throw
        /// through AfxThrowInvalidArgException, so callers never receive null.
        /// </summary>
        internal static CPropertyPage* PropertySheetGetPage(CPropertySheet* sheet, int nPage)
        {
            CPropertyPage* item = (CPropertyPage*)PtrArrayGetAt((CPtrArray*)((nint)sheet + 168), nPage);
            if (item == null) { AfxThrowInvalidArgException(); }
            return item;
        }

        /// <summary>
        /// Only the low byte of each argument is kept: the key code goes in bits 0–7 and the
        /// modifiers in bits 8–15. For example, key 0x41 with modifiers 0x02 sends 0x0241; a key
        /// code of 0x141 would be sent as 0x41.
        /// </summary>
        internal static void HotKeySetHotKey(CHotKeyCtrl* hotKey, ushort wVirtualKeyCode, ushort wModifiers) { SendMessage(*(int*)((nint)hotKey + 32), 1025u, (ushort)((byte)(wVirtualKeyCode & 255) | (byte)(wModifiers & 255) << 8), 0); }
        /// <summary>
        /// A start index of -1 becomes 4294967295 when it is cast to uint for wParam.
        /// </summary>
        internal static int ComboFindStringExact(CComboBox* combo, int nStartAfter, char* lpszString) => SendMessage(*(int*)((nint)combo + 32), 344u, (uint)nStartAfter, lpszString);
        internal static CRuntimeClass* PpConnectGetRuntimeClass() => CPropertyPage_GetThisClass();

        /// <summary>
        /// The string fields are at 172 and 176, and control 1079 is attached at 180. The next
        /// field is at 296, which is 116 bytes later, matching the wrapper size seen elsewhere.
        /// </summary>
        internal static void PpConnectDoDataExchange(PpConnect* page, CDataExchange* pDX)
        {
            ehq((CWnd*)page, pDX);
            DDX_Text(pDX, 1001, (ATL.CStringT*)((nint)page + 172));
            DDX_Text(pDX, 1005, (ATL.CStringT*)((nint)page + 176));
            DDX_Control(pDX, 1079, (CWnd*)((nint)page + 180));
            DDX_Text(pDX, 1008, (ATL.CStringT*)((nint)page + 296));
            DDX_Text(pDX, 1009, (ATL.CStringT*)((nint)page + 300));
            DDX_Text(pDX, 1088, (ATL.CStringT*)((nint)page + 304));
        }

        internal static AFX_MSGMAP* PpConnectGetMessageMap(PpConnect* page) => hpm();

        /// <summary>
        /// Any nonzero byte makes both edits 1001 and 1005 read-only, and zero makes them editable
        /// again. Each control is checked for null, so a missing child window is skipped rather
        /// than dereferenced.
        /// </summary>
        internal static void PpConnectSetInCommunication(PpConnect* page, byte isInCommunication)
        {
            CEdit* edit = (CEdit*)CWnd_GetDlgItem((CWnd*)page, 1001);
            if (edit != null) { EditSetReadOnly(edit, isInCommunication != 0 ? 1 : 0); }
            edit = (CEdit*)CWnd_GetDlgItem((CWnd*)page, 1005);
            if (edit != null) { EditSetReadOnly(edit, isInCommunication != 0 ? 1 : 0); }
        }

        internal static void PpConnectOnChange(PpConnect* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        /// <summary>
        /// After marking the page modified, CWnd_UpdateData with 1 copies every control back into
        /// its field. Its return value is not checked.
        /// </summary>
        internal static void PpConnectOnChangeAndUpdate(PpConnect* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); CWnd_UpdateData((CWnd*)page, 1); }
        internal static int ComboAddString(CComboBox* combo, char* lpszString) => SendMessage(*(int*)((nint)combo + 32), 323u, 0u, lpszString);
        /// <summary>
        /// bReadOnly is passed as wParam: 1 locks the edit and 0 unlocks it.
        /// </summary>
        internal static int EditSetReadOnly(CEdit* edit, int bReadOnly) => SendMessage(*(int*)((nint)edit + 32), 207u, (uint)bReadOnly, 0);
        internal static void EditSetLimitText(CEdit* edit, int nChars) { SendMessage(*(int*)((nint)edit + 32), 197u, (uint)nChars, 0); }
        internal static CRuntimeClass* PpGeneralGetRuntimeClass() => CPropertyPage_GetThisClass();

        /// <summary>
        /// The order of the calls does not follow field order: 1149 binds to 340 and 1140 binds to
        /// 344. The two radio groups store the zero-based index of the selected button, at 300 for
        /// the group starting at 1119 and at 304 for the group starting at 1153.
        /// </summary>
        internal static void PpGeneralDoDataExchange(PpGeneral* page, CDataExchange* pDX)
        {
            ehq((CWnd*)page, pDX);
            DDX_Control(pDX, 1040, (CWnd*)((nint)page + 184));
            DDX_Radio(pDX, 1119, (int*)((nint)page + 300));
            DDX_Check(pDX, 1054, (int*)((nint)page + 308));
            DDX_Check(pDX, 1055, (int*)((nint)page + 312));
            DDX_Check(pDX, 1100, (int*)((nint)page + 320));
            DDX_Check(pDX, 1101, (int*)((nint)page + 324));
            DDX_Check(pDX, 1110, (int*)((nint)page + 328));
            DDX_Check(pDX, 1111, (int*)((nint)page + 332));
            DDX_Check(pDX, 1133, (int*)((nint)page + 336));
            DDX_Check(pDX, 1140, (int*)((nint)page + 344));
            DDX_Check(pDX, 1149, (int*)((nint)page + 340));
            DDX_Radio(pDX, 1153, (int*)((nint)page + 304));
            // The wrapper at 352 is the object that PpGeneralIsHotKeyFocused compares with the
            // focused window, and control 1141 also marks the page modified in PpGeneralOnCommand.
            DDX_Control(pDX, 1141, (CWnd*)((nint)page + 352));
        }

        internal static AFX_MSGMAP* PpGeneralGetMessageMap(PpGeneral* page) => hqk();

        /// <summary>
        /// CWnd_UpdateData with 1 must run before offset 300 is read, or the handler would see the
        /// radio index from before the click. Only index 2, the third button of the group, enables
        /// controls 1054, 1110 and 1055; indexes 0 and 1, or no selection, disable all three.
        /// </summary>
        internal static void PpGeneralOnModeClicked1(PpGeneral* page)
        {
            CPropertyPage_SetModified((CPropertyPage*)page, 1);
            CWnd_UpdateData((CWnd*)page, 1);
            int enable = *(int*)((nint)page + 300) == 2 ? 1 : 0;
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)page, 1054), enable);
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)page, 1110), enable);
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)page, 1055), enable);
        }

        /// <summary>
        /// Identical to PpGeneralOnModeClicked1: the page is marked modified, refreshed from its
        /// controls, and the same three controls are enabled only for radio index 2.
        /// </summary>
        internal static void PpGeneralOnModeClicked2(PpGeneral* page)
        {
            CPropertyPage_SetModified((CPropertyPage*)page, 1);
            CWnd_UpdateData((CWnd*)page, 1);
            int enable = *(int*)((nint)page + 300) == 2 ? 1 : 0;
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)page, 1054), enable);
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)page, 1110), enable);
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)page, 1055), enable);
        }

        /// <summary>
        /// Identical to the other two mode handlers, so any change to the enable rule must be made
        /// in all three.
        /// </summary>
        internal static void PpGeneralOnModeClicked3(PpGeneral* page)
        {
            CPropertyPage_SetModified((CPropertyPage*)page, 1);
            CWnd_UpdateData((CWnd*)page, 1);
            int enable = *(int*)((nint)page + 300) == 2 ? 1 : 0;
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)page, 1054), enable);
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)page, 1110), enable);
            CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)page, 1055), enable);
        }

        /// <summary>
        /// WndOnKeyDown ignores the key arguments and calls CWnd_Default, so the key message gets
        /// default handling only.
        /// </summary>
        internal static void PpGeneralOnKeyDown(PpGeneral* page, uint nChar, uint nRepCnt, uint nFlags) { WndOnKeyDown((CWnd*)page, nChar, nRepCnt, nFlags); }
        /// <summary>
        /// Passes the notification and pResult straight to the property-page base handler and
        /// returns its result.
        /// </summary>
        internal static int PpGeneralOnNotify(PpGeneral* page, uint wParam, int lParam, int* pResult) => CPropertyPage_OnNotify((CPropertyPage*)page, wParam, lParam, pResult);

        internal static int PpGeneralOnCommand(PpGeneral* page, uint wParam, int lParam)
        {
            // Commands from control 1040 or 1141 call CPropertyPage_SetModified first. Every command, whatever its
            // source, is still passed on to CWnd_OnCommand.
            if ((ushort)(wParam & 65535u) == 1040 || (ushort)(wParam & 65535u) == 1141) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
            int result = CWnd_OnCommand((CWnd*)page, wParam, lParam);
            return result;
        }

        internal static void PpGeneralOnChange1(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange2(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange3(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange4(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange5(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange6(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        /// <summary>
        /// hqv runs before the page is marked modified.
        /// </summary>
        internal static void PpGeneralOnRefreshChange(PpGeneral* page) { hqv(page); CPropertyPage_SetModified((CPropertyPage*)page, 1); }

        /// <summary>
        /// The current selection of combo 1022 is read, together with its item data. Only when that
        /// data equals 3 is combo 1023 scanned; the first item whose data also gives 3 is selected,
        /// and the loop then stops. If no item matches, the selection of 1023 stays as it was. The
        /// page is marked modified in every case.
        /// </summary>
        internal static void PpGeneralOnSourceSelChange(PpGeneral* page)
        {
            CComboBox* source = (CComboBox*)CWnd_GetDlgItem((CWnd*)page, 1022);
            CComboBox* target = (CComboBox*)CWnd_GetDlgItem((CWnd*)page, 1023);
            int selection = ComboGetCurSel(source);
            int itemData = (int)ComboGetItemData(source, selection);
            if (itemData == 3)
            {
                // ComboGetCount is called again on each pass, so the bound is a fresh message
                // result each time.
                for (int i = 0; i < ComboGetCount(target); i++)
                {
                    // The target's item data is cut to 16 bits before the comparison. For example,
                    // data 0x10003 becomes 3 and matches, while 0x10000 becomes 0 and does not.
                    if (itemData == (short)ComboGetItemData(target, i)) { ComboSetCurSel(target, i); break; }
                }
            }
            CPropertyPage_SetModified((CPropertyPage*)page, 1);
        }

        internal static void PpGeneralOnChange7(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange8(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange9(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange10(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange11(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange12(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange13(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpGeneralOnChange14(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        /// <summary>
        /// These three click handlers mark the page modified and pull control values into the
        /// fields. Unlike the mode handlers, they change no enabled state.
        /// </summary>
        internal static void PpGeneralOnClickUpdate1(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); CWnd_UpdateData((CWnd*)page, 1); }
        internal static void PpGeneralOnClickUpdate2(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); CWnd_UpdateData((CWnd*)page, 1); }
        internal static void PpGeneralOnClickUpdate3(PpGeneral* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); CWnd_UpdateData((CWnd*)page, 1); }
        /// <summary>
        /// The address of the wrapper that CWnd_FromHandle returns for the focused handle is
        /// compared with the embedded control at 352. The result is 1 only when that exact object
        /// is returned, otherwise 0.
        /// </summary>
        internal static int PpGeneralIsHotKeyFocused(PpGeneral* page) { return (nint)WndGetFocus() == (nint)page + 352 ? 1 : 0; }
        internal static CWnd* WndGetFocus() => CWnd_FromHandle(GetFocus());
        internal static int ComboSetCurSel(CComboBox* combo, int nSelect) => SendMessage(*(int*)((nint)combo + 32), 334u, (uint)nSelect, 0);
        internal static int ComboGetCount(CComboBox* combo) => SendMessage(*(int*)((nint)combo + 32), 326u, 0u, 0);
        /// <summary>
        /// The 32-bit item data is passed as lParam after a cast to int, so its bits are unchanged.
        /// </summary>
        internal static int ComboSetItemData(CComboBox* combo, int nIndex, uint dwItemData) => SendMessage(*(int*)((nint)combo + 32), 337u, (uint)nIndex, (int)dwItemData);
        internal static void ComboResetContent(CComboBox* combo) { SendMessage(*(int*)((nint)combo + 32), 331u, 0u, 0); }
        internal static void WndOnKeyDown(CWnd* wnd, uint nChar, uint nRepCnt, uint nFlags) { CWnd_Default(wnd); }
        internal static uint ComboGetItemData(CComboBox* combo, int nIndex) => (uint)SendMessage(*(int*)((nint)combo + 32), 336u, (uint)nIndex, 0);
        internal static CRuntimeClass* PpRecordGetRuntimeClass() => CPropertyPage_GetThisClass();

        /// <summary>
        /// Five controls are embedded 116 bytes apart, from 196 to 660. The check at 776 drives
        /// PpRecordOnEnableClicked, the combo text of 1037 goes to the string at 780, and control
        /// 1042 binds to an unsigned int at 784.
        /// </summary>
        internal static void PpRecordDoDataExchange(PpRecord* page, CDataExchange* pDX)
        {
            ehq((CWnd*)page, pDX);
            DDX_Control(pDX, 1034, (CWnd*)((nint)page + 196));
            DDX_Control(pDX, 1033, (CWnd*)((nint)page + 312));
            DDX_Control(pDX, 1027, (CWnd*)((nint)page + 428));
            DDX_Control(pDX, 1028, (CWnd*)((nint)page + 544));
            DDX_Control(pDX, 1029, (CWnd*)((nint)page + 660));
            DDX_Check(pDX, 1024, (int*)((nint)page + 776));
            DDX_CBString(pDX, 1037, (ATL.CStringT*)((nint)page + 780));
            DDX_Text(pDX, 1042, (uint*)((nint)page + 784));
        }

        internal static AFX_MSGMAP* PpRecordGetMessageMap(PpRecord* page) => hsy();

        /// <summary>
        /// The logic is inverted: a check value of 0 enables the controls at 312 and 196, and any
        /// nonzero value disables them. The embedded wrappers are used directly rather than looked
        /// up with CWnd_GetDlgItem, so DoDataExchange must already have attached them.
        /// </summary>
        internal static void PpRecordOnEnableClicked(PpRecord* page)
        {
            CPropertyPage_SetModified((CPropertyPage*)page, 1);
            CWnd_UpdateData((CWnd*)page, 1);
            int enableFirst = *(int*)((nint)page + 776) == 0 ? 1 : 0;
            CWnd_EnableWindow((CWnd*)((nint)page + 312), enableFirst);
            int enableSecond = *(int*)((nint)page + 776) == 0 ? 1 : 0;
            CWnd_EnableWindow((CWnd*)((nint)page + 196), enableSecond);
        }

        /// <summary>
        /// The page argument is not used. PlaySoundW receives no sound and flag 64.
        /// </summary>
        internal static void PpRecordStopSound(PpRecord* page) { PlaySoundW(0, 0, 64u); }
        /// <summary>
        /// Both no-action handlers return at once without touching the page.
        /// </summary>
        internal static void PpRecordOnNoAction1(PpRecord* page) { }
        internal static void PpRecordOnNoAction2(PpRecord* page) { }
        internal static void PpRecordOnChange(PpRecord* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }

        /// <summary>
        /// gnt runs on three 8-byte time slots at offsets 0, 8 and 16. No other part of the status
        /// object is written here.
        /// </summary>
        internal static CFileStatus* FileStatusConstruct(CFileStatus* status)
        {
            gnt((ATL.CTime*)status);
            gnt((ATL.CTime*)((nint)status + 8));
            gnt((ATL.CTime*)((nint)status + 16));
            return status;
        }

        /// <summary>
        /// The division truncates toward zero: 7199 seconds gives 1, and -3599 gives 0.
        /// </summary>
        internal static long TimeSpanGetTotalHours(ATL.CTimeSpan* span) => *(long*)span / 3600L;
        internal static int ComboDeleteString(CComboBox* combo, uint nIndex) => SendMessage(*(int*)((nint)combo + 32), 324u, nIndex, 0);
        internal static int ComboFindString(CComboBox* combo, int nStartAfter, char* lpszString) => SendMessage(*(int*)((nint)combo + 32), 332u, (uint)nStartAfter, lpszString);
        /// <summary>
        /// The returned handle is whatever the button reports for this message, cast to a bitmap
        /// handle.
        /// </summary>
        internal static HBITMAP__* ButtonSetBitmap(CButton* button, HBITMAP__* hBitmap) => (HBITMAP__*)SendMessage(*(int*)((nint)button + 32), 247u, 0u, hBitmap);
        internal static CRuntimeClass* PpRTPParmsGetRuntimeClass() => CPropertyPage_GetThisClass();

        /// <summary>
        /// Control 1023 is embedded at 172. The checks sit at 288, 292 and 296, and iwg fills
        /// unsigned ints at 300 and 304. The three doubles start at 312 and are eight bytes apart.
        /// The check at 296 gates the three double edits in the enable and defaults handlers.
        /// </summary>
        internal static void PpRTPParmsDoDataExchange(PpRTPParms* page, CDataExchange* pDX)
        {
            ehq((CWnd*)page, pDX);
            DDX_Control(pDX, 1023, (CWnd*)((nint)page + 172));
            DDX_Check(pDX, 1005, (int*)((nint)page + 288));
            DDX_Check(pDX, 1008, (int*)((nint)page + 292));
            DDX_Check(pDX, 1014, (int*)((nint)page + 296));
            iwg(pDX, 1020, (uint*)((nint)page + 300));
            iwg(pDX, 1009, (uint*)((nint)page + 304));
            DDX_Text(pDX, 1013, (double*)((nint)page + 312));
            DDX_Text(pDX, 1017, (double*)((nint)page + 320));
            DDX_Text(pDX, 1019, (double*)((nint)page + 328));
        }

        internal static AFX_MSGMAP* PpRTPParmsGetMessageMap(PpRTPParms* page) => huh();
        internal static void PpRTPParmsOnChange1(PpRTPParms* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpRTPParmsOnChange2(PpRTPParms* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }

        /// <summary>
        /// CWnd_UpdateData with 1 runs first, so offset 296 holds the freshly clicked check state.
        /// That int goes straight to CWnd_EnableWindow, so any nonzero value enables edits 1013,
        /// 1017 and 1019.
        /// </summary>
        internal static void PpRTPParmsOnEnableClicked(PpRTPParms* page)
        {
            CPropertyPage_SetModified((CPropertyPage*)page, 1);
            CWnd_UpdateData((CWnd*)page, 1);
            CEdit* edit = (CEdit*)CWnd_GetDlgItem((CWnd*)page, 1013);
            CWnd_EnableWindow((CWnd*)edit, *(int*)((nint)page + 296));
            edit = (CEdit*)CWnd_GetDlgItem((CWnd*)page, 1017);
            CWnd_EnableWindow((CWnd*)edit, *(int*)((nint)page + 296));
            edit = (CEdit*)CWnd_GetDlgItem((CWnd*)page, 1019);
            CWnd_EnableWindow((CWnd*)edit, *(int*)((nint)page + 296));
        }

        internal static void PpRTPParmsOnChange3(PpRTPParms* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpRTPParmsOnChange4(PpRTPParms* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpRTPParmsOnChange5(PpRTPParms* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpRTPParmsOnChange6(PpRTPParms* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        internal static void PpRTPParmsOnChange7(PpRTPParms* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }

        /// <summary>
        /// Odd byte sizes round down: 9 bytes gives room for 4 wide characters. On success the
        /// output buffer itself is returned, so calls can be nested.
        /// </summary>
        internal static sbyte* Ascii2W(sbyte* input, sbyte* output, int outputSizeBytes)
        {
            // CP_ACP with MB_PRECOMPOSED. A length of -1 means the input must be null-terminated,
            // and the output includes the terminator. The output holds outputSizeBytes / 2 wide
            // characters. Null is returned if the conversion fails.
            int converted = MultiByteToWideChar(0u, 1u, input, -1, (char*)output, outputSizeBytes / 2);
            return converted > 0 ? output : null;
        }

        /// <summary>
        /// Both T forms only forward, so T text is treated as wide text in this build.
        /// </summary>
        internal static sbyte* Ascii2T(sbyte* input, sbyte* output, int outputSizeBytes) => Ascii2W(input, output, outputSizeBytes);
        internal static sbyte* T2Ascii(sbyte* input, sbyte* output, int outputSizeBytes) => W2Ascii(input, output, outputSizeBytes);

        /// <summary>
        /// Defaults are written into the member fields before CWnd_UpdateData(page, 0) is called. The enable
        /// step that follows reads offset 296, and that field has just been set to 1, so the three
        /// edits always end up enabled here.
        /// </summary>
        internal static void PpRTPParmsOnDefaults(PpRTPParms* page)
        {
            *(int*)((nint)page + 288) = 1;
            *(int*)((nint)page + 292) = 0;
            *(int*)((nint)page + 300) = 102400;
            *(int*)((nint)page + 304) = 100;
            *(int*)((nint)page + 296) = 1;
            *(double*)((nint)page + 312) = -8;
            *(double*)((nint)page + 320) = 0.075;
            *(double*)((nint)page + 328) = -0.00075;
            CPropertyPage_SetModified((CPropertyPage*)page, 1);
            // Passing 0 copies the fields into the controls, the reverse of the 1 used by the
            // click handlers, so any text the user typed is replaced.
            CWnd_UpdateData((CWnd*)page, 0);
            CEdit* edit = (CEdit*)CWnd_GetDlgItem((CWnd*)page, 1013);
            CWnd_EnableWindow((CWnd*)edit, *(int*)((nint)page + 296));
            edit = (CEdit*)CWnd_GetDlgItem((CWnd*)page, 1017);
            CWnd_EnableWindow((CWnd*)edit, *(int*)((nint)page + 296));
            edit = (CEdit*)CWnd_GetDlgItem((CWnd*)page, 1019);
            CWnd_EnableWindow((CWnd*)edit, *(int*)((nint)page + 296));
        }

        internal static CRuntimeClass* PpSoundsGetRuntimeClass() => CPropertyPage_GetThisClass();

        /// <summary>
        /// Control 1125 is bound twice: as a control at 480 and as text at 1060, so the string at
        /// 1060 mirrors that control's text. The other controls sit 116 bytes apart up to 944, and
        /// the check for 1059 is at 1064.
        /// </summary>
        internal static void PpSoundsDoDataExchange(PpSounds* page, CDataExchange* pDX)
        {
            ehq((CWnd*)page, pDX);
            DDX_Control(pDX, 1125, (CWnd*)((nint)page + 480));
            DDX_Control(pDX, 5386, (CWnd*)((nint)page + 596));
            DDX_Control(pDX, 5378, (CWnd*)((nint)page + 712));
            DDX_Control(pDX, 1126, (CWnd*)((nint)page + 828));
            DDX_Control(pDX, 1124, (CWnd*)((nint)page + 944));
            DDX_Text(pDX, 1125, (ATL.CStringT*)((nint)page + 1060));
            DDX_Check(pDX, 1059, (int*)((nint)page + 1064));
        }

        internal static AFX_MSGMAP* PpSoundsGetMessageMap(PpSounds* page) => hvl();
        /// <summary>
        /// The byte at 1068 is cleared before hwa runs. PpSoundsOnDestroy and PpSoundsOnKillActive
        /// call hwa only while that byte is nonzero.
        /// </summary>
        internal static void PpSoundsStop(PpSounds* page) { *(sbyte*)((nint)page + 1068) = 0; hwa(page); }

        /// <summary>
        /// Only indexes above 0 are acted on; 0 and negative values do nothing.
        /// </summary>
        internal static void PpSoundsApplySound(PpSounds* page, int itemIndex)
        {
            if (itemIndex > 0)
            {
                // The controls are read into the fields first, so the string at 1060 holds the
                // current text before it is copied.
                CWnd_UpdateData((CWnd*)page, 1);
                // The destination slot is 200 + 4 × the int at 188; for example, a value of 3 at
                // 188 writes the string slot at offset 212.
                CString_Assign((ATL.CStringT*)((nint)page + 200 + *(int*)((nint)page + 188) * 4), (ATL.CStringT*)((nint)page + 1060));
                hvu(page, itemIndex);
            }
        }

        internal static void PpSoundsOnChange(PpSounds* page) { CPropertyPage_SetModified((CPropertyPage*)page, 1); }
        /// <summary>
        /// hwa runs only when the flag at 1068 is set, and iiv runs afterwards in every case.
        /// </summary>
        internal static void PpSoundsOnDestroy(PpSounds* page) { if (*(byte*)((nint)page + 1068) != 0) { hwa(page); } iiv((CWnd*)page); }
        internal static void PpSoundsOnDefault(PpSounds* page) { ilf((CWnd*)page); }

        /// <summary>
        /// hwa runs only when the flag is set, and the flag is then cleared in every case, so a
        /// later destroy will not call hwa again. The result of ius is returned unchanged.
        /// </summary>
        internal static int PpSoundsOnKillActive(PpSounds* page)
        {
            if (*(byte*)((nint)page + 1068) != 0) { hwa(page); }
            *(sbyte*)((nint)page + 1068) = 0;
            int result = ius((CPropertyPage*)page);
            return result;
        }

        /// <summary>
        /// Like the other tree wrappers, this sends to the handle at offset 32 of the tree wrapper
        /// and casts the raw result.
        /// </summary>
        internal static _TREEITEM* TreeGetSelectedItem(CTreeCtrl* tree) => (_TREEITEM*)SendMessage(*(int*)((nint)tree + 32), 4362u, 9u, 0);
        internal static int TreeExpand(CTreeCtrl* tree, _TREEITEM* hItem, uint nCode) => SendMessage(*(int*)((nint)tree + 32), 4354u, nCode, hItem);
        internal static _TREEITEM* TreeInsertItem(CTreeCtrl* tree, tagTVINSERTSTRUCTW* lpInsertStruct) => (_TREEITEM*)SendMessage(*(int*)((nint)tree + 32), 4402u, 0u, lpInsertStruct);
        /// <summary>
        /// A null list gives a null handle; otherwise the handle is read from offset 4.
        /// </summary>
        internal static _IMAGELIST* ImageListGetHandle(CImageList* imageList) => imageList == null ? null : (_IMAGELIST*)*(int*)((nint)imageList + 4);
        /// <summary>
        /// The list's handle, or null, is sent with the index as wParam. The handle returned by the
        /// tree is then wrapped by iuu.
        /// </summary>
        internal static CImageList* TreeSetImageList(CTreeCtrl* tree, CImageList* pImageList, int nImageList) => iuu(SendMessage(*(int*)((nint)tree + 32), 4361u, (uint)nImageList, ImageListGetHandle(pImageList)));
        /// <summary>
        /// A non-null name is assigned to the string at offset 12. Null is never stored; it throws
        /// through AfxThrowInvalidArgException instead.
        /// </summary>
        internal static void FileSetFilePath(CFile* file, char* lpszNewName) { if (lpszNewName != null) { CString_Assign((ATL.CStringT*)((nint)file + 12), lpszNewName); } else { AfxThrowInvalidArgException(); } }
        /// <summary>
        /// Index -1 asks ImageList_ReplaceIcon to append the icon rather than replace an existing
        /// one.
        /// </summary>
        internal static int ImageListAddIcon(CImageList* imageList, HICON__* hIcon) => ImageList_ReplaceIcon(*(int*)((nint)imageList + 4), -1, hIcon);

        /// <summary>
        /// The operands are widened to 64 bits so the product cannot wrap. For example, 65535 ×
        /// 65537 = 4294967295 fits, so it is stored and 0 is returned. 65536 × 65536 = 4294967296
        /// exceeds the limit, so the Win32 code 534 is returned as an HRESULT and *piResult is left
        /// unchanged.
        /// </summary>
        internal static int MultiplyChecked(uint* piResult, uint iLeft, uint iRight)
        {
            ulong product = (ulong)iLeft * iRight;
            if (product > 4294967295ul) { return HRESULT_FROM_WIN32(534u); }
            *piResult = (uint)product;
            return 0;
        }

        /// <summary>
        /// Identical in logic to MultiplyChecked, including the limit check and leaving the result
        /// unchanged on overflow.
        /// </summary>
        internal static int MultiplyCheckedSize(uint* piResult, uint iLeft, uint iRight)
        {
            ulong product = (ulong)iLeft * iRight;
            if (product > 4294967295ul) { return HRESULT_FROM_WIN32(534u); }
            *piResult = (uint)product;
            return 0;
        }

        /// <summary>
        /// No argument array is passed: the count is 0 and the pointer is null.
        /// </summary>
        internal static void RaiseWin32Exception(uint dwExceptionCode, uint dwExceptionFlags) { RaiseException(dwExceptionCode, dwExceptionFlags, 0u, 0); }
        /// <summary>
        /// Only this one HRESULT leads to AfxThrowMemoryException; every other value, including
        /// non-failure codes, goes to AfxThrowOleException. In this file, callers reach it only on
        /// failure.
        /// </summary>
        internal static void AtlThrow(int hr) { if (hr == -2147024882) { AfxThrowMemoryException(); } else { AfxThrowOleException(hr); } }
        /// <summary>
        /// Only 24 bytes are zeroed. CriticalSectionInit must run before use and
        /// CriticalSectionTerm afterwards, because CriticalSectionDestruct does no cleanup.
        /// </summary>
        internal static ATL.CComCriticalSection* CriticalSectionConstruct(ATL.CComCriticalSection* section) { memset((void*)section, 0, 24u); return section; }
        internal static void CriticalSectionDestruct(ATL.CComCriticalSection* section) { }

        internal static int CriticalSectionInit(ATL.CComCriticalSection* section)
        {
            int result = 0;
            // A zero return from ilt counts as failure and becomes an HRESULT built from
            // GetLastError; otherwise 0 is returned.
            if (ilt((_RTL_CRITICAL_SECTION*)section, 0u, 0u) == 0) { result = HRESULT_FROM_WIN32(GetLastError()); }
            return result;
        }

        internal static int CriticalSectionTerm(ATL.CComCriticalSection* section) { DeleteCriticalSection((_RTL_CRITICAL_SECTION*)section); return 0; }
        /// <summary>
        /// The resource instance handle is the 32-bit value at offset 4 of the module object.
        /// </summary>
        internal static HINSTANCE__* BaseModuleGetResourceInstance(ATL.CAtlBaseModule* module) => (HINSTANCE__*)*(int*)((nint)module + 4);
        /// <summary>
        /// The heap handle is read from offset 4, and flags 0 are passed to HeapAlloc, HeapFree and
        /// HeapSize. HeapFreeBlock skips null pointers.
        /// </summary>
        internal static void* HeapAllocate(ATL.CWin32Heap* heap, uint nBytes) => HeapAlloc(*(int*)((nint)heap + 4), 0u, nBytes);
        internal static void HeapFreeBlock(ATL.CWin32Heap* heap, void* p) { if (p != null) { HeapFree(*(int*)((nint)heap + 4), 0u, p); } }
        internal static uint HeapGetSize(ATL.CWin32Heap* heap, void* p) => HeapSize(*(int*)((nint)heap + 4), 0u, p);
        /// <summary>
        /// Only the first 32-bit value of lp reaches ich, and target is returned so assignments can
        /// be chained.
        /// </summary>
        internal static ATL.xu* HandleWrapperAssign(ATL.xu* target, ATL.xu* lp) { ich((ATL.aad*)target, *(int*)lp); return target; }
        internal static ATL.xv* HandleWrapperAssignAlt(ATL.xv* target, ATL.xv* lp) { icj((ATL.xw*)target, *(int*)lp); return target; }
        internal static void HandleWrapperRelease(ATL.xw* target) { ick((ATL.aae*)target); }

        /// <summary>
        /// The target's slot receives a fresh copy of src. A null src leaves the target null with
        /// no throw. A non-null src whose copy comes back null throws with the HRESULT that
        /// AtlThrow maps to a memory exception.
        /// </summary>
        internal static ATL.CComBSTR* BstrAssign(ATL.CComBSTR* target, ATL.CComBSTR* src)
        {
            *(int*)target = (int)BstrCopy(src);
            if (!BstrIsNull(src) && BstrIsNull(target)) { AtlThrow(-2147024882); }
            return target;
        }

        /// <summary>
        /// A null BSTR gives null; otherwise a copy is made by byte length, so embedded nulls and
        /// odd byte counts carry over.
        /// </summary>
        internal static char* BstrCopy(ATL.CComBSTR* bstr)
        {
            if (BstrIsNull(bstr)) { return null; }
            if (*(int*)bstr != 0) { return SysAllocStringByteLen(*(int*)bstr, SysStringByteLen(*(int*)bstr)); }
            return SysAllocStringByteLen(0, 0u);
        }

        internal static bool BstrIsNull(ATL.CComBSTR* bstr) => *(int*)bstr == 0;
        /// <summary>
        /// The 16-bit type field is set to 0 before the copy, and VariantCopyOrThrow then copies or
        /// throws.
        /// </summary>
        internal static ATL.CComVariant* VariantAssign(ATL.CComVariant* variant, ATL.CComVariant* varSrc) { *(short*)variant = 0; VariantCopyOrThrow(variant, (tagVARIANT*)varSrc); return variant; }
        internal static int VariantInternalCopy(ATL.CComVariant* variant, tagVARIANT* pSrc) => VariantCopy((tagVARIANT*)variant, pSrc);

        /// <summary>
        /// On a failing HRESULT, the variant's type field is set to 10 and hr is stored at offset
        /// 8, so the variant holds the failure code before AtlThrow raises it.
        /// </summary>
        internal static void VariantCopyOrThrow(ATL.CComVariant* variant, tagVARIANT* pSrc)
        {
            int hr = VariantInternalCopy(variant, pSrc);
            if (hr < 0)
            {
                *(short*)variant = 10;
                *(int*)((nint)variant + 8) = hr;
                AtlThrow(hr);
            }
        }

        /// <summary>
        /// The manager slot at 0, the ints at 4 and 8, and the 16-bit slots at 16 and 18 all start
        /// at zero; the int at 12 starts at 2. NilStringDataSetManager fills slot 0 afterwards.
        /// </summary>
        internal static ATL.CNilStringData* NilStringDataConstruct(ATL.CNilStringData* data)
        {
            *(int*)data = 0;
            *(int*)((nint)data + 12) = 2;
            *(int*)((nint)data + 4) = 0;
            *(int*)((nint)data + 8) = 0;
            *(short*)((nint)data + 16) = 0;
            *(short*)((nint)data + 18) = 0;
            return data;
        }

        internal static void NilStringDataSetManager(ATL.CNilStringData* data, ATL.IAtlStringMgr* pMgr) { *(int*)data = (int)pMgr; }
        /// <summary>
        /// The full 64-bit span value is copied in one step.
        /// </summary>
        internal static ATL.CFileTimeSpan* FileTimeSpanAssign(ATL.CFileTimeSpan* target, ATL.CFileTimeSpan* span) { *(long*)target = *(long*)span; return target; }
        internal static int _AfxInitManaged() => 0;
        /// <summary>
        /// arSrc is not read; ije runs only on the string at offset 20 of the target.
        /// </summary>
        internal static CArchive* ArchiveAssign(CArchive* target, CArchive* arSrc) { ije((ATL.CStringT*)((nint)target + 20)); return target; }
        /// <summary>
        /// Nothing is copied, and target is returned as it was.
        /// </summary>
        internal static CDumpContext* DumpContextAssign(CDumpContext* target, CDumpContext* dcSrc) { return target; }
        /// <summary>
        /// Ownership moves: the target is zeroed, the source is detached, which also zeroes it, and
        /// the detached value is attached to the target. After the call, h holds 0.
        /// </summary>
        internal static ATL.CHandle* HandleAssign(ATL.CHandle* target, ATL.CHandle* h) { *(int*)target = 0; HandleAttach(target, HandleDetach(h)); return target; }
        internal static void HandleAttach(ATL.CHandle* target, void* h) { *(int*)target = (int)h; }

        /// <summary>
        /// The stored value is read before the slot is cleared, so the caller receives the handle
        /// and the wrapper no longer holds it.
        /// </summary>
        internal static void* HandleDetach(ATL.CHandle* handle)
        {
            void* value = (void*)*(int*)handle;
            *(int*)handle = 0;
            return value;
        }

        internal static ATL.CAtlReleaseManagedClassFactories* ReleaseManagedClassFactoriesConstruct(ATL.CAtlReleaseManagedClassFactories* factories) => factories;

        /// <summary>
        /// The values at offsets 4 and 8 of key are read before iak(key) runs, so they are copied
        /// as they were before that call. ial then sets up target from the result of iak, and the
        /// two saved values are written into the target.
        /// </summary>
        internal static ATL.CRegKey* RegKeyAssign(ATL.CRegKey* target, ATL.CRegKey* key)
        {
            *(int*)target = 0;
            uint samWow64 = (uint)*(int*)((nint)key + 4);
            ATL.CAtlTransactionManager* transactionManager = (ATL.CAtlTransactionManager*)*(int*)((nint)key + 8);
            ial(target, iak(key));
            *(int*)((nint)target + 4) = (int)samWow64;
            *(int*)((nint)target + 8) = (int)transactionManager;
            return target;
        }
    }
}
