/*
 * Provides static helpers that act on native MFC and Win32 objects through raw pointers, reading
 * fields at fixed byte offsets such as the window handle at offset 32 of a window object. A
 * display dialog and an additional-keyboard dialog use them to create a hosted managed control,
 * make their window layered and partly transparent, remove system-menu commands, run timers and
 * walk arrays of LED, button and label pointers. A growable vector of string pointers is kept as
 * three addresses: the first element, one past the last element, and the end of storage. Its size,
 * capacity, growth and element copy and destroy helpers all assume four-byte elements. Managed
 * objects reach native memory only through GCHandle values stored as integers.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
  /// <summary>
  /// Returns the CDialog runtime-class record, which serves as the base class description.
  /// </summary>
  internal unsafe static CRuntimeClass* GetBaseRuntimeClass() {
    CRuntimeClass* result = CDialog_GetThisClass();
    return result;
  }

  /// <summary>
  /// Teardown is handed to iiy, with the control reinterpreted as a window pointer.
  /// </summary>
  internal unsafe static void WinFormsControl_Destroy(Microsoft.VisualC.MFC.am* control) {
    iiy((CWnd*)control);
  }

  /// <summary>
  /// Runs the base dialog initialization first so the window exists, then takes the window handle
  /// at offset 32 and removes system-menu commands from it. Returning 1 tells Windows to give focus
  /// to the default control, per the WM_INITDIALOG convention.
  /// </summary>
  internal unsafe static int Display_OnInitDialog(C4068_Disp* dialog) {
    CDialog_OnInitDialog((CDialog*)dialog);
    Display_DisableSystemCommands(dialog, (HWND__*)(*(int*)((byte*)dialog + 32)), 1);
    int result = 1;
    return result;
  }

  /// <summary>
  /// Removes SC_CLOSE (61536, 0xF060) and SC_MOVE (61456, 0xF010) from the window's system menu by
  /// command, since flag 0 is MF_BYCOMMAND. Each call fetches the menu again with bRevert 0, so the
  /// window's own copy of the menu is the one edited.
  /// </summary>
  internal unsafe static void Display_DisableSystemCommands(C4068_Disp* dialog, HWND__* hWnd, int bDisableClose) {
    DeleteMenu(GetSystemMenu(hWnd, 0), 61536U, 0U);
    DeleteMenu(GetSystemMenu(hWnd, 0), 61456U, 0U);
  }

  /// <summary>
  /// Turns the dialog into a layered window and sets its whole-window alpha from a 0 to 100
  /// percentage. The percentage is scaled to a byte: 100 gives 100*255/100 = 255 (opaque), 50 gives
  /// 12750/100 = 127, and 0 gives 0 (fully transparent). Values above 100 exceed 255 and are cut by
  /// the byte cast, e.g. 120 gives 306, stored as 50.
  /// </summary>
  internal unsafe static void Display_SetOpacity(C4068_Disp* dialog, int opacity) {
    byte succeededFlag;
    uint colorKey;
    AlsaVo.NOEManager manager = null;
    manager = AlsaVo.NOEManager.getStaticThis();
    bool succeeded;
    long managerHandle = AlsaVo.NOEManager.WndHandle.ToInt32();
    colorKey = 16777215U;
    // GWL_EXSTYLE (-20) is overwritten with WS_EX_LAYERED (0x80000) alone, which
    // SetLayeredWindowAttributes requires; the write replaces the whole extended-style value
    // rather than adding a bit to it.
    SetWindowLongW((HWND__*)(*(int*)((byte*)dialog + 32)), -20, 524288);
    // Flag 2 is LWA_ALPHA, so the alpha byte applies to the whole window and the color key plays
    // no part in transparency. A zero return records failure in succeededFlag.
    if (SetLayeredWindowAttributes((HWND__*)(*(int*)((byte*)dialog + 32)), colorKey, (byte)(opacity * 255 / 100), 2U) != 0) {
      succeededFlag = 1;
    } else {
      succeededFlag = 0;
    }
    succeeded = succeededFlag != 0;
  }

  /// <summary>
  /// Runs the base exchange, then binds control ID 1078 to the member stored at byte offset 152 of
  /// the dialog. The hosted managed control is created the first time if it does not exist yet.
  /// </summary>
  internal unsafe static void Display_DoDataExchange(C4068_Disp* dialog, CDataExchange* pDX) {
    CWnd_DoDataExchange((CWnd*)dialog, pDX);
    DDX_ManagedControl(pDX, 1078, (Microsoft.VisualC.MFC.am*)((byte*)dialog + 152));
  }

  /// <summary>
  /// Lets default processing handle the activation first, then resets opacity to 100 percent.
  /// nState values 0 (inactive), 1 (active) and 2 (click-active) all reach SetOpacity(100); any
  /// other value leaves opacity as it is.
  /// </summary>
  internal unsafe static void Display_OnActivate(C4068_Disp* dialog, uint nState, CWnd* pWndOther, int bMinimized) {
    CWnd_OnActivate((CWnd*)dialog, nState, pWndOther, bMinimized);
    uint state = nState;
    if (state == 0U) {
      Display_SetOpacity(dialog, 100);
    } else if (state <= 2U) {
      Display_SetOpacity(dialog, 100);
    }
  }

  /// <summary>
  /// Starts or resets a timer with the given ID and period in milliseconds. Passing no callback
  /// means the timer arrives as WM_TIMER messages to the dialog, and a returned ID of 0 means
  /// failure.
  /// </summary>
  internal unsafe static uint Display_StartTimer(C4068_Disp* dialog, uint timer, uint TimerDuration) {
    uint result;
    uint timerId = CWnd_SetTimer((CWnd*)dialog, timer, TimerDuration, 0);
    result = timerId;
    return result;
  }

  /// <summary>
  /// Converts KillTimer's nonzero or zero result to exactly 1 or 0.
  /// </summary>
  internal unsafe static int Display_StopTimer(C4068_Disp* dialog, uint TimerVal) {
    int result;
    if (CWnd_KillTimer((CWnd*)dialog, TimerVal) == 0) {
      result = 0;
    } else {
      result = 1;
    }
    return result;
  }

  internal unsafe static AFX_MSGMAP* Display_GetMessageMap(C4068_Disp* dialog) {
    AFX_MSGMAP* result = egf();
    return result;
  }

  /// <summary>
  /// Creates the managed control for a dialog item only when there is neither a window handle
  /// (offset 32) nor an OLE control interface, so repeated data exchange does not create it twice.
  /// The &amp;&amp; chain tries creation only after both checks find nothing. The parent is the
  /// window pointer held at offset 4 of the data-exchange object. A creation result of 0 throws a
  /// not-supported exception.
  /// </summary>
  internal unsafe static void DDX_ManagedControl(CDataExchange* pDX, int nIDC, Microsoft.VisualC.MFC.am* control) {
    if (*(int*)((byte*)control + 32) == 0 && CWnd_GetControlUnknown((CWnd*)control) == null && CWinFormsControl_CreateManagedControl(control, 0U, nIDC, (CWnd*)(*(int*)((byte*)pDX + 4))) == 0) {
      AfxThrowNotSupportedException();
    }
  }

  /// <summary>
  /// Runs teardown through iil, then frees the memory only when bit 0 of flags is set. With flags 0
  /// the storage is left to its owner, and the same pointer is returned in either case.
  /// </summary>
  internal unsafe static void* COleControlSiteOrWnd_DeletingDestructor(COleControlSiteOrWnd* site, uint flags) {
    iil(site);
    if ((flags & 1U) != 0U) {
      delete(site);
    }
    void* result = (void*)site;
    return result;
  }

  /// <summary>
  /// Converts the hosted control's managed Handle to a native window handle; it depends on
  /// WinFormsControl_GetControl finding a site.
  /// </summary>
  internal unsafe static HWND__* WinFormsControl_GetSafeHwnd(Microsoft.VisualC.MFC.am* control) {
    HWND__* result = (HWND__*)(void*)WinFormsControl_GetControl(control).Handle;
    return result;
  }

  /// <summary>
  /// Creates the hosted control as an AlsaVo.NOEManager instance, so every control built through
  /// this path has that managed type. The result is the creation call's nonzero or zero success
  /// value.
  /// </summary>
  internal unsafe static int WinFormsControl_CreateManagedControl(Microsoft.VisualC.MFC.am* control, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID) {
    int result = CWinFormsControl_CreateManagedControl(control, typeof(AlsaVo.NOEManager), dwStyle, rect, pParentWnd, nID);
    return result;
  }

  /// <summary>
  /// Reads the control-site pointer at byte offset 108 and returns null when no site is attached.
  /// Otherwise the site's managed control is cast to AlsaVo.NOEManager, which throws
  /// InvalidCastException if the control is some other type.
  /// </summary>
  internal unsafe static AlsaVo.NOEManager WinFormsControl_GetControl(Microsoft.VisualC.MFC.am* control) {
    AlsaVo.NOEManager manager = null;
    Microsoft.VisualC.MFC.CWinFormsControlSite* site = (Microsoft.VisualC.MFC.CWinFormsControlSite*)(*(int*)((byte*)control + 108));
    manager = null;
    if (site != null) {
      manager = (AlsaVo.NOEManager)CWinFormsControlSite_GetControl(site);
    }
    AlsaVo.NOEManager result = manager;
    return result;
  }

  /// <summary>
  /// Narrows the template ID to 16 bits before passing it to egq, so IDs above 65535 wrap; for
  /// example, 65537 becomes 1.
  /// </summary>
  internal unsafe static int CDialog_Create(CDialog* dialog, uint nIDTemplate, CWnd* pParentWnd) {
    int result = egq(dialog, (ushort)nIDTemplate, pParentWnd);
    return result;
  }

  /// <summary>
  /// Enables the window through its handle at offset 32; CWnd_DisableWindow below makes the same
  /// call with 0.
  /// </summary>
  internal unsafe static void CWnd_EnableWindow(CWnd* window) {
    EnableWindow((HWND__*)(*(int*)((byte*)window + 32)), 1);
  }

  internal unsafe static void CWnd_DisableWindow(CWnd* window) {
    EnableWindow((HWND__*)(*(int*)((byte*)window + 32)), 0);
  }

  internal unsafe static void CObject_Dump(CObject* instance, CDumpContext* dc) { }

  internal unsafe static void CObject_AssertValid(CObject* instance) { }

  /// <summary>
  /// Writes cx at offset 0 and cy at offset 4, then returns the same pointer so calls can be
  /// chained.
  /// </summary>
  internal unsafe static CSize* CSize_Construct(CSize* size, int initCX, int initCY) {
    *(int*)size = initCX;
    *(int*)((byte*)size + 4) = initCY;
    return size;
  }

  /// <summary>
  /// Width is right (offset 8) minus left (offset 0), and height is bottom (12) minus top (4). For
  /// left 10, top 20, right 110 and bottom 70, the result is 100 by 50. The caller supplies the
  /// output storage b, which is also returned.
  /// </summary>
  internal unsafe static CSize* CRect_Size(CRect* rect, CSize* b) {
    CSize_Construct(b, *(int*)((byte*)rect + 8) - *(int*)rect, *(int*)((byte*)rect + 12) - *(int*)((byte*)rect + 4));
    CSize* result = b;
    return result;
  }

  /// <summary>
  /// The top-left point shares memory with the first two fields (left and top), so the rect pointer
  /// itself is returned and writes through it change the rectangle.
  /// </summary>
  internal unsafe static CPoint* CRect_TopLeft(CRect* rect) {
    CPoint* result = (CPoint*)rect;
    return result;
  }

  internal unsafe static CSize* CSize_Construct(CSize* size) {
    *(int*)size = 0;
    *(int*)((byte*)size + 4) = 0;
    return size;
  }

  internal unsafe static CPoint* CPoint_Construct(CPoint* point) {
    *(int*)point = 0;
    *(int*)((byte*)point + 4) = 0;
    return point;
  }

  /// <summary>
  /// Copies all four edges from the source rectangle.
  /// </summary>
  internal unsafe static CRect* CRect_Construct(CRect* rect, tagRECT* srcRect) {
    CopyRect((tagRECT*)rect, srcRect);
    return rect;
  }

  /// <summary>
  /// Requires CControlCreationInfoEx_Construct to have run first, because it reuses the GCHandle
  /// stored as an integer at offset 4 and only changes that handle's target to p. The handle kind
  /// is written into the first field.
  /// </summary>
  internal unsafe static void CControlCreationInfoEx_Init(Microsoft.VisualC.MFC.CControlCreationInfoEx* info, object p, CControlCreationInfo.HandleKind hk) {
    GCHandle target = (GCHandle)(IntPtr)(*(int*)((byte*)info + 4));
    target.Target = p;
    *(int*)info = (int)hk;
  }

  /// <summary>
  /// Frees the GCHandle created by the constructor and zeroes its slot. This is meant to run once
  /// per constructed object, after any Init call.
  /// </summary>
  internal unsafe static void CControlCreationInfoEx_Destroy(Microsoft.VisualC.MFC.CControlCreationInfoEx* info) {
    GCHandle target = (GCHandle)(IntPtr)(*(int*)((byte*)info + 4));
    target.Free();
    *(int*)((byte*)info + 4) = 0;
  }

  /// <summary>
  /// Initializes the base part through iik, then allocates a GCHandle with a null target and stores
  /// it at offset 4. Init later retargets that handle and Destroy frees it; until then it keeps its
  /// target reachable.
  /// </summary>
  internal unsafe static Microsoft.VisualC.MFC.CControlCreationInfoEx* CControlCreationInfoEx_Construct(Microsoft.VisualC.MFC.CControlCreationInfoEx* info) {
    iik((CControlCreationInfo*)info);
    IntPtr handle = (IntPtr)GCHandle.Alloc((object)null);
    *(int*)((byte*)info + 4) = (int)handle;
    return info;
  }

  /// <summary>
  /// Treats the first integer of root as a GCHandle and returns its target as the events helper;
  /// the cast throws InvalidCastException if the target is another type. EventsHelperRoot_Value
  /// below performs the same steps.
  /// </summary>
  [SecuritySafeCritical]
  internal unsafe static Microsoft.VisualC.MFC.CWinFormsEventsHelper EventsHelperRoot_Target(ck* root) {
    Microsoft.VisualC.MFC.CWinFormsEventsHelper result;
    IntPtr pointer = new IntPtr(*(int*)root);
    GCHandle handle = (GCHandle)pointer;
    result = (Microsoft.VisualC.MFC.CWinFormsEventsHelper)handle.Target;
    return result;
  }

  [SecuritySafeCritical]
  internal unsafe static Microsoft.VisualC.MFC.CWinFormsEventsHelper EventsHelperRoot_Value(ck* root) {
    Microsoft.VisualC.MFC.CWinFormsEventsHelper result;
    IntPtr pointer = new IntPtr(*(int*)root);
    GCHandle handle = (GCHandle)pointer;
    result = (Microsoft.VisualC.MFC.CWinFormsEventsHelper)handle.Target;
    return result;
  }

  /// <summary>
  /// Gets the events helper from the GCHandle slot at byte offset 240 of the site and returns that
  /// helper's managed control. An invalid-argument exception is thrown when either the helper or
  /// its control is null, so callers get a non-null control or an exception.
  /// </summary>
  internal unsafe static System.Windows.Forms.Control CWinFormsControlSite_GetControl(Microsoft.VisualC.MFC.CWinFormsControlSite* site) {
    System.Windows.Forms.Control control = null;
    control = EventsHelperRoot_Target((ck*)((byte*)site + 240)).Control;
    int isValid;
    if (EventsHelperRoot_Value((ck*)((byte*)site + 240)) != null && control != null) {
      isValid = 1;
    } else {
      isValid = 0;
    }
    System.Windows.Forms.Control result;
    int valid = isValid;
    if (valid == 0) {
      AfxThrowInvalidArgException();
    }
    result = control;
    return result;
  }

  /// <summary>
  /// Returns the pointer stored at offset 108, the same slot WinFormsControl_GetControl reads as a
  /// control site.
  /// </summary>
  internal unsafe static COleControlSite* CWnd_GetOleControlSite(CWnd* window) {
    COleControlSite* result = (COleControlSite*)(*(int*)((byte*)window + 108));
    return result;
  }

  internal unsafe static void CObject_Serialize(CObject* instance, CArchive* ar) { }

  /// <summary>
  /// Kills the timer on the window's own handle; the result is zero when that window has no such
  /// timer.
  /// </summary>
  internal unsafe static int CWnd_KillTimer(CWnd* window, uint nIDEvent) {
    int result = KillTimer((HWND__*)(*(int*)((byte*)window + 32)), nIDEvent);
    return result;
  }

  internal unsafe static void CWnd_UpdateWindow(CWnd* window) {
    UpdateWindow((HWND__*)(*(int*)((byte*)window + 32)));
  }

  /// <summary>
  /// Converts the rectangle edges to the position-and-size form passed to ehl: x is left, y is top,
  /// width is right minus left, and height is bottom minus top. For example, (10, 20, 110, 70)
  /// becomes 10, 20, 100, 50. bRepaint is passed along unchanged.
  /// </summary>
  internal unsafe static void CWnd_MoveWindow(CWnd* window, tagRECT* lpRect, int bRepaint) {
    ehl(window, *(int*)lpRect, *(int*)((byte*)lpRect + 4), *(int*)((byte*)lpRect + 8) - *(int*)lpRect, *(int*)((byte*)lpRect + 12) - *(int*)((byte*)lpRect + 4), bRepaint);
  }

  /// <summary>
  /// Nonzero only when all four edges match.
  /// </summary>
  internal unsafe static int CRect_Equals(CRect* rect, tagRECT* lpRect) {
    int result = EqualRect((tagRECT*)rect, lpRect);
    return result;
  }

  /// <summary>
  /// CRect and RECT share the same four-int layout, so the conversion is a pointer cast with no
  /// copy.
  /// </summary>
  internal unsafe static tagRECT* CRect_ToRect(CRect* rect) {
    tagRECT* result = (tagRECT*)rect;
    return result;
  }

  internal unsafe static void CWnd_GetWindowRect(CWnd* window, tagRECT* lpRect) {
    GetWindowRect((HWND__*)(*(int*)((byte*)window + 32)), lpRect);
  }

  /// <summary>
  /// Sets all four edges to zero, which gives an empty rectangle at the origin.
  /// </summary>
  internal unsafe static CRect* CRect_Construct(CRect* rect) {
    *(int*)rect = 0;
    *(int*)((byte*)rect + 4) = 0;
    *(int*)((byte*)rect + 8) = 0;
    *(int*)((byte*)rect + 12) = 0;
    return rect;
  }

  /// <summary>
  /// Defers to default processing of the current message; Display_OnActivate relies on this before
  /// it changes opacity.
  /// </summary>
  internal unsafe static void CWnd_OnActivate(CWnd* window, uint nState, CWnd* pWndOther, int bMinimized) {
    CWnd_Default(window);
  }

  internal unsafe static void CWnd_DoDataExchange(CWnd* window, CDataExchange* pDX) { }

  internal unsafe static void FreeMemory(void* p) {
    delete(p);
  }

  internal unsafe static std._Ignore* IgnoreIdentity(std._Ignore* ignore) {
    return ignore;
  }

  /// <summary>
  /// Assignment leaves target unchanged and returns it; no state is copied from source.
  /// </summary>
  [SpecialName]
  internal unsafe static std.dg* Dg_Assign(std.dg* target, std.dg* source) {
    return target;
  }

  /// <summary>
  /// Tears down the LED array through the underlying CPtrArray destructor, which releases the
  /// pointer storage; the LEDComponant objects themselves are not destroyed by this call.
  /// </summary>
  internal unsafe static void LedArray_Destruct(dh* array) {
    CPtrArray_Destructor((CPtrArray*)array);
  }

  /// <summary>
  /// After the base exchange, attaches the dialog item with ID 1007 to the window member at byte
  /// offset 372 of the dialog.
  /// </summary>
  internal unsafe static void KeybDialog_DoDataExchange(CAdditionalKeybDialog* dialog, CDataExchange* pDX) {
    CWnd_DoDataExchange((CWnd*)dialog, pDX);
    DDX_Control(pDX, 1007, (CWnd*)((byte*)dialog + 372));
  }

  internal unsafe static AFX_MSGMAP* KeybDialog_GetMessageMap(CAdditionalKeybDialog* dialog) {
    AFX_MSGMAP* result = eie();
    return result;
  }

  /// <summary>
  /// The ini-file object's first member is a CString, and only that member is destroyed here.
  /// </summary>
  internal unsafe static void IniFile_Destruct(CIniFile* iniFile) {
    CString_Destructor((ATL.CStringT*)iniFile);
  }

  /// <summary>
  /// Passes system commands straight to default processing.
  /// </summary>
  internal unsafe static void KeybDialog_OnSysCommand(CAdditionalKeybDialog* dialog, uint nID, int lParam) {
    CWnd_OnSysCommand((CWnd*)dialog, nID, lParam);
  }

  /// <summary>
  /// Returns the icon handle cached at byte offset 488 of the dialog.
  /// </summary>
  internal unsafe static HICON__* KeybDialog_GetIcon(CAdditionalKeybDialog* dialog) {
    HICON__* result = (HICON__*)(*(int*)((byte*)dialog + 488));
    return result;
  }

  /// <summary>
  /// Same 0 or 1 normalization as Display_StopTimer.
  /// </summary>
  internal unsafe static int KeybDialog_StopTimer(CAdditionalKeybDialog* dialog, uint TimerVal) {
    int result;
    if (CWnd_KillTimer((CWnd*)dialog, TimerVal) == 0) {
      result = 0;
    } else {
      result = 1;
    }
    return result;
  }

  internal unsafe static void KeybDialog_OnIdle(CAdditionalKeybDialog* dialog) { }

  /// <summary>
  /// Walks the LED pointer array at byte offset 536 of the dialog and, for each LED, calls
  /// LedEnableElement with the same six values in a fixed order. The array size is read again on
  /// each pass, and an empty array makes the loop do nothing.
  /// </summary>
  internal unsafe static void KeybDialog_ApplyLedStates(CAdditionalKeybDialog* dialog) {
    LEDComponant* led = null;
    for (int index = 0; index < CPtrArray_GetSize((CPtrArray*)((byte*)dialog + 536)); index++) {
      led = LedArray_GetAt((dh*)((byte*)dialog + 536), index);
      LedEnableElement(led, bqb);
      LedEnableElement(led, bqa);
      LedEnableElement(led, bpz);
      LedEnableElement(led, bpy);
      LedEnableElement(led, bpx);
      LedEnableElement(led, bpw);
    }
  }

  /// <summary>
  /// Both GetAt helpers cast the raw pointer stored at nIndex, so they assume the array holds only
  /// objects of the named type.
  /// </summary>
  internal unsafe static CSkinButton* ButtonArray_GetAt(di* array, int nIndex) {
    CSkinButton* result = (CSkinButton*)CPtrArray_GetAt((CPtrArray*)array, nIndex);
    return result;
  }

  internal unsafe static CSkinLabel* LabelArray_GetAt(dj* array, int nIndex) {
    CSkinLabel* result = (CSkinLabel*)CPtrArray_GetAt((CPtrArray*)array, nIndex);
    return result;
  }

  /// <summary>
  /// Begin wraps the vector's first-element address at offset 0, and ButtonVector_End wraps the
  /// one-past-last address at offset 4. Iterating from Begin until NotEquals(End) is false visits
  /// each element once; in an empty vector the two are equal.
  /// </summary>
  internal unsafe static std.dl* ButtonVector_Begin(std.dk* vector, std.dl* b) {
    ButtonIterator_Construct(b, (CSkinButton**)(*(int*)vector), (std._Container_base0*)vector);
    std.dl* result = b;
    return result;
  }

  internal unsafe static std.dl* ButtonVector_End(std.dk* vector, std.dl* b) {
    ButtonIterator_Construct(b, (CSkinButton**)(*(int*)((byte*)vector + 4)), (std._Container_base0*)vector);
    std.dl* result = b;
    return result;
  }

  internal unsafe static void StringVector_Destruct(std.dm* vector) {
    ekh(vector);
  }

  /// <summary>
  /// Uses the same layout as the button vector: begin comes from offset 0 and end from offset 4.
  /// </summary>
  internal unsafe static std.dn* StringVector_Begin(std.dm* vector, std.dn* b) {
    StringIterator_Construct(b, (ATL.CStringT*)(*(int*)vector), (std._Container_base0*)vector);
    std.dn* result = b;
    return result;
  }

  internal unsafe static std.dn* StringVector_End(std.dm* vector, std.dn* b) {
    StringIterator_Construct(b, (ATL.CStringT*)(*(int*)((byte*)vector + 4)), (std._Container_base0*)vector);
    std.dn* result = b;
    return result;
  }

  /// <summary>
  /// Passes the live range, first to last, to eke, then sets last equal to first. Size becomes 0
  /// while the storage and Capacity stay the same, ready for reuse.
  /// </summary>
  internal unsafe static void StringVector_Clear(std.dm* vector) {
    ijl((std._Container_base0*)vector);
    eke(vector, (ATL.CStringT*)(*(int*)vector), (ATL.CStringT*)(*(int*)((byte*)vector + 4)));
    *(int*)((byte*)vector + 4) = *(int*)vector;
  }

  internal unsafe static LEDComponant* LedArray_GetAt(dh* array, int nIndex) {
    LEDComponant* result = (LEDComponant*)CPtrArray_GetAt((CPtrArray*)array, nIndex);
    return result;
  }

  /// <summary>
  /// Appends through CPtrArray_Add and returns the new element's index.
  /// </summary>
  internal unsafe static int LedArray_Add(dh* array, LEDComponant* newElement) {
    int result = CPtrArray_Add((CPtrArray*)array, (void*)newElement);
    return result;
  }

  /// <summary>
  /// A default-constructed button iterator holds a null element pointer.
  /// </summary>
  internal unsafe static std.dl* ButtonIterator_Construct(std.dl* iterator) {
    ButtonConstIterator_Construct((std.dp*)iterator);
    return iterator;
  }

  internal unsafe static CSkinButton** ButtonIterator_Dereference(std.dl* iterator) {
    CSkinButton** result = ButtonConstIterator_Dereference((std.dp*)iterator);
    return result;
  }

  /// <summary>
  /// Defined as the negation of ButtonConstIterator_Equals, so two iterators differ exactly when
  /// their element addresses differ. StringIterator_NotEquals follows the same rule.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool ButtonIterator_NotEquals(std.dp* iterator, std.dp* _Right) {
    int notEqual;
    if (!ButtonConstIterator_Equals(iterator, _Right)) {
      notEqual = 1;
    } else {
      notEqual = 0;
    }
    bool result = notEqual != 0;
    return result;
  }

  internal unsafe static std.dn* StringIterator_Construct(std.dn* iterator) {
    StringConstIterator_Construct((std.de*)iterator);
    return iterator;
  }

  internal unsafe static ATL.CStringT* StringIterator_Dereference(std.dn* iterator) {
    ATL.CStringT* result = StringConstIterator_Dereference((std.de*)iterator);
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool StringIterator_NotEquals(std.de* iterator, std.de* _Right) {
    int notEqual;
    if (!StringConstIterator_Equals(iterator, _Right)) {
      notEqual = 1;
    } else {
      notEqual = 0;
    }
    bool result = notEqual != 0;
    return result;
  }

  /// <summary>
  /// Compares str1 with str2's character buffer through CString_Compare; any nonzero result counts
  /// as not equal. CString_Equals makes the same test with the opposite outcome.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool CString_NotEquals(ATL.CStringT* str1, ATL.CStringT* str2) {
    int notEqual;
    if (CString_Compare(str1, CSimpleString_GetString((ATL.cj*)str2)) != 0) {
      notEqual = 1;
    } else {
      notEqual = 0;
    }
    bool result = notEqual != 0;
    return result;
  }

  /// <summary>
  /// True when _Ptr lies in the half-open range from first (offset 0) up to, but not including,
  /// last (offset 4). Addresses are compared as unsigned values. With first 0x1000 and last 0x100C,
  /// 0x1008 is inside and 0x100C is not.
  /// </summary>
  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool StringVector_Inside(std.dm* vector, ATL.CStringT* _Ptr) {
    int inside;
    if ((uint)_Ptr < (uint)(*(int*)((byte*)vector + 4)) && (uint)(*(int*)vector) <= (uint)_Ptr) {
      inside = 1;
    } else {
      inside = 0;
    }
    bool result = inside != 0;
    return result;
  }

  /// <summary>
  /// Makes room for _Count more elements beyond the current size, and does nothing when the spare
  /// slots already suffice. Otherwise StringVector_Xlen is called if size plus _Count would exceed
  /// MaxSize, and storage is reallocated to the GrowTo result. Example: size 3 and capacity 4 leave
  /// 1 unused slot, so _Count 2 calls GrowTo(5), which returns 6 slots.
  /// </summary>
  internal unsafe static void StringVector_Reserve(std.dm* vector, uint _Count) {
    if (StringVector_Unused(vector) < _Count) {
      if (StringVector_MaxSize(vector) - StringVector_Size(vector) < _Count) {
        StringVector_Xlen(vector);
      }
      StringVector_Reallocate(vector, StringVector_GrowTo(vector, StringVector_Size(vector) + _Count));
    }
  }

  internal unsafe static void StringVector_Orphan(std.dm* vector, ATL.CStringT* first, ATL.CStringT* last) { }

  internal unsafe static std.dq* Allocator_Construct(std.dq* allocator) {
    return allocator;
  }

  /// <summary>
  /// Starts the vector with all three addresses zero: no storage, size 0 and capacity 0.
  /// </summary>
  internal unsafe static std.dr* StringVal_Construct(std.dr* value, std.dq* allocator) {
    VectorValue_Construct((std.dv*)value);
    return value;
  }

  /// <summary>
  /// Returns a fresh allocator in caller-supplied storage; the allocator holds no state, so any
  /// instance works.
  /// </summary>
  internal unsafe static std.ds* StringVal_GetAllocator(std.dr* value, std.ds* b) {
    WrappedAllocator_Construct(b);
    std.ds* result = b;
    return result;
  }

  internal unsafe static std.dl* ButtonIterator_Construct(std.dl* iterator, CSkinButton** _Parg, std._Container_base0* _Pvector) {
    ButtonConstIterator_Construct((std.dp*)iterator, _Parg, _Pvector);
    return iterator;
  }

  /// <summary>
  /// Advances one element (four bytes) and returns the same iterator.
  /// </summary>
  internal unsafe static std.dl* ButtonIterator_Increment(std.dl* iterator) {
    ButtonConstIterator_Increment((std.dp*)iterator);
    std.dl* result = iterator;
    return result;
  }

  internal unsafe static std.dp* ButtonConstIterator_Construct(std.dp* iterator) {
    *(int*)iterator = 0;
    return iterator;
  }

  /// <summary>
  /// Dereferencing returns the stored element address without checks, so it must point inside the
  /// vector's live range.
  /// </summary>
  internal unsafe static CSkinButton** ButtonConstIterator_Dereference(std.dp* iterator) {
    CSkinButton** result = (CSkinButton**)(*(int*)iterator);
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool ButtonConstIterator_Equals(std.dp* iterator, std.dp* _Right) {
    ButtonConstIterator_Compat(iterator, _Right);
    int equal;
    if (*(int*)iterator == *(int*)_Right) {
      equal = 1;
    } else {
      equal = 0;
    }
    bool result = equal != 0;
    return result;
  }

  internal unsafe static std.dn* StringIterator_Construct(std.dn* iterator, ATL.CStringT* _Parg, std._Container_base0* _Pvector) {
    StringConstIterator_Construct((std.de*)iterator, _Parg, _Pvector);
    return iterator;
  }

  internal unsafe static std.dn* StringIterator_Increment(std.dn* iterator) {
    StringConstIterator_Increment((std.de*)iterator);
    std.dn* result = iterator;
    return result;
  }

  internal unsafe static std.de* StringConstIterator_Construct(std.de* iterator) {
    *(int*)iterator = 0;
    return iterator;
  }

  internal unsafe static ATL.CStringT* StringConstIterator_Dereference(std.de* iterator) {
    ATL.CStringT* result = (ATL.CStringT*)(*(int*)iterator);
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool StringConstIterator_Equals(std.de* iterator, std.de* _Right) {
    StringConstIterator_Compat(iterator, _Right);
    int equal;
    if (*(int*)iterator == *(int*)_Right) {
      equal = 1;
    } else {
      equal = 0;
    }
    bool result = equal != 0;
    return result;
  }

  /// <summary>
  /// Counts free slots between last (offset 4) and end of storage (offset 8). The shift by 2
  /// divides the byte distance by the four-byte element size, so 0x1010 minus 0x1008 gives 2.
  /// </summary>
  internal unsafe static uint StringVector_Unused(std.dm* vector) {
    uint result = (uint)(*(int*)((byte*)vector + 8) - *(int*)((byte*)vector + 4) >> 2);
    return result;
  }

  /// <summary>
  /// Size is (last minus first) divided by 4; for example, 12 bytes gives 3 elements.
  /// </summary>
  internal unsafe static uint StringVector_Size(std.dm* vector) {
    uint result = (uint)(*(int*)((byte*)vector + 4) - *(int*)vector >> 2);
    return result;
  }

  /// <summary>
  /// Proposes 1.5 times the current capacity, falls back to 0 when that growth would pass MaxSize,
  /// and then raises the value to _Count if it is still smaller. Capacity 4 with _Count 5 gives 4 +
  /// 2 = 6. Capacity 0 with _Count 1 gives 0, raised to 1. Capacity 1 grows by 1/2 = 0, so it
  /// relies on _Count.
  /// </summary>
  internal unsafe static uint StringVector_GrowTo(std.dm* vector, uint _Count) {
    uint capacity = StringVector_Capacity(vector);
    int grown;
    if (StringVector_MaxSize(vector) - capacity / 2U < capacity) {
      grown = 0;
    } else {
      grown = (int)(capacity + capacity / 2U);
    }
    capacity = (uint)grown;
    if (capacity < _Count) {
      capacity = _Count;
    }
    uint result = capacity;
    return result;
  }

  internal unsafe static std.ds* WrappedAllocator_Construct(std.ds* allocator) {
    Allocator_Construct((std.dq*)allocator);
    return allocator;
  }

  internal unsafe static void WrappedAllocator_Deallocate(std.ds* allocator, ATL.CStringT* _Ptr, uint _Count) {
    Allocator_Deallocate((std.dq*)allocator, _Ptr, _Count);
  }

  /// <summary>
  /// Zeroes first, last and end of storage.
  /// </summary>
  internal unsafe static std.dv* VectorValue_Construct(std.dv* value) {
    *(int*)value = 0;
    *(int*)((byte*)value + 4) = 0;
    *(int*)((byte*)value + 8) = 0;
    return value;
  }

  /// <summary>
  /// Stores the element address in the iterator's first field. IteratorBase_Adopt has an empty
  /// body, so the iterator keeps no link to its container.
  /// </summary>
  internal unsafe static std.dp* ButtonConstIterator_Construct(std.dp* iterator, CSkinButton** _Parg, std._Container_base0* _Pvector) {
    *(int*)iterator = (int)_Parg;
    IteratorBase_Adopt((std._Iterator_base0*)iterator, (void*)_Pvector);
    return iterator;
  }

  /// <summary>
  /// Moves forward by one four-byte element.
  /// </summary>
  internal unsafe static std.dp* ButtonConstIterator_Increment(std.dp* iterator) {
    *(int*)iterator += 4;
    std.dp* result = iterator;
    return result;
  }

  internal unsafe static void ButtonConstIterator_Compat(std.dp* iterator, std.dp* other) { }

  internal unsafe static std.de* StringConstIterator_Construct(std.de* iterator, ATL.CStringT* _Parg, std._Container_base0* _Pvector) {
    *(int*)iterator = (int)_Parg;
    IteratorBase_Adopt((std._Iterator_base0*)iterator, (void*)_Pvector);
    return iterator;
  }

  internal unsafe static std.de* StringConstIterator_Increment(std.de* iterator) {
    *(int*)iterator += 4;
    std.de* result = iterator;
    return result;
  }

  internal unsafe static void StringConstIterator_Compat(std.de* iterator, std.de* other) { }

  /// <summary>
  /// Capacity is (end of storage minus first) divided by 4.
  /// </summary>
  internal unsafe static uint StringVector_Capacity(std.dm* vector) {
    uint result = (uint)(*(int*)((byte*)vector + 8) - *(int*)vector >> 2);
    return result;
  }

  internal unsafe static void Allocator_Deallocate(std.dq* allocator, ATL.CStringT* _Ptr, uint count) {
    delete(_Ptr);
  }

  internal unsafe static ATL.CStringT* WrappedAllocator_Allocate(std.ds* allocator, uint _Count) {
    ATL.CStringT* result = Allocator_Allocate((std.dq*)allocator, _Count);
    return result;
  }

  internal unsafe static uint WrappedAllocator_MaxSize(std.ds* allocator) {
    uint result = Allocator_MaxSize((std.dq*)allocator);
    return result;
  }

  /// <summary>
  /// Allocation goes through AllocateStrings with no placement hint.
  /// </summary>
  internal unsafe static ATL.CStringT* Allocator_Allocate(std.dq* allocator, uint _Count) {
    ATL.CStringT* result = AllocateStrings(_Count, null);
    return result;
  }

  internal unsafe static uint Allocator_MaxSize(std.dq* _Al) {
    uint result = Allocator_MaxSizeCore(_Al);
    return result;
  }

  /// <summary>
  /// 0x3FFFFFFF is the largest count whose byte size, count times 4 (0xFFFFFFFC), still fits in 32
  /// bits; AllocateStrings applies the same bound.
  /// </summary>
  internal unsafe static uint Allocator_MaxSizeCore(std.dq* allocator) {
    uint result = 1073741823U;
    return result;
  }

  /// <summary>
  /// Moving and forwarding pass the pointer through unchanged.
  /// </summary>
  internal unsafe static ATL.CStringT* MoveString(ATL.CStringT* _Val) {
    ATL.CStringT* result = _Val;
    return result;
  }

  internal unsafe static ATL.CStringT* ForwardString(ATL.CStringT* _Arg) {
    ATL.CStringT* result = _Arg;
    return result;
  }

  /// <summary>
  /// Builds the string at _Ptr from value through Allocator_ConstructAt.
  /// </summary>
  internal unsafe static void WrappedAllocator_ConstructAt(std.ds* allocator, ATL.CStringT* _Ptr, ATL.CStringT* value) {
    Allocator_ConstructAt((std.dq*)allocator, _Ptr, ForwardString(value));
  }

  /// <summary>
  /// The tag returned by GetIteratorCategory only selects the four-argument overload, which does
  /// the actual copy.
  /// </summary>
  internal unsafe static ATL.CStringT* CopyStrings(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest) {
    ATL.CStringT* result;
    std._Nonscalar_ptr_iterator_tag _Iter_cat = GetIteratorCategory(_First, _Dest);
    result = CopyStrings(_First, _Last, _Dest, _Iter_cat);
    return result;
  }

  /// <summary>
  /// Uses the same tag dispatch to destroy a range.
  /// </summary>
  internal unsafe static void DestroyStrings(ATL.CStringT* _First, ATL.CStringT* _Last, std.ds* _Al) {
    std._Nonscalar_ptr_iterator_tag _Iter_cat = GetIteratorCategory(_First, _Last);
    DestroyStrings(_First, _Last, _Al, _Iter_cat);
  }

  internal unsafe static ATL.CStringT* AllocateStrings(uint _Count, ATL.CStringT* hint) {
    void* memory = null;
    if (_Count != 0U) {
      if (1073741823U >= _Count) {
        memory = @new(_Count * 4U);
      }
      if (memory == null) {
        _Xbad_alloc();
      }
    }
    ATL.CStringT* result = (ATL.CStringT*)memory;
    return result;
  }

  internal unsafe static void Allocator_ConstructAt(std.dq* _Al, ATL.CStringT* _Ptr, ATL.CStringT* value) {
    elw(_Al, _Ptr, ForwardString(value));
  }

  /// <summary>
  /// Returns an empty tag whose only use is overload selection.
  /// </summary>
  internal unsafe static std._Nonscalar_ptr_iterator_tag GetIteratorCategory(ATL.CStringT* first, ATL.CStringT* second) {
    std._Nonscalar_ptr_iterator_tag result;
    result = default(std._Nonscalar_ptr_iterator_tag);
    return result;
  }

  /// <summary>
  /// Assigns each source string over an already constructed destination string, stepping four bytes
  /// per element, and returns the destination address just past the last one written. Because it
  /// assigns rather than constructs, the destination slots must already hold live strings. An empty
  /// range returns _Dest unchanged.
  /// </summary>
  internal unsafe static ATL.CStringT* CopyStrings(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest, std._Nonscalar_ptr_iterator_tag category) {
    while (_First != _Last) {
      CString_Assign(_Dest, StringSource(_First));
      _Dest = (ATL.CStringT*)((byte*)_Dest + 4);
      _First = (ATL.CStringT*)((byte*)_First + 4);
    }
    ATL.CStringT* result = _Dest;
    return result;
  }

  /// <summary>
  /// Runs each string's destructor from first up to, but not including, last, without freeing
  /// storage; the block itself is released separately.
  /// </summary>
  internal unsafe static void DestroyStrings(ATL.CStringT* _First, ATL.CStringT* _Last, std.ds* _Al, std._Nonscalar_ptr_iterator_tag category) {
    while (_First != _Last) {
      WrappedAllocator_Destroy(_Al, _First);
      _First = (ATL.CStringT*)((byte*)_First + 4);
    }
  }

  internal unsafe static ATL.CStringT* StringSource(ATL.CStringT* _Arg) {
    ATL.CStringT* result = _Arg;
    return result;
  }

  internal unsafe static void WrappedAllocator_Destroy(std.ds* allocator, ATL.CStringT* _Ptr) {
    Allocator_DestroyAt((std.dq*)allocator, _Ptr);
  }

  internal unsafe static ATL.CStringT* UncheckedString(ATL.CStringT* _Src) {
    ATL.CStringT* result = _Src;
    return result;
  }

  /// <summary>
  /// Gets the category tag and a null value tag, then forwards all arguments to eme.
  /// </summary>
  internal unsafe static ATL.CStringT* UninitializedCopyStrings(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest, std.ds* _Al) {
    ATL.CStringT* result;
    std._Nonscalar_ptr_iterator_tag _Iter_cat = GetIteratorCategory(_First, _Dest);
    result = eme(_First, _Last, _Dest, _Al, StringValueTag(_First), _Iter_cat);
    return result;
  }

  /// <summary>
  /// Writes _Src into the slot and returns the slot.
  /// </summary>
  internal unsafe static ATL.CStringT** AssignStringPointer(ATL.CStringT** _Dest, ATL.CStringT* _Src) {
    *(int*)_Dest = (int)_Src;
    ATL.CStringT** result = _Dest;
    return result;
  }

  internal unsafe static void Allocator_DestroyAt(std.dq* _Al, ATL.CStringT* _Ptr) {
    Allocator_Destroy(_Al, _Ptr);
  }

  /// <summary>
  /// Always null; it serves only as a type tag for overload selection.
  /// </summary>
  internal unsafe static ATL.CStringT* StringValueTag(ATL.CStringT* value) {
    ATL.CStringT* result = null;
    return result;
  }

  /// <summary>
  /// Flags 0 runs the string's destructor without freeing its memory, since the string lives inside
  /// the vector's block.
  /// </summary>
  internal unsafe static void Allocator_Destroy(std.dq* allocator, ATL.CStringT* _Ptr) {
    CString_DeletingDestructor(_Ptr, 0U);
  }

  /// <summary>
  /// Bit 0 of flags decides whether the memory is released after the destructor runs; the pointer
  /// is returned either way.
  /// </summary>
  internal unsafe static void* CString_DeletingDestructor(ATL.CStringT* text, uint flags) {
    CString_Destructor(text);
    if ((flags & 1U) != 0U) {
      delete(text);
    }
    void* result = (void*)text;
    return result;
  }

  /// <summary>
  /// Placement delete does nothing, matching the placement new below, which returns _Where without
  /// allocating.
  /// </summary>
  internal unsafe static void delete(void* memory, void* place) { }

  internal unsafe static void* @new(uint size, void* _Where) {
    void* result = _Where;
    return result;
  }

  internal unsafe static void IteratorBase_Adopt(std._Iterator_base0* iterator, void* container) { }

  /// <summary>
  /// Appends at the index equal to the current size (offset 8) and lets SetAtGrow extend the array.
  /// With 3 elements, the new pointer goes to index 3 and 3 is returned.
  /// </summary>
  internal unsafe static int CPtrArray_Add(CPtrArray* array, void* newElement) {
    int index = *(int*)((byte*)array + 8);
    CPtrArray_SetAtGrow(array, index, newElement);
    int result = index;
    return result;
  }

  /// <summary>
  /// Nonzero when the window has the visible style and so do all its parent windows.
  /// </summary>
  internal unsafe static int CWnd_IsWindowVisible(CWnd* window) {
    int result = IsWindowVisible((HWND__*)(*(int*)((byte*)window + 32)));
    return result;
  }

  /// <summary>
  /// BM_GETIMAGE (246) with wParam 0 (IMAGE_BITMAP) returns the button's current bitmap handle.
  /// </summary>
  internal unsafe static HBITMAP__* CButton_GetBitmap(CButton* button) {
    HBITMAP__* result = (HBITMAP__*)SendMessage((HWND__*)(*(int*)((byte*)button + 32)), 246U, 0U, 0);
    return result;
  }

  /// <summary>
  /// Gets the MFC wrapper object for the bitmap handle and casts it to CBitmap.
  /// </summary>
  internal unsafe static CBitmap* CBitmap_FromHandle(HBITMAP__* hBitmap) {
    CBitmap* result = (CBitmap*)CGdiObject_FromHandle((void*)hBitmap);
    return result;
  }

  internal unsafe static void CEdit_Paste(CEdit* edit) {
    // WM_PASTE (0x302).
    SendMessage((HWND__*)(*(int*)((byte*)edit + 32)), 770U, 0U, 0);
  }

  /// <summary>
  /// Edges are stored in the order left, top, right, bottom at offsets 0, 4, 8 and 12, the layout
  /// that CRect_Width and CRect_Height read.
  /// </summary>
  internal unsafe static CRect* CRect_Construct(CRect* rect, int l, int t, int r, int b) {
    *(int*)rect = l;
    *(int*)((byte*)rect + 4) = t;
    *(int*)((byte*)rect + 8) = r;
    *(int*)((byte*)rect + 12) = b;
    return rect;
  }

  /// <summary>
  /// Creates a GDI font from the description and attaches the new handle to the CFont.
  /// </summary>
  internal unsafe static int CFont_CreateFontIndirect(CFont* font, tagLOGFONTW* lpLogFont) {
    int result = CGdiObject_Attach((CGdiObject*)font, (void*)CreateFontIndirectW(lpLogFont));
    return result;
  }

  internal unsafe static int GetObject(void* h, int c, void* pv) {
    int result = GetObjectW(h, c, pv);
    return result;
  }

  /// <summary>
  /// Reads the font handle at offset 4 and asks GetObjectW for 92 bytes, the size of a LOGFONTW, so
  /// the buffer must be at least that large. The result is the number of bytes written, or 0 on
  /// failure.
  /// </summary>
  internal unsafe static int CFont_GetLogFont(CFont* font, tagLOGFONTW* pLogFont) {
    int result = GetObject((void*)(*(int*)((byte*)font + 4)), 92, (void*)pLogFont);
    return result;
  }

  internal unsafe static CObject* CObject_Construct(CObject* instance) {
    return instance;
  }

  internal unsafe static void CObject_Destruct(CObject* instance) { }

  /// <summary>
  /// EM_GETMODIFY (184) returns nonzero if the edit text changed since the modify flag was last
  /// cleared.
  /// </summary>
  internal unsafe static int CEdit_GetModify(CEdit* edit) {
    int result = SendMessage((HWND__*)(*(int*)((byte*)edit + 32)), 184U, 0U, 0);
    return result;
  }

  /// <summary>
  /// EM_GETLINE (196) copies line nIndex into the buffer. Before the call, the buffer's first
  /// 16-bit value must hold its capacity in characters. The result is the number of characters
  /// copied, without a terminating null.
  /// </summary>
  internal unsafe static int CEdit_GetLine(CEdit* edit, int nIndex, char* lpszBuffer) {
    int result = SendMessage((HWND__*)(*(int*)((byte*)edit + 32)), 196U, (uint)nIndex, (int)lpszBuffer);
    return result;
  }

  [return: MarshalAs(UnmanagedType.U1)]
  internal unsafe static bool CString_Equals(ATL.CStringT* str1, ATL.CStringT* str2) {
    int equal;
    if (CString_Compare(str1, CSimpleString_GetString((ATL.cj*)str2)) == 0) {
      equal = 1;
    } else {
      equal = 0;
    }
    bool result = equal != 0;
    return result;
  }

  /// <summary>
  /// Leaves timer messages to default processing.
  /// </summary>
  internal unsafe static void CWnd_OnTimer(CWnd* window, uint nIDEvent) {
    CWnd_Default(window);
  }

  /// <summary>
  /// Maps the parent window handle back to a CWnd pointer.
  /// </summary>
  internal unsafe static CWnd* CWnd_GetParent(CWnd* window) {
    CWnd* result = CWnd_FromHandle(GetParent((HWND__*)(*(int*)((byte*)window + 32))));
    return result;
  }

  /// <summary>
  /// Draws using the device-context handle stored at offset 4 of the CDC.
  /// </summary>
  internal unsafe static int CDC_DrawIcon(CDC* dc, int x, int y, HICON__* hIcon) {
    int result = DrawIcon((HDC__*)(*(int*)((byte*)dc + 4)), x, y, hIcon);
    return result;
  }

  /// <summary>
  /// Height is bottom minus top, so (10, 20, 110, 70) gives 50; the width helper below gives 100
  /// for the same rectangle.
  /// </summary>
  internal unsafe static int CRect_Height(CRect* rect) {
    int result = *(int*)((byte*)rect + 12) - *(int*)((byte*)rect + 4);
    return result;
  }

  internal unsafe static int CRect_Width(CRect* rect) {
    int result = *(int*)((byte*)rect + 8) - *(int*)rect;
    return result;
  }

  internal unsafe static void CWnd_GetClientRect(CWnd* window, tagRECT* lpRect) {
    GetClientRect((HWND__*)(*(int*)((byte*)window + 32)), lpRect);
  }

  /// <summary>
  /// Accepts a null CDC and returns a null HDC instead of reading offset 4.
  /// </summary>
  internal unsafe static HDC__* CDC_GetSafeHdc(CDC* dc) {
    int handle;
    if (dc == null) {
      handle = 0;
    } else {
      handle = *(int*)((byte*)dc + 4);
    }
    HDC__* result = (HDC__*)handle;
    return result;
  }

  /// <summary>
  /// Sends synchronously to the window handle at offset 32; the thunk below forwards the call
  /// unchanged.
  /// </summary>
  internal unsafe static int CWnd_SendMessage(CWnd* window, uint message, uint wParam, int lParam) {
    int result = SendMessage((HWND__*)(*(int*)((byte*)window + 32)), message, wParam, lParam);
    return result;
  }

  internal unsafe static int CWnd_SendMessageThunk(CWnd* window, uint message, uint wParam, int lParam) {
    int result = CWnd_SendMessage(window, message, wParam, lParam);
    return result;
  }

  internal unsafe static int CWnd_IsIconic(CWnd* window) {
    int result = IsIconic((HWND__*)(*(int*)((byte*)window + 32)));
    return result;
  }

  internal unsafe static void CWnd_OnSysCommand(CWnd* window, uint nID, int lParam) {
    CWnd_Default(window);
  }

  /// <summary>
  /// EM_LIMITTEXT (197) sets the maximum number of characters the edit control accepts.
  /// </summary>
  internal unsafe static void CEdit_SetLimitText(CEdit* edit, uint nMax) {
    SendMessage((HWND__*)(*(int*)((byte*)edit + 32)), 197U, nMax, 0);
  }

  internal unsafe static int CPtrArray_GetSize(CPtrArray* array) {
    int result = *(int*)((byte*)array + 8);
    return result;
  }

  /// <summary>
  /// Calls the wide-character SendMessageW; the 32-bit lParam and int result match the 32-bit
  /// pointers used throughout.
  /// </summary>
  internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam) {
    int result = SendMessageW(hWnd, Msg, wParam, lParam);
    return result;
  }

  /// <summary>
  /// WM_SETICON (128): wParam 1 sets the large icon and 0 the small one. The previous icon handle
  /// of that size is returned.
  /// </summary>
  internal unsafe static HICON__* CWnd_SetIcon(CWnd* window, HICON__* hIcon, int bBigIcon) {
    HICON__* result = (HICON__*)SendMessage((HWND__*)(*(int*)((byte*)window + 32)), 128U, (uint)bBigIcon, (int)hIcon);
    return result;
  }

  internal unsafe static void* CObject_New(uint nSize) {
    void* result = @new(nSize);
    return result;
  }

  /// <summary>
  /// The element count is at offset 8, the same position CPtrArray_GetSize reads.
  /// </summary>
  internal unsafe static int CStringArray_GetSize(CStringArray* array) {
    int result = *(int*)((byte*)array + 8);
    return result;
  }

  /// <summary>
  /// Reads the application pointer at offset 4 of the module state returned by AfxGetModuleState.
  /// </summary>
  internal unsafe static CWinApp* AfxGetApp() {
    CWinApp* result = (CWinApp*)(*(int*)((byte*)AfxGetModuleState() + 4));
    return result;
  }

  /// <summary>
  /// Passes the numeric ID as an integer resource name and 14 (RT_GROUP_ICON) as the type.
  /// AfxFindResourceHandle returns the module holding that icon group, and LoadIconW loads the icon
  /// from it. IDs are cut to 16 bits.
  /// </summary>
  internal unsafe static HICON__* CWinApp_LoadIcon(CWinApp* application, uint nIDResource) {
    HICON__* result = LoadIconW(AfxFindResourceHandle((char*)(ushort)nIDResource, (char*)14), (char*)(ushort)nIDResource);
    return result;
  }

  internal unsafe static std.dg* Dg_Construct(std.dg* value) {
    return value;
  }

  /// <summary>
  /// Only the CString member at byte offset 4 of the entry is destroyed.
  /// </summary>
  internal unsafe static void ApplicationEntry_Destruct(aom_or_appli* entry) {
    CString_Destructor((ATL.CStringT*)((byte*)entry + 4));
  }
}
