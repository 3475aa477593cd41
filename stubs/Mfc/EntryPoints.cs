// Plain stand-in for the native MFC/ATL/C++ library/GDI+/Win32 entry points that Module1 calls, which are
// not on this machine: each has the signature its call sites need and a plain body (no window here, so
// nothing is shown and there is no native object: 0, null or default comes back).
internal unsafe partial class Module1 : NativeEntryPoints { }
namespace MyNOEPhoneIPDesktop { internal unsafe partial class Module1 : NativeEntryPoints { } }

internal unsafe class NativeEntryPoints
{
  internal static HINSTANCE__* AfxFindResourceHandle(char* a, char* b) => default;
  internal static void* AfxGetModuleState() => default;
  /// <summary>
  /// Returns normally in this stub, and so do the three next Afx throw functions. MFC's versions
  /// throw a CInvalidArgException, CMemoryException, CNotSupportedException or COleException and
  /// never return, so here code after such a call keeps running.
  /// </summary>
  internal static void AfxThrowInvalidArgException() { }
  internal static void AfxThrowMemoryException() { }
  internal static void AfxThrowNotSupportedException() { }
  internal static void AfxThrowOleException(int a) { }
  internal static int AppendMenuW(int a, uint b, uint c, char* d) => default;
  internal static void AttachThreadInput(uint a, uint b, int c) { }
  /// <summary>
  /// Leaves the first rectangle as it was and returns nothing in this stub. Win32 CopyRect copies
  /// the second rectangle into the first and returns nonzero on success.
  /// </summary>
  internal static void CopyRect(tagRECT* a, tagRECT* b) { }
  internal static int CreateDirectoryW(char* a, _SECURITY_ATTRIBUTES* b) => default;
  internal static void* CreateEventW(int a, int b, int c, int d) => default;
  internal static void* CreateFontIndirectW(tagLOGFONTW* a) => default;
  internal static HMENU__* CreatePopupMenu() => default;
  internal static void DDX_CBString(CDataExchange* a, int b, ATL.CStringT* c) { }
  internal static void DDX_Check(CDataExchange* a, int b, int* c) { }
  internal static void DDX_Control(CDataExchange* a, int b, CWnd* c) { }
  internal static void DDX_Radio(CDataExchange* a, int b, int* c) { }
  internal static void DDX_Text(CDataExchange* a, int b, ATL.CStringT* c) { }
  internal static void DDX_Text(CDataExchange* a, int b, int* c) { }
  internal static void DDX_Text(CDataExchange* a, int b, uint* c) { }
  internal static void DDX_Text(CDataExchange* a, int b, double* c) { }
  internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* a) { }
  internal static void DeleteMenu(HMENU__* a, uint b, uint c) { }
  internal static void DeleteObject(void* a) { }
  internal static void DeregisterEventSource(int a) { }
  internal static int DrawIcon(HDC__* a, int b, int c, HICON__* d) => default;
  internal static uint EnableMenuItem(int a, uint b, uint c) => default;
  internal static void EnableWindow(HWND__* a, int b) { }
  internal static int EqualRect(tagRECT* a, tagRECT* b) => default;
  internal static void* GdipAlloc(uint a) => default;
  internal static int GdipCreateFontFamilyFromName(char* a, Gdiplus.GpFontCollection* b, Gdiplus.GpFontFamily** c) => default;
  internal static Gdiplus.Status GdipCreateHICONFromBitmap(Gdiplus.GpBitmap* a, HICON__** b) => default;
  internal static int GdipCreateImageAttributes(Gdiplus.GpImageAttributes** a) => default;
  internal static int GdipCreateStringFormat(int a, ushort b, Gdiplus.GpStringFormat** c) => default;
  internal static void GdipDeleteFont(Gdiplus.GpFont* a) { }
  internal static void GdipDeleteFontFamily(Gdiplus.GpFontFamily* a) { }
  internal static void GdipDeleteGraphics(Gdiplus.GpGraphics* a) { }
  internal static void GdipDeleteStringFormat(Gdiplus.GpStringFormat* a) { }
  internal static void GdipDisposeImageAttributes(Gdiplus.GpImageAttributes* a) { }
  /// <summary>
  /// Reports Status Ok (0) in this stub yet draws nothing; GdipFillEllipse below does the same.
  /// </summary>
  internal static Gdiplus.Status GdipDrawString(Gdiplus.GpGraphics* a, char* b, int c, Gdiplus.GpFont* d, Gdiplus.RectF* e, Gdiplus.GpStringFormat* f, Gdiplus.GpBrush* g) => default;
  internal static Gdiplus.Status GdipFillEllipse(Gdiplus.GpGraphics* a, Gdiplus.GpBrush* b, float c, float d, float e, float f) => default;
  internal static void GdipFree(void* a) { }
  internal static Gdiplus.Status GdipSetImageAttributesColorKeys(Gdiplus.GpImageAttributes* a, Gdiplus.ColorAdjustType b, int c, uint d, uint e) => default;
  internal static Gdiplus.Status GdipSetStringFormatAlign(Gdiplus.GpStringFormat* a, Gdiplus.StringAlignment b) => default;
  internal static Gdiplus.Status GdipSetStringFormatLineAlign(Gdiplus.GpStringFormat* a, Gdiplus.StringAlignment b) => default;
  internal static HWND__* GetActiveWindow() => default;
  /// <summary>
  /// Leaves the rectangle unfilled in this stub, unlike Win32, which fills it with the client area
  /// (left and top 0). GetWindowRect below likewise fills nothing.
  /// </summary>
  internal static void GetClientRect(HWND__* a, tagRECT* b) { }
  internal static HWND__* GetFocus() => default;
  internal static HWND__* GetForegroundWindow() => default;
  internal static int GetKeyState(int a) => default;
  /// <summary>
  /// Always gives 0 in this stub. HRESULT_FROM_WIN32 below also maps every code to 0, whereas Win32
  /// maps only 0 to S_OK and any other code to a failing HRESULT.
  /// </summary>
  internal static uint GetLastError() => default;
  internal static HINSTANCE__* GetModuleHandleA(sbyte* a) => default;
  internal static int GetObjectW(void* a, int b, void* c) => default;
  internal static HWND__* GetParent(HWND__* a) => default;
  /// <summary>
  /// Ignores the default argument c and gives 0 in this stub. Win32 gives that default when the key
  /// or the file is missing.
  /// </summary>
  internal static uint GetPrivateProfileIntW(char* a, char* b, int c, char* d) => default;
  /// <summary>
  /// Writes nothing into buffer d in this stub, not even the default c or a terminating null. Win32
  /// copies the value or the default there and returns the count of characters copied.
  /// </summary>
  internal static uint GetPrivateProfileStringW(char* a, char* b, char* c, char* d, uint e, char* f) => default;
  internal static void* GetProcAddress(HINSTANCE__* a, sbyte* b) => default;
  internal static HMENU__* GetSubMenu(HMENU__* a, int b) => default;
  internal static HMENU__* GetSystemMenu(HWND__* a, int b) => default;
  internal static void GetWindowRect(HWND__* a, tagRECT* b) { }
  internal static uint GetWindowThreadProcessId(HWND__* a, void* b) => default;
  internal static int HRESULT_FROM_WIN32(uint a) => default;
  internal static void* HeapAlloc(int a, uint b, uint c) => default;
  internal static void HeapFree(int a, uint b, void* c) { }
  internal static uint HeapSize(int a, uint b, void* c) => default;
  internal static int ImageList_ReplaceIcon(int a, int b, HICON__* c) => default;
  internal static void InvalidateRect(HWND__* a, void* b, int c) { }
  internal static int IsIconic(HWND__* a) => default;
  internal static int IsWindowVisible(HWND__* a) => default;
  internal static int KillTimer(HWND__* a, uint b) => default;
  internal static HICON__* LoadIconW(HINSTANCE__* a, char* b) => default;
  internal static void* LoadImageW(HINSTANCE__* a, char* b, uint c, int d, int e, uint f) => default;
  internal static HMENU__* LoadMenuW(HINSTANCE__* a, char* b) => default;
  internal static int ModifyMenuW(HMENU__* a, uint b, uint c, uint d, char* e) => default;
  /// <summary>
  /// Fills no output and returns 0 in this stub, which Win32 uses to signal failure.
  /// </summary>
  internal static int MultiByteToWideChar(uint a, uint b, sbyte* c, int d, char* e, int f) => default;
  internal static void PlaySoundW(int a, int b, uint c) { }
  internal static int PostMessageW(int a, uint b, uint c, int d) => default;
  /// <summary>
  /// Returns in this stub. Win32 raises a structured exception in the calling thread, and the call
  /// comes back only if a handler continues execution.
  /// </summary>
  internal static void RaiseException(uint a, uint b, uint c, int d) { }
  internal static int RegisterEventSourceW(int a, char* b) => default;
  internal static int SendMessage(int a, uint b, uint c, int d) => default;
  internal static int SendMessage(int a, uint b, ushort c, int d) => default;
  internal static int SendMessage(int a, uint b, uint c, char* d) => default;
  internal static int SendMessage(int a, uint b, uint c, HBITMAP__* d) => default;
  internal static int SendMessage(int a, uint b, uint c, _TREEITEM* d) => default;
  internal static int SendMessage(int a, uint b, uint c, tagTVINSERTSTRUCTW* d) => default;
  internal static int SendMessage(int a, uint b, uint c, _IMAGELIST* d) => default;
  internal static int SendMessageW(HWND__* a, uint b, uint c, int d) => default;
  internal static int SetLayeredWindowAttributes(HWND__* a, uint b, byte c, uint d) => default;
  internal static void SetWindowLongW(HWND__* a, int b, int c) { }
  internal static char* SysAllocStringByteLen(int a, uint b) => default;
  internal static void SysFreeString(char* a) { }
  internal static uint SysStringByteLen(int a) => default;
  internal static void UpdateWindow(HWND__* a) { }
  /// <summary>
  /// Reports 0 (S_OK) in this stub without copying, so the destination variant keeps its old
  /// contents.
  /// </summary>
  internal static int VariantCopy(tagVARIANT* a, tagVARIANT* b) => default;
  internal static sbyte* W2Ascii(sbyte* a, sbyte* b, int c) => default;
  internal static void* beginQuery;
  internal static void* beginQueryCloseHandle;
  internal static bool bir;
  internal static int bpw;
  internal static int bpx;
  internal static int bpy;
  internal static int bpz;
  internal static int bqa;
  internal static int bqb;
  internal static uint cqy;
  internal static int dbm;
  internal static int dbr;
  internal static void delete(void* a) { }
  internal static void efv(CWnd* a, int b) { }
  internal static AFX_MSGMAP* egf() => default;
  internal static int CWinFormsControl_CreateManagedControl(Microsoft.VisualC.MFC.am* a, uint b, int c, CWnd* d) => default;
  internal static int CWinFormsControl_CreateManagedControl(Microsoft.VisualC.MFC.am* a, System.Type b, uint c, tagRECT* d, CWnd* e, int f) => default;
  internal static int egq(CDialog* a, ushort b, CWnd* c) => default;
  internal static dynamic ehf(Microsoft.VisualC.MFC.CWinFormsControlSite* a) => default;
  internal static int ehi(CWnd* a, uint b) => default;
  internal static uint CWnd_SetTimer(CWnd* a, uint b, uint c, int d) => default;
  internal static void ehl(CWnd* a, int b, int c, int d, int e, int f) { }
  internal static void ehq(CWnd* a, CDataExchange* b) { }
  internal static void ehv(std.dg* a) { }
  internal static void ehv(std.dg* a, std.dg* b) { }
  internal static AFX_MSGMAP* eie() => default;
  internal static void eiu(UNOELeds* a, int b, int c) { }
  internal static void eiv(UNOELeds* a, int b, int c) { }
  internal static void eix(UNOELeds* a) { }
  internal static void eje(UNOELeds* a, int b) { }
  internal static nint eji(di* a, int b) => default;
  internal static void* ejt(dh* a, int b) => default;
  internal static void eke(std.dm* a, ATL.CStringT* b, ATL.CStringT* c) { }
  internal static void ekh(std.dm* a) { }
  internal static uint StringVector_MaxSize(std.dm* a) => default;
  internal static void StringVector_Reallocate(std.dm* a, uint b) { }
  internal static void StringVector_Xlen(std.dm* a) { }
  internal static ATL.CStringT* eln(ATL.CStringT* a) => default;
  internal static void elw(std.dq* a, ATL.CStringT* b, ATL.CStringT* c) { }
  internal static ATL.CStringT* eme(ATL.CStringT* a, ATL.CStringT* b, ATL.CStringT* c, std.ds* d, ATL.CStringT* e, std._Nonscalar_ptr_iterator_tag f) => default;
  internal static void emh(std._Iterator_base0* a, void* b) { }
  internal static int emi(CPtrArray* a, void* b) => default;
  internal static void* CPtrArray_GetAt(CPtrArray* a, int b) => default;
  internal static void ena(CWnd* a, uint b) { }
  internal static void* endQuery;
  internal static void* endQueryCloseHandle;
  internal static int enj(CWnd* a) => default;
  internal static void enk(CWnd* a, uint b, int c) { }
  internal static void enl(CEdit* a, uint b) { }
  internal static int enm(CPtrArray* a) => default;
  internal static AFX_MSGMAP* eod() => default;
  internal static void eow(CWnd* a, int b, uint c) { }
  internal static bool eoy() => default;
  internal static void eoz(bool a) { }
  internal static void epc(std.ew* a) { }
  internal static std.fc* epu(std.ew* a, ATL.CStringT* b) => default;
  internal static void epx(std.fd* a, std.fc* b) { }
  internal static void eqq(std.ew* a, std.fc* b) { }
  internal static std.fc* erb(std.fd* a) => default;
  internal static ATL.CStringT* ers(ATL.CStringT* a) => default;
  internal static std.piecewise_construct_t* ert(std.piecewise_construct_t* a) => default;
  internal static std.fk* eru(std.fk* a) => default;
  internal static std.dg* erv(std.dg* a) => default;
  internal static std.fc* erw(std.ey* a, std.piecewise_construct_t* b, std.fk* c, std.dg* d) => default;
  internal static void erx(std.ew* a, std.fb* b, std.es c, std.fe* d, std.fc* e) { }
  internal static void esq(std.fj* a, std.fc** b, std.fc** c) { }
  internal static void ess(std.fe* a) { }
  internal static void etc(std.fj* a, std.fe* b, std.piecewise_construct_t* c, std.fk* d, std.dg* e) { }
  internal static void etn(CWnd* a, int b, uint c) { }
  internal static AFX_MSGMAP* euc() => default;
  internal static AFX_MSGMAP* euy() => default;
  internal static int CWinFormsControl_CreateManagedControl(Microsoft.VisualC.MFC.gd* a, uint b, int c, int d) => default;
  internal static int CWinFormsControl_CreateManagedControl(Microsoft.VisualC.MFC.gd* a, System.Type b, uint c, tagRECT* d, CWnd* e, int f) => default;
  internal static int CWinFormsControl_CreateManagedControl(Microsoft.VisualC.MFC.ge* a, uint b, int c, int d) => default;
  internal static int CWinFormsControl_CreateManagedControl(Microsoft.VisualC.MFC.ge* a, System.Type b, uint c, tagRECT* d, CWnd* e, int f) => default;
  internal static int CWinFormsControl_CreateManagedControl(Microsoft.VisualC.MFC.gf* a, uint b, int c, int d) => default;
  internal static int CWinFormsControl_CreateManagedControl(Microsoft.VisualC.MFC.gf* a, System.Type b, uint c, tagRECT* d, CWnd* e, int f) => default;
  internal static void ewg(ATL.CImage* a, ATL.CImage.DIBOrientation b) { }
  internal static bool exw() => default;
  internal static void fff(CWnd* a) { }
  internal static uint CharStringSize(std.jq* a) => default;
  internal static void CharStringEos(std.jq* a, uint b) { }
  internal static void CharStringGrow(std.jq* a, uint b, bool c) { }
  internal static void CharStringXlen(std.jq* a) { }
  internal static void CharStringXran(std.jq* a) { }
  internal static sbyte* fht(std.lm* a) => default;
  internal static void CharAllocatorDeallocate(std.ky* a, sbyte* b, uint c) { }
  internal static void CharAllocatorConstruct(std.ky* a, sbyte** b, sbyte** c) { }
  internal static AFX_MSGMAP* fjh() => default;
  internal static AFX_MSGMAP* fkr() => default;
  internal static AFX_MSGMAP* flc() => default;
  internal static AFX_MSGMAP* flo() => default;
  internal static void flq(CIdentityTheftDlg* a) { }
  internal static void flu(asynchData* a) { }
  internal static void fmm(std.om* a) { }
  internal static bool CharWrapAllocatorEquals(std.la* a, std.la* b) => default;
  internal static AFX_MSGMAP* fox() => default;
  internal static void frl(LEDComponant* a, int b, int c) { }
  internal static int frr(LEDComponant* a, int b) => default;
  internal static void frs(LEDComponant* a, int b, int c) { }
  internal static uint ButtonVector_MaxSize(std.dk* a) => default;
  internal static void ButtonVector_Reallocate(std.dk* a, uint b) { }
  internal static void ButtonVector_Xlen(std.dk* a) { }
  internal static CSkinButton** CopyButtons(CSkinButton** a, CSkinButton** b, CSkinButton** c, std._Scalar_ptr_iterator_tag d) => default;
  internal static void DestroyButtons(CSkinButton** a, CSkinButton** b, std.pd* c, std._Scalar_ptr_iterator_tag d) { }
  internal static void ftd(std.pg* a, CSkinButton** b, CSkinButton** c) { }
  internal static std._Scalar_ptr_iterator_tag GetIteratorCategory(CSkinButton** a, CSkinButton** b) => default;
  internal static void fth(std.pg* a, CSkinButton** b, CSkinButton** c) { }
  internal static int gft() => default;
  internal static std.kb* gir(std.kb* a, std.kb* b, uint c, uint d) => default;
  internal static std.kb* gir(std.kb* a, char* b, uint c) => default;
  internal static uint gis(std.kb* a) => default;
  internal static char* giz(std.lk* a) => default;
  internal static void gna(CArchive* a) { }
  internal static uint gnc(char* a) => default;
  internal static void gnt(ATL.CTime* a) { }
  internal static void goz(_bstr_t.Data_t* a) { }
  internal static AFX_MSGMAP* gph() => default;
  internal static AFX_MSGMAP* gqu() => default;
  internal static AFX_MSGMAP* grm() => default;
  internal static int grx() => default;
  internal static void gta(NOEKeyBoard* a) { }
  internal static void gtb(NOEKeyBoard* a) { }
  internal static void gtc(NOEKeyBoard* a) { }
  internal static void gtd(NOEKeyBoard* a) { }
  internal static void gte(NOEKeyBoard* a) { }
  internal static void gtl(std.up* a) { }
  internal static std.uu* gub(std.up* a, ATL.CStringT* b) => default;
  internal static void gue(std.uv* a, std.uu* b) { }
  internal static void gux(std.up* a, std.uu* b) { }
  internal static int gvi(std.uv* a) => default;
  internal static std.uu* gwa(std.ur* a, std.piecewise_construct_t* b, std.vc* c, std.dg* d) => default;
  internal static void gwb(std.up* a, std.ut* b, std.un c, std.uw* d, std.uu* e) { }
  internal static std.uu* gwc(std.ur* a, std.piecewise_construct_t* b, std.fk* c, std.dg* d) => default;
  internal static void gwv(std.vb* a, std.uu** b, std.uu** c) { }
  internal static void gxi(std.vb* a, std.uw* b, std.piecewise_construct_t* c, std.vc* d, std.dg* e) { }
  internal static void gxl(std.vb* a, std.uw* b, std.piecewise_construct_t* c, std.fk* d, std.dg* e) { }
  internal static AFX_MSGMAP* gyc() => default;
  internal static AFX_MSGMAP* gyn() => default;
  internal static std.kb* gzx(std.kb* a, uint b, uint c, std.kb* d, uint e, uint f) => default;
  internal static uint gzy(std.kb* a, char* b, uint c, uint d) => default;
  internal static int gzz(std.kb* a, uint b, uint c, std.kb* d, uint e, uint f) => default;
  internal static void hac(std.vn* a) { }
  internal static void* hao(std.vn* a) => default;
  internal static void hau(std.vv* a) { }
  internal static void hav(std.vo* a, int b, std.vw* c) { }
  internal static std.vp* hax(std.vl* a) => default;
  internal static void hay(std.vl* a) { }
  internal static bool haz(std.vl* a, std.vl* b) => default;
  internal static AFX_MSGMAP* hgw() => default;
  internal static int PhoneDlgSetTimer(CPhoneDlgDlg* a, uint b, uint c, uint d) => default;
  internal static void hio(CPhoneDlgDlg* a, int b, int c) { }
  internal static void hip(CPhoneDlgDlg* a, int b, int c) { }
  internal static void his(CPhoneDlgDlg* a, int b) { }
  internal static void hji(CPhoneDlgDlg* a, uint b, int c) { }
  internal static void hjj(CPhoneDlgDlg* a, uint b, int c) { }
  internal static void hjk(CPhoneDlgDlg* a, tagCOPYDATASTRUCT* b) { }
  internal static bool hjp() => default;
  internal static void hjs(CPhoneDlgDlg* a, int b) { }
  internal static bool hjt(CPhoneDlgDlg* a) => default;
  internal static void hkm(ATL.wk* a) { }
  internal static void hma(Gdiplus.Image* a) { }
  internal static void hmk(Gdiplus.Brush* a) { }
  internal static AFX_MSGMAP* hni() => default;
  internal static void hnr(std.dq* a, ATL.CStringT* b, ATL.CStringT* c) { }
  internal static void hns(std.dq* a, ATL.CStringT* b, ATL.CStringT* c) { }
  internal static _TREEITEM* TreeCtrlInsertItem(CTreeCtrl* a, uint b, char* c, int d, int e, uint f, uint g, int h, _TREEITEM* i, _TREEITEM* j) => default;
  internal static AFX_MSGMAP* hoh() => default;
  internal static AFX_MSGMAP* hpm() => default;
  internal static AFX_MSGMAP* hqk() => default;
  internal static void hqv(PpGeneral* a) { }
  internal static AFX_MSGMAP* hsy() => default;
  internal static AFX_MSGMAP* huh() => default;
  internal static AFX_MSGMAP* hvl() => default;
  internal static void hvu(PpSounds* a, int b) { }
  internal static void hwa(PpSounds* a) { }
  internal static ATL.CRegKey* iak(ATL.CRegKey* a) => default;
  internal static void ial(ATL.CRegKey* a, ATL.CRegKey* b) { }
  internal static void ich(ATL.aad* a, int b) { }
  internal static void icj(ATL.xw* a, int b) { }
  internal static void ick(ATL.aae* a) { }
  internal static void iek(UNOELeds* a) { }
  internal static void iik(CControlCreationInfo* a) { }
  internal static void iil(COleControlSiteOrWnd* a) { }
  internal static CWnd* CWnd_GetDlgItem(CWnd* a, int b) => default;
  internal static void* CWnd_GetControlUnknown(CWnd* a) => default;
  internal static int CWnd_Default(CWnd* a) => default;
  internal static void iiv(CWnd* a) { }
  internal static int CDialog_PreTranslateMessage(CDialog* a, tagMSG* b) => default;
  internal static void CDialog_OnInitDialog(CDialog* a) { }
  internal static void iiy(CWnd* a) { }
  internal static void iiz(CDialog* a) { }
  internal static CRuntimeClass* CDialog_GetThisClass() => default;
  internal static void ijc(void* a) { }
  internal static void CString_Destructor(ATL.CStringT* a) { }
  internal static void ije(ATL.CStringT* a) { }
  /// <summary>
  /// Returns in this stub, whereas the C++ library's version throws std::bad_alloc.
  /// </summary>
  internal static void _Xbad_alloc() { }
  internal static void CPtrArray_SetAtGrow(CPtrArray* a, int b, void* c) { }
  internal static void ijl(std._Container_base0* a) { }
  internal static void* CGdiObject_FromHandle(void* a) => default;
  internal static void CWnd_UpdateData(CWnd* a, int b) { }
  internal static void ijz(CWnd* a) { }
  internal static int CGdiObject_Attach(CGdiObject* a, void* b) => default;
  internal static int CString_Compare(ATL.CStringT* a, char* b) => default;
  internal static void CWnd_EnableWindow(CWnd* a, int b) { }
  internal static CWnd* CWnd_FromHandle(HWND__* a) => default;
  internal static void CWnd_ShowWindow(CWnd* a, int b) { }
  internal static void CString_Assign(ATL.CStringT* a, char* b) { }
  internal static void CString_Assign(ATL.CStringT* a, ATL.CStringT* b) { }
  internal static void CPtrArray_Destructor(CPtrArray* a) { }
  internal static char* CSimpleString_GetString(ATL.cj* a) => default;
  internal static void ilf(CWnd* a) { }
  internal static CMenu* CMenu_FromHandle(HMENU__* a) => default;
  internal static int CMenu_Attach(CMenu* a, HMENU__* b) => default;
  internal static int ilt(_RTL_CRITICAL_SECTION* a, uint b, uint c) => default;
  internal static CRuntimeClass* imq() => default;
  internal static void ina(std.exception* a) { }
  internal static void* inb(uint a) => default;
  internal static void inc(CDialog* a) { }
  internal static int CWnd_IsWindowEnabled(CWnd* a) => default;
  internal static void ine(CCmdTarget* a) { }
  internal static void inp(std.ko* a) { }
  internal static sbyte* StreamBufEback(std.kg* a) => default;
  internal static sbyte* StreamBufGptr(std.kg* a) => default;
  internal static sbyte* StreamBufPptr(std.kg* a) => default;
  internal static sbyte* StreamBufEgptr(std.kg* a) => default;
  internal static void StreamBufSetg(std.kg* a, sbyte* b, sbyte* c, sbyte* d) { }
  internal static sbyte* StreamBufEpptr(std.kg* a) => default;
  internal static void StreamBufSetp(std.kg* a, void* b, void* c) { }
  internal static void StreamBufSetp(std.kg* a, sbyte* b, sbyte* c, sbyte* d) { }
  internal static ATL.CStringT* ior(CMapStringToString* a, char* b) => default;
  internal static int CDocument_OnNewDocument(CDocument* a) => default;
  internal static CRuntimeClass* CDocument_GetThisClass() => default;
  internal static int CView_DoPreparePrinting(CView* a, CPrintInfo* b) => default;
  internal static int CView_PreCreateWindow(CView* a, tagCREATESTRUCTW* b) => default;
  internal static CRuntimeClass* CView_GetThisClass() => default;
  internal static void itt(CSkinDialog* a) { }
  internal static void itu(CWnd* a, CWnd* b) { }
  internal static void CPropertyPage_SetModified(CPropertyPage* a, int b) { }
  internal static int CWnd_OnCommand(CWnd* a, uint b, int c) => default;
  internal static CRuntimeClass* CPropertyPage_GetThisClass() => default;
  internal static int CPropertyPage_OnNotify(CPropertyPage* a, uint b, int c, int* d) => default;
  internal static int ius(CPropertyPage* a) => default;
  internal static CImageList* iuu(int a) => default;
  internal static char* iwa(char* a, char b) => default;
  internal static void iwg(CDataExchange* a, int b, uint* c) { }
  /// <summary>
  /// Gives 0 for every argument in this stub, not the absolute value.
  /// </summary>
  internal static int labs(int a) => default;
  /// <summary>
  /// Moves no bytes in this stub and returns null, not the destination. memmove below behaves the
  /// same, and memset fills nothing.
  /// </summary>
  internal static void* memcpy(void* a, void* b, uint c) => default;
  internal static void* memmove(void* a, void* b, uint c) => default;
  internal static void memset(void* a, int b, uint c) { }
  /// <summary>
  /// Gives null in this stub. The C++ operator new gives memory or throws std::bad_alloc, never
  /// null.
  /// </summary>
  internal static void* @new(uint a) => default;
  /// <summary>
  /// Gives 0 in this stub, whatever the string holds.
  /// </summary>
  internal static int strlen(sbyte* a) => default;
  /// <summary>
  /// Appends nothing in this stub yet returns 0, which the C runtime uses for success. wcsncpy
  /// below copies nothing.
  /// </summary>
  internal static int wcscat_s(char* a, uint b, char* c) => default;
  internal static void wcsncpy(char* a, char* b, uint c) { }
}
