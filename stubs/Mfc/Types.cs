// Plain stand-in for the native MFC/ATL/C++ library/GDI+/Win32 side of the main program, which is not on
// this machine: opaque types only, so that Module1 compiles; nothing here holds a native layout.
internal struct AFX_MSGMAP { } internal struct AomConfigureDlg { } internal struct Aom_Disp { }
internal struct C4068_Disp { } internal struct CAdditionalKeybDialog { } internal struct CArchive { }
internal struct CBitmap { } internal struct CButton { } internal struct CCombinetDialog { }
internal struct CComboBox { } internal struct CDC { } internal struct CDataExchange { }
internal struct CDialog { } internal struct CDocument { internal struct CDocumentAdapter { } }
internal struct CDumpContext { } internal struct CEdit { } internal struct CEventLog { }
internal struct CFile { } internal struct CFileStatus { } internal struct CFont { }
internal struct CHTTPSDlg { } internal struct CHotKeyCtrl { } internal struct CIdentityTheftDlg { }
internal struct CImageList { } internal struct CIniFile { } internal struct CMainuaApp { }
internal struct CMainuaDoc { } internal struct CMainuaView { } internal struct CMapStringToString { }
internal struct CMenu { } internal struct CObject { } internal struct COleControlSite { }
internal struct COleControlSiteOrWnd { } internal struct CPcmmOpenedHandles { }
internal struct CPhoneDlgDlg { } internal struct CPoint { } internal struct CPrintInfo { }
internal struct CPropertyPage { } internal struct CPropertySheet { } internal struct CPtrArray { }
internal struct CRect { } internal struct CRuntimeClass { } internal struct CSize { }
internal struct CSkinButton { } internal struct CSkinLabel { } internal struct CStringArray { }
internal struct CTreeCtrl { } internal struct CWinApp { } internal struct CWnd { }
internal struct CCmdTarget { } internal struct CGdiObject { } internal struct CSkinDialog { }
internal struct CView { } internal struct HMENU__ { } internal struct _RTL_CRITICAL_SECTION { }
internal struct ConfirmChangeSkinDlg { } internal struct EvalDialog { } internal struct HBITMAP__ { }
internal struct HDC__ { } internal struct HICON__ { } internal struct HINSTANCE__ { }
internal struct HTTPSDlg { } internal struct HWND__ { } internal struct HttpsConnection { }
internal struct ITaskbarList3 { } internal struct Jre32bitsCheck { } internal struct KeysShortCuts { }
internal struct MocDisp { } internal struct MyConfiguration { }
internal struct NOEKeyBoard { internal enum NOE_KEYB_TYPE { } internal enum alt_shift_down { } }
internal struct PasswordDlg { } internal struct PbxCnxState { } internal struct PpCallLogs { }
internal struct PpCallParams { } internal struct PpConnect { } internal struct PpGeneral { }
internal struct PpRTPParms { } internal struct PpRecord { } internal struct PpSounds { }
internal struct UNOELeds { } internal struct _IMAGELIST { } internal struct _SECURITY_ATTRIBUTES { }
internal struct _TREEITEM { } internal struct __POSITION { } internal struct aom_or_appli { }
internal struct asynchData { } internal struct ck { } internal struct dh { } internal struct di { }
internal struct dj { } internal struct tagCOPYDATASTRUCT { } internal struct tagCREATESTRUCTW { }
internal struct tagLOGFONTW { } internal struct tagMSG { } internal struct tagRECT { }
internal struct tagTVINSERTSTRUCTW { } internal struct tagVARIANT { }
internal struct Aom { internal enum AomType { } }
internal struct CControlCreationInfo { internal enum HandleKind { } }
internal struct _bstr_t { internal struct Data_t { } }
internal struct LEDComponant { internal enum LEDICONSTATE { LEDICONSTATE_OFFH, LEDICONSTATE_ONH, LEDICONSTATE_OFFHON, LEDICONSTATE_ONHOFFH } }
namespace f { internal struct eo { } }
namespace std
{
  internal struct _Container_base0 { } internal struct _Ignore { } internal struct _Iterator_base0 { }
  internal struct _Nonscalar_ptr_iterator_tag { } internal struct _Scalar_ptr_iterator_tag { }
  internal struct de { } internal struct dg { } internal struct dk { } internal struct dl { }
  internal struct dm { } internal struct dn { } internal struct dp { } internal struct dq { }
  internal struct dr { } internal struct ds { } internal struct dv { } internal struct es { }
  internal struct ev { } internal struct ew { } internal struct ex { } internal struct exception { }
  internal struct ey { } internal struct ez { } internal struct fa { } internal struct fb { }
  internal struct fc { } internal struct fd { } internal struct fe { } internal struct ff { }
  internal struct fg { } internal struct fi { } internal struct fj { } internal struct fk { }
  internal struct fn { } internal struct jo { } internal struct jq { } internal struct kb { }
  internal struct kg { } internal struct ko { } internal struct kv { } internal struct ky { }
  internal struct kz { } internal struct la { } internal struct lk { } internal struct lm { }
  internal struct lo { } internal struct om { } internal struct oo { } internal struct pc { }
  internal struct pd { } internal struct pg { } internal struct piecewise_construct_t { }
  internal struct runtime_error { } internal struct un { } internal struct uo { } internal struct up { }
  internal struct uq { } internal struct ur { } internal struct us { } internal struct ut { }
  internal struct uu { } internal struct uv { } internal struct uw { } internal struct ux { }
  internal struct uy { } internal struct va { } internal struct vb { } internal struct vc { }
  internal struct vf { } internal struct vl { } internal struct vm { } internal struct vn { }
  internal struct vo { } internal struct vp { } internal struct vq { } internal struct vr { }
  internal struct vv { } internal struct vw { } internal struct ka { internal struct sentry { } }
}
namespace ATL
{
  internal struct CAtlBaseModule { } internal struct CAtlReleaseManagedClassFactories { }
  internal struct CAtlTransactionManager { } internal struct CComBSTR { }
  internal struct CComCriticalSection { } internal struct CComVariant { } internal struct CFileTimeSpan { }
  internal struct CHandle { } internal struct CNilStringData { } internal struct CRegKey { }
  internal struct CTime { } internal struct CTimeSpan { } internal struct CWin32Heap { }
  internal struct IAtlStringMgr { } internal struct aad { } internal struct aae { } internal struct CStringT { }
  internal struct cj { } internal struct wj { } internal struct wk { } internal struct wl { }
  internal struct xu { } internal struct xv { } internal struct xw { }
  /// <summary>
  /// DIBOrientation here has only DIBOR_DEFAULT, while ATL's CImage also defines DIBOR_BOTTOMUP and
  /// DIBOR_TOPDOWN.
  /// </summary>
  internal struct CImage { internal enum DIBOrientation { DIBOR_DEFAULT } }
}
namespace Gdiplus
{
  internal struct Bitmap { } internal struct Brush { } internal struct Color { }
  /// <summary>
  /// ColorAdjustType has no members here, while GDI+ defines ColorAdjustTypeDefault,
  /// ColorAdjustTypeBitmap and further values.
  /// </summary>
  internal enum ColorAdjustType { } internal struct Font { } internal struct FontCollection { }
  internal struct FontFamily { } internal struct GpBitmap { } internal struct GpBrush { }
  internal struct GpFont { } internal struct GpFontCollection { } internal struct GpFontFamily { }
  internal struct GpGraphics { } internal struct GpImage { } internal struct GpImageAttributes { }
  internal struct GpStringFormat { } internal struct Graphics { } internal struct Image { }
  internal struct ImageAttributes { } internal struct RectF { } internal struct SolidBrush { }
  /// <summary>
  /// Status has only Ok here, while GDI+'s also has GenericError, InvalidParameter, OutOfMemory and
  /// other failure codes. StringAlignment has no members, unlike GDI+'s StringAlignmentNear,
  /// StringAlignmentCenter and StringAlignmentFar.
  /// </summary>
  internal enum Status { Ok } internal enum StringAlignment { } internal struct StringFormat { }
}
namespace Microsoft.VisualC.MFC
{
  internal struct CControlCreationInfoEx { } internal struct CWinFormsControlSite { } internal struct am { }
  internal struct gd { } internal struct ge { } internal struct gf { }
  internal class CWinFormsEventsHelper { internal System.Windows.Forms.Control Control { get; set; } }
}
