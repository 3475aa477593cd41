/*
 * Supplies the low-level helpers behind narrow char strings, a string-backed stream buffer and a
 * growable array of skin-button pointers. It also wraps the Windows event log and serves several
 * MFC dialogs and an LED component, reading and writing raw object fields at fixed byte offsets.
 * Char and button allocation each pass through a chain of allocator wrappers that ends in
 * AllocateChars or AllocateButtons, which call @new. The string-buffer routines share a state word
 * at +60 and a high-water pointer at +56: StringBufInit sets them, StringBufUnderflow extends the
 * pointer, and StringBufTidy clears both. The LED routines map element indexes 0..5 to window
 * pointers stored inside the component.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Ignores the allocator and passes the count with a null hint, so the count is a byte count
	/// because each char is one byte.
	/// </summary>
	internal unsafe static sbyte* CharAllocatorAllocate(std.ky* allocator, uint _Count)
	{
		return AllocateChars(_Count, null);
	}

	/// <summary>
	/// Goes through CharAllocatorMaxSize, so the limit seen by callers is uint.MaxValue.
	/// </summary>
	internal unsafe static uint CharAllocTraitsMaxSize(std.ky* _Al)
	{
		return CharAllocatorMaxSize(_Al);
	}

	internal unsafe static uint CharAllocatorMaxSize(std.ky* allocator)
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// The value pointer passes through ForwardCharPointer unchanged on its way to
	/// CharAllocTraitsConstruct.
	/// </summary>
	internal unsafe static void CharWrapAllocatorConstruct(std.la* allocator, sbyte** _Ptr, sbyte** value)
	{
		CharAllocTraitsConstruct((std.ky*)allocator, _Ptr, ForwardCharPointer(value));
	}

	/// <summary>
	/// This chain ends in CharAllocatorDestroy, whose body is empty, so destroying a char slot does
	/// no work.
	/// </summary>
	internal unsafe static void CharWrapAllocatorDestroy(std.la* allocator, sbyte** _Ptr)
	{
		CharAllocTraitsDestroy((std.ky*)allocator, _Ptr);
	}

	/// <summary>
	/// Zero bytes yields null rather than an allocation. A failed allocation goes to _Xbad_alloc instead of
	/// returning null.
	/// </summary>
	internal unsafe static sbyte* AllocateChars(uint _Count, sbyte* hint)
	{
		void* memory = null;
		if (_Count != 0U)
		{
			// Every uint passes this test, so any nonzero count reaches @new.
			if (uint.MaxValue >= _Count)
			{
				memory = @new(_Count);
			}
			// Reached only with a nonzero count, so a null result here means @new gave no memory.
			if (memory == null)
			{
				_Xbad_alloc();
			}
		}
		return (sbyte*)memory;
	}

	internal unsafe static sbyte** ForwardCharPointer(sbyte** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void CharAllocTraitsConstruct(std.ky* _Al, sbyte** _Ptr, sbyte** value)
	{
		CharAllocatorConstruct(_Al, _Ptr, ForwardCharPointer(value));
	}

	internal unsafe static void CharAllocTraitsDestroy(std.ky* _Al, sbyte** _Ptr)
	{
		CharAllocatorDestroy(_Al, _Ptr);
	}

	/// <summary>
	/// Empty body: chars need no teardown, so the destroy chain above ends here.
	/// </summary>
	internal unsafe static void CharAllocatorDestroy(std.ky* allocator, sbyte** _Ptr)
	{
	}

	internal unsafe static void CharTraitsAssign(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// Uses memmove, so source and destination may overlap; CharStringReplace relies on this when
	/// it shifts text inside a single buffer. A zero count returns the destination without calling
	/// memmove.
	/// </summary>
	internal unsafe static sbyte* CharTraitsMove(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		if (_Count == 0U)
		{
			return _First1;
		}
		return (sbyte*)memmove((void*)_First1, (void*)_First2, _Count);
	}

	/// <summary>
	/// Uses memcpy, so the ranges must not overlap; CharStringReplace calls it only when the source
	/// is a different string.
	/// </summary>
	internal unsafe static sbyte* CharTraitsCopy(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		if (_Count == 0U)
		{
			return _First1;
		}
		return (sbyte*)memcpy((void*)_First1, (void*)_First2, _Count);
	}

	/// <summary>
	/// An empty string returns 0 without calling strlen; otherwise the result of strlen is narrowed
	/// through int to uint.
	/// </summary>
	internal unsafe static uint CharTraitsLength(sbyte* _First)
	{
		if (*_First == 0)
		{
			return 0U;
		}
		return (uint)(int)strlen(_First);
	}

	internal unsafe static sbyte* fiy(sbyte* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// When the word at +20 is 16 or more, the first pointer-sized field holds the address of the
	/// chars. Otherwise the chars sit inside the object from offset 0. For example, a value of 15
	/// returns str itself, and 31 returns the stored pointer.
	/// </summary>
	internal unsafe static sbyte* CharStringData(std.lm* str)
	{
		if (16U <= *(uint*)((nint)str + 20))
		{
			return fiy(*(sbyte**)str);
		}
		return (sbyte*)str;
	}

	internal unsafe static void RuntimeErrorDestroy(std.runtime_error* error)
	{
		ina((std.exception*)error);
	}

	/// <summary>
	/// Reads the int at byte offset 4652 of the app object.
	/// </summary>
	internal unsafe static int fjb(CMainuaApp* app)
	{
		return *(int*)((nint)app + 4652);
	}

	/// <summary>
	/// Runs ehq first, then binds control 1003 to the CString at +152.
	/// </summary>
	internal unsafe static void fjf(EvalDialog* dialog, CDataExchange* pDX)
	{
		ehq((CWnd*)dialog, pDX);
		DDX_Text(pDX, 1003, (ATL.CStringT*)((nint)dialog + 152));
	}

	internal unsafe static AFX_MSGMAP* fjg(EvalDialog* dialog)
	{
		return fjh();
	}

	internal unsafe static void fjj(EvalDialog* dialog)
	{
	}

	internal unsafe static void fjk(EvalDialog* dialog)
	{
	}

	/// <summary>
	/// Zeroing the handle at +0 and the name pointer at +4 first means the deregister step inside
	/// EventLogRegister finds nothing to close. A null or empty app name leaves the log
	/// unregistered.
	/// </summary>
	internal unsafe static CEventLog* EventLogConstruct(CEventLog* log, char* lpszApp, char* lpszEventMessageDll)
	{
		*(int*)log = 0;
		*(char**)((nint)log + 4) = null;
		if (lpszApp != null && *lpszApp != '\0')
		{
			EventLogRegister(log, lpszApp, lpszEventMessageDll);
		}
		return log;
	}

	/// <summary>
	/// The name pointer is set to null after ijc, so a second destroy skips ijc and does not pass
	/// the same pointer again.
	/// </summary>
	internal unsafe static void EventLogDestroy(CEventLog* log)
	{
		EventLogDeregister(log);
		if (*(char**)((nint)log + 4) != null)
		{
			ijc(*(char**)((nint)log + 4));
		}
		*(char**)((nint)log + 4) = null;
	}

	internal unsafe static void EventLogDeregister(CEventLog* log)
	{
		// DeregisterEventSource is called only for a nonzero handle, and the handle is zeroed in
		// every case, so repeated calls do nothing more.
		if (*(int*)log != 0)
		{
			DeregisterEventSource(*(int*)log);
		}
		*(int*)log = 0;
	}

	internal unsafe static char* EventLogGetAppName(CEventLog* log)
	{
		return *(char**)((nint)log + 4);
	}

	internal unsafe static int EventLogRegister(CEventLog* log, char* lpszApp, char* lpszEventMessageDll)
	{
		// A null or empty name returns 0 and leaves any existing registration as it is.
		if (lpszApp == null || *lpszApp == '\0')
		{
			return 0;
		}
		// Any earlier handle is released before the name is replaced and a new source is
		// registered. A server argument of 0 means the local machine for RegisterEventSourceW.
		EventLogDeregister(log);
		EventLogSetAppName(log, lpszApp);
		*(int*)log = RegisterEventSourceW(0, lpszApp);
		// Returns 1 only when RegisterEventSourceW gave a nonzero handle.
		return (*(int*)log != 0) ? 1 : 0;
	}

	internal unsafe static void EventLogSetAppName(CEventLog* log, char* lpszApp)
	{
		if (lpszApp != null)
		{
			// The 1040-byte name buffer is allocated once through inb and reused by later calls;
			// if inb returns null, no name is stored.
			if (*(char**)((nint)log + 4) == null)
			{
				*(char**)((nint)log + 4) = (char*)inb(1040U);
			}
			if (*(char**)((nint)log + 4) != null)
			{
				// 1040 bytes hold 520 wide chars, and wcsncpy copies at most 518 of them. Because
				// the buffer was zeroed first, the last two chars stay zero, so the name stays
				// terminated even when lpszApp is longer than 518 chars.
				memset(*(char**)((nint)log + 4), 0, 1040U);
				wcsncpy(*(char**)((nint)log + 4), lpszApp, 518U);
			}
		}
	}

	internal unsafe static char* wcsrchr(char* _Str, [MarshalAs(UnmanagedType.U2)] char _Ch)
	{
		return iwa(_Str, _Ch);
	}

	/// <summary>
	/// The session pointer is kept at +12, the started flag byte at +22, fjx reads the pointer at
	/// +16, and fjz treats the byte at +21 as true when nonzero.
	/// </summary>
	internal unsafe static void HttpsConnectionSetSession(HttpsConnection* connection, void* session)
	{
		*(void**)((nint)connection + 12) = session;
	}

	internal unsafe static void HttpsConnectionSetStarted(HttpsConnection* connection, [MarshalAs(UnmanagedType.U1)] bool started)
	{
		*(bool*)((nint)connection + 22) = started;
	}

	internal unsafe static void* fjx(HttpsConnection* connection)
	{
		return *(void**)((nint)connection + 16);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool fjz(HttpsConnection* connection)
	{
		return *(byte*)((nint)connection + 21) != 0;
	}

	internal unsafe static char* AfxGetAppName()
	{
		// Reads the pointer at +16 of the module state returned by AfxGetModuleState.
		return *(char**)((nint)AfxGetModuleState() + 16);
	}

	/// <summary>
	/// fkj and fku both return CDialog_GetThisClass.
	/// </summary>
	internal unsafe static CRuntimeClass* fkj()
	{
		return CDialog_GetThisClass();
	}

	/// <summary>
	/// After ehq, control 1099 maps to the CString at +152 and control 1098 to the CString at +156.
	/// </summary>
	internal unsafe static void CHTTPSDlgDoDataExchange(CHTTPSDlg* dialog, CDataExchange* pDX)
	{
		ehq((CWnd*)dialog, pDX);
		DDX_Text(pDX, 1099, (ATL.CStringT*)((nint)dialog + 152));
		DDX_Text(pDX, 1098, (ATL.CStringT*)((nint)dialog + 156));
	}

	internal unsafe static AFX_MSGMAP* CHTTPSDlgGetMessageMap(CHTTPSDlg* dialog)
	{
		return fkr();
	}

	internal unsafe static void CHTTPSDlgEmptyHandler(CHTTPSDlg* dialog)
	{
	}

	internal unsafe static CRuntimeClass* fku()
	{
		return CDialog_GetThisClass();
	}

	/// <summary>
	/// Binds no controls of its own beyond the ehq call.
	/// </summary>
	internal unsafe static void HTTPSDlgDoDataExchange(HTTPSDlg* dialog, CDataExchange* pDX)
	{
		ehq((CWnd*)dialog, pDX);
	}

	internal unsafe static AFX_MSGMAP* HTTPSDlgGetMessageMap(HTTPSDlg* dialog)
	{
		return flc();
	}

	internal unsafe static CRuntimeClass* flf()
	{
		return imq();
	}

	/// <summary>
	/// The three controls map to consecutive 4-byte CString fields at +188, +192 and +196.
	/// </summary>
	internal unsafe static void IdentityTheftDlgDoDataExchange(CIdentityTheftDlg* dialog, CDataExchange* pDX)
	{
		ehq((CWnd*)dialog, pDX);
		DDX_Text(pDX, 1161, (ATL.CStringT*)((nint)dialog + 188));
		DDX_Text(pDX, 1098, (ATL.CStringT*)((nint)dialog + 192));
		DDX_Text(pDX, 1163, (ATL.CStringT*)((nint)dialog + 196));
	}

	/// <summary>
	/// Limits the first edit to 8 chars and the second to 4 after base init and flq setup.
	/// </summary>
	internal unsafe static int IdentityTheftDlgOnInitDialog(CIdentityTheftDlg* dialog)
	{
		CDialog_OnInitDialog((CDialog*)dialog);
		flq(dialog);
		CEdit* firstEdit = (CEdit*)CWnd_GetDlgItem((CWnd*)dialog, 1161);
		CEdit* secondEdit = (CEdit*)CWnd_GetDlgItem((CWnd*)dialog, 1098);
		enl(firstEdit, 8U);
		enl(secondEdit, 4U);
		// Returning nonzero from OnInitDialog tells MFC to give focus to the first control itself.
		return 1;
	}

	internal unsafe static AFX_MSGMAP* IdentityTheftDlgGetMessageMap(CIdentityTheftDlg* dialog)
	{
		return flo();
	}

	/// <summary>
	/// flu runs first. Bit 0 of flags then decides whether delete also frees the memory, and the
	/// same pointer is returned either way.
	/// </summary>
	internal unsafe static void* AsynchDataDeletingDestroy(asynchData* data, uint flags)
	{
		flu(data);
		if ((flags & 1U) != 0U)
		{
			delete(data);
		}
		return (void*)data;
	}

	internal unsafe static int IdentityTheftDlgOnSetCursor(CIdentityTheftDlg* dialog, CWnd* pWnd, uint nHitTest, uint message)
	{
		// When field 1161 is disabled and the cursor is over anything other than control 2, ine
		// runs and 1 is returned, which marks the message as handled. All other cases fall through
		// to the default handling.
		if (IdentityTheftDlgIsFieldEnabled(dialog) == 0 && pWnd != CWnd_GetDlgItem((CWnd*)dialog, 2))
		{
			ine((CCmdTarget*)dialog);
			return 1;
		}
		return WndOnSetCursor((CWnd*)dialog, pWnd, nHitTest, message);
	}

	/// <summary>
	/// Controls 1161, 1098 and 1 change together; control 1163 is left as it is.
	/// </summary>
	internal unsafe static void IdentityTheftDlgEnableFields(CIdentityTheftDlg* dialog, int value)
	{
		CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)dialog, 1161), value);
		CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)dialog, 1098), value);
		CWnd_EnableWindow(CWnd_GetDlgItem((CWnd*)dialog, 1), value);
	}

	/// <summary>
	/// The enabled state of control 1161 stands for the whole group switched by
	/// IdentityTheftDlgEnableFields.
	/// </summary>
	internal unsafe static int IdentityTheftDlgIsFieldEnabled(CIdentityTheftDlg* dialog)
	{
		return CWnd_IsWindowEnabled(CWnd_GetDlgItem((CWnd*)dialog, 1161));
	}

	internal unsafe static void fma(CIdentityTheftDlg* dialog)
	{
		// The static flag bir is set only when the fields are disabled, before inc runs; fmb does
		// the same before fmc.
		if (IdentityTheftDlgIsFieldEnabled(dialog) == 0)
		{
			bir = true;
		}
		inc((CDialog*)dialog);
	}

	internal unsafe static void fmb(CIdentityTheftDlg* dialog)
	{
		if (IdentityTheftDlgIsFieldEnabled(dialog) == 0)
		{
			bir = true;
		}
		fmc((CWnd*)dialog);
	}

	internal unsafe static void fmc(CWnd* wnd)
	{
		CWnd_Default(wnd);
	}

	internal unsafe static int WndOnSetCursor(CWnd* wnd, CWnd* pWnd, uint nHitTest, uint message)
	{
		// Ignores every argument except wnd and returns the result of CWnd_Default.
		return CWnd_Default(wnd);
	}

	internal unsafe static int WndPostMessage(CWnd* wnd, uint message, uint wParam, int lParam)
	{
		// Posts to the window handle stored at +32 and returns the result of PostMessageW.
		return PostMessageW(*(int*)((nint)wnd + 32), message, wParam, lParam);
	}

	/// <summary>
	/// Construct and destroy do no work; the constructor only returns its argument.
	/// </summary>
	internal unsafe static Jre32bitsCheck* Jre32bitsCheckConstruct(Jre32bitsCheck* check)
	{
		return check;
	}

	internal unsafe static void Jre32bitsCheckDestroy(Jre32bitsCheck* check)
	{
	}

	internal unsafe static void fmj(std.om* stream)
	{
		// Both calls act on the sub-object at +104 of the stream, fmm before inp.
		fmm((std.om*)((nint)stream + 104));
		inp((std.ko*)((nint)stream + 104));
	}

	/// <summary>
	/// Read side of an underflow. It returns the next char, or -1 (CharTraitsEof) when none. The seek-high
	/// mark at +56 lets the read window grow to the bytes written since the last read.
	/// </summary>
	internal unsafe static int StringBufUnderflow(std.oo* buffer)
	{
		// A null gptr, which StringBufInit leaves for write-only buffers, means there is nothing
		// to read.
		std.kg* streamBuffer = (std.kg*)buffer;
		sbyte** seekHigh = (sbyte**)((nint)buffer + 56);
		if (StreamBufGptr(streamBuffer) == null)
		{
			return CharTraitsEof();
		}
		if (StreamBufGptr(streamBuffer) < StreamBufEgptr(streamBuffer))
		{
			return CharTraitsToIntType(StreamBufGptr(streamBuffer));
		}
		// Returns EOF when state bit 4 (no reading) is set, when there is no put area, or when
		// neither pptr nor the high mark lies beyond gptr, meaning nothing unread was written.
		if ((*(int*)((nint)buffer + 60) & 4) != 0 || StreamBufPptr(streamBuffer) == null || (StreamBufPptr(streamBuffer) <= StreamBufGptr(streamBuffer) && !(*seekHigh > StreamBufGptr(streamBuffer))))
		{
			return CharTraitsEof();
		}
		// The high mark only moves forward. For example, with gptr at base+5, pptr at base+9 and
		// the mark at base+5, the mark becomes base+9 and the get area becomes base..base+9, so
		// the char at base+5 is returned.
		if (*seekHigh < StreamBufPptr(streamBuffer))
		{
			*seekHigh = StreamBufPptr(streamBuffer);
		}
		StreamBufSetg(streamBuffer, StreamBufEback(streamBuffer), StreamBufGptr(streamBuffer), *seekHigh);
		return CharTraitsToIntType(StreamBufGptr(streamBuffer));
	}

	internal unsafe static std.lo* CharStringBegin(std.jq* str, std.lo* iterator)
	{
		// The begin iterator wraps the char pointer from fht with the string as its container.
		CharStringIteratorConstruct(iterator, fht((std.lm*)str), (std._Container_base0*)str);
		return iterator;
	}

	internal unsafe static std.lo* CharStringEnd(std.jq* str, std.lo* iterator)
	{
		// The end iterator is fht plus the length stored at +16; a length of 5 gives data+5.
		CharStringIteratorConstruct(iterator, fht((std.lm*)str) + *(int*)((nint)str + 16), (std._Container_base0*)str);
		return iterator;
	}

	internal unsafe static void fmz(std.kz* allocator, std.la* other)
	{
	}

	internal unsafe static void StringBufTidy(std.oo* buffer)
	{
		std.kg* streamBuffer = (std.kg*)buffer;
		// State bit 1 is set only by StringBufInit after it allocates, so a buffer without a copy
		// of its own is never deallocated here.
		if ((*(int*)((nint)buffer + 60) & 1) != 0)
		{
			sbyte* end;
			// The allocation reaches epptr when there is a put area, and otherwise egptr, so that
			// end gives the size passed to the deallocator.
			if (StreamBufPptr(streamBuffer) != null)
			{
				end = StreamBufEpptr(streamBuffer);
			}
			else
			{
				end = StreamBufEgptr(streamBuffer);
			}
			CharAllocatorDeallocate((std.ky*)((nint)buffer + 64), StreamBufEback(streamBuffer), (uint)(end - StreamBufEback(streamBuffer)));
		}
		// &= -2 clears bit 1, so a second tidy finds no owned buffer and skips the deallocation.
		StreamBufSetg(streamBuffer, null, null, null);
		StreamBufSetp(streamBuffer, null, null);
		*(sbyte**)((nint)buffer + 56) = null;
		*(int*)((nint)buffer + 60) &= -2;
	}

	/// <summary>
	/// Stores the offset in the first 8 bytes and zeroes the second 8-byte field and the int at
	/// +16; StreamPosToOffset adds the two 8-byte fields.
	/// </summary>
	internal unsafe static std.kv* StreamPosConstruct(std.kv* position, long _Off)
	{
		*(long*)position = _Off;
		*(long*)((nint)position + 8) = 0L;
		*(int*)((nint)position + 16) = 0;
		return position;
	}

	internal unsafe static long StreamPosToOffset(std.kv* position)
	{
		return *(long*)position + *(long*)((nint)position + 8);
	}

	internal unsafe static void StringBufInit(std.oo* buffer, sbyte* _Ptr, uint _Count, int _State)
	{
		std.kg* streamBuffer = (std.kg*)buffer;
		int* state = (int*)((nint)buffer + 60);
		*(sbyte**)((nint)buffer + 56) = null;
		*state = _State;
		// Nothing is allocated for a zero count, or when bits 4 and 2 are both set, because there
		// is then neither a get area nor a put area.
		if (_Count != 0U && (*state & 6) != 6)
		{
			sbyte* data = CharAllocatorAllocate((std.ky*)((nint)buffer + 64), _Count);
			CharTraitsCopy(data, _Ptr, _Count);
			*(sbyte**)((nint)buffer + 56) = data + _Count;
			if ((*state & 4) == 0)
			{
				StreamBufSetg(streamBuffer, data, data, data + _Count);
			}
			if ((*state & 2) == 0)
			{
				sbyte* next;
				// Bits 8 and 16 come from mode bits 8 and 4 in StringBufGetState and start writing
				// at the end of the copy instead of at its start.
				if ((*state & 24) != 0)
				{
					next = data + _Count;
				}
				else
				{
					next = data;
				}
				StreamBufSetp(streamBuffer, data, next, data + _Count);
				// With no get area, gptr is left null, so StringBufUnderflow returns EOF. For
				// example, a count of 3 with state 0 gives get area data..data+3, pptr at data and
				// epptr at data+3.
				if (StreamBufGptr(streamBuffer) == null)
				{
					StreamBufSetg(streamBuffer, data, null, data);
				}
			}
			*state |= 1;
		}
	}

	/// <summary>
	/// Read and write bits are inverted into "not allowed" bits. Mode 1 gives 2, mode 3 gives 0,
	/// and mode 2|8 gives 4|8 = 12.
	/// </summary>
	internal unsafe static int StringBufGetState(std.oo* buffer, int _Mode)
	{
		int state = 0;
		if ((_Mode & 1) == 0)
		{
			state |= 4;
		}
		if ((_Mode & 2) == 0)
		{
			state |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			state |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			state |= 16;
		}
		return state;
	}

	internal unsafe static std.lo* CharStringIteratorConstruct(std.lo* iterator, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		CharStringConstIteratorConstruct((std.jo*)iterator, _Parg, _Pstring);
		return iterator;
	}

	/// <summary>
	/// emh runs before the char pointer is stored at offset 0, which is where the dereference and
	/// compare helpers read it.
	/// </summary>
	internal unsafe static std.jo* CharStringConstIteratorConstruct(std.jo* iterator, sbyte* _Parg, std._Container_base0* _Pstring)
	{
		emh((std._Iterator_base0*)iterator, (void*)_Pstring);
		*(sbyte**)iterator = _Parg;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool StreamSentryIsOk(std.ka.sentry* sentry)
	{
		// The sentry's ok flag is the byte at +4.
		return *(byte*)((nint)sentry + 4) != 0;
	}

	internal unsafe static int CharStringConstIteratorDifference(std.jo* iterator, std.jo* _Right)
	{
		CharStringConstIteratorCompat(iterator, _Right);
		// Subtracts the stored pointers read as int; because chars are one byte, the result is a
		// char count, so end minus begin on a 5-char string gives 5.
		return *(int*)iterator - *(int*)_Right;
	}

	internal unsafe static void CharStringConstIteratorCompat(std.jo* iterator, std.jo* right)
	{
	}

	internal unsafe static std.jq* fnv(std.jq* _Arg)
	{
		return _Arg;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CharWrapAllocatorNotEquals(std.la* _Left, std.la* _Right)
	{
		return !CharWrapAllocatorEquals(_Left, _Right);
	}

	internal unsafe static sbyte* CharStringIteratorDereference(std.lo* iterator)
	{
		return CharStringConstIteratorDereference((std.jo*)iterator);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CharStringConstIteratorEquals(std.jo* iterator, std.jo* _Right)
	{
		CharStringConstIteratorCompat(iterator, _Right);
		return *(int*)iterator == *(int*)_Right;
	}

	internal unsafe static std.jq* CharStringReplace(std.jq* str, uint _Off, uint _N0, std.jq* _Right, uint _Roff, uint _Count)
	{
		uint size = *(uint*)((nint)str + 16);
		// An offset past the end of either string goes to CharStringXran.
		if (size < _Off || CharStringSize(_Right) < _Roff)
		{
			CharStringXran(str);
		}
		// The removed count is clamped to the chars after _Off: size 10, _Off 7 and _N0 5 give _N0
		// = 3.
		if (size - _Off < _N0)
		{
			_N0 = size - _Off;
		}
		// The inserted count is clamped to what _Right holds after _Roff.
		uint available = CharStringSize(_Right) - _Roff;
		if (available < _Count)
		{
			_Count = available;
		}
		// Calls CharStringXlen when the new length would reach uint.MaxValue.
		if (uint.MaxValue - _Count <= size - _N0)
		{
			CharStringXlen(str);
		}
		// tailLength is the number of chars after the replaced range; they move to follow the
		// inserted text.
		uint tailLength = size - _N0 - _Off;
		uint newSize = size + _Count - _N0;
		// Grows only when the string gets longer; shrinking reuses the current buffer.
		if (size < newSize)
		{
			CharStringGrow(str, newSize, false);
		}
		// The data pointer is fetched after the grow step, so every move below uses the buffer as
		// it stands after growing.
		sbyte* data = fht((std.lm*)str);
		if (str != _Right)
		{
			// With two different strings nothing overlaps the source, so the tail is shifted first
			// and the new text is copied in with memcpy.
			CharTraitsMove(data + _Off + _Count, data + _Off + _N0, tailLength);
			CharTraitsCopy(data + _Off, CharStringData((std.lm*)_Right) + _Roff, _Count);
		}
		else if (_Count <= _N0)
		{
			// Same string and the hole does not grow: the source is moved into place first, before
			// the tail moves left over the old range.
			CharTraitsMove(data + _Off, data + _Roff, _Count);
			CharTraitsMove(data + _Off + _Count, data + _Off + _N0, tailLength);
		}
		else if (_Roff <= _Off)
		{
			// Same string and a growing hole with the source starting at or before _Off: the tail
			// is shifted right first, then the source is moved from _Roff.
			CharTraitsMove(data + _Off + _Count, data + _Off + _N0, tailLength);
			CharTraitsMove(data + _Off, data + _Roff, _Count);
		}
		else if (_Off + _N0 <= _Roff)
		{
			// The source lies wholly after the hole, so the tail shift moves it right by _Count -
			// _N0. For example, _Off 2, _N0 1, _Roff 5 and _Count 3 read the source from position
			// 7.
			CharTraitsMove(data + _Off + _Count, data + _Off + _N0, tailLength);
			CharTraitsMove(data + _Off, data + (_Roff + _Count - _N0), _Count);
		}
		else
		{
			// The source straddles the end of the hole. Its first _N0 chars fill the hole before
			// the shift; the remaining _Count - _N0 chars are then read from _Roff + _Count, where
			// the shift put them.
			CharTraitsMove(data + _Off, data + _Roff, _N0);
			CharTraitsMove(data + _Off + _Count, data + _Off + _N0, tailLength);
			CharTraitsMove(data + _Off + _N0, data + _Roff + _Count, _Count - _N0);
		}
		// The new length is recorded through CharStringEos.
		CharStringEos(str, newSize);
		return str;
	}

	internal unsafe static sbyte* CharStringConstIteratorDereference(std.jo* iterator)
	{
		return *(sbyte**)iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CharAllocatorEquals(std.ky* left, std.ky* right)
	{
		// Returns true for any pair, so every char allocator counts as equal to every other.
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CharTraitsEq(sbyte* _Left, sbyte* _Right)
	{
		return *_Left == *_Right;
	}

	internal unsafe static int CharTraitsNotEof(int* _Meta)
	{
		// Values other than EOF pass through unchanged; EOF (-1) maps to 0 because CharTraitsEof
		// is never 0.
		if (*_Meta != CharTraitsEof())
		{
			return *_Meta;
		}
		return (CharTraitsEof() == 0) ? 1 : 0;
	}

	internal unsafe static int CharTraitsToIntType(sbyte* _Ch)
	{
		// Going through byte turns char 0xFF into 255 rather than -1, so no real char equals
		// CharTraitsEof.
		return (byte)*_Ch;
	}

	internal unsafe static sbyte CharTraitsToCharType(int* _Meta)
	{
		return (sbyte)*_Meta;
	}

	internal static int CharTraitsEof()
	{
		return -1;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CharTraitsEqIntType(int* _Left, int* _Right)
	{
		return *_Left == *_Right;
	}

	internal unsafe static sbyte* CharStringCStr(std.jq* str)
	{
		return CharStringData((std.lm*)str);
	}

	internal unsafe static AFX_MSGMAP* KeysShortCutsGetMessageMap(KeysShortCuts* shortcuts)
	{
		return fox();
	}

	internal unsafe static void foz(KeysShortCuts* shortcuts, uint nFlags, CPoint point)
	{
	}

	internal unsafe static void fpa(KeysShortCuts* shortcuts, CMenu* taskBar)
	{
	}

	internal unsafe static __POSITION* MapStringToStringGetStartPosition(CMapStringToString* map)
	{
		// The count sits at +12. A nonempty map returns the position value -1, which is MFC's
		// BEFORE_START_POSITION; an empty map returns null.
		if (*(int*)((nint)map + 12) == 0)
		{
			return null;
		}
		return (__POSITION*)(nint)(-1);
	}

	internal unsafe static int MapStringToStringGetCount(CMapStringToString* map)
	{
		return *(int*)((nint)map + 12);
	}

	internal unsafe static uint MenuEnableItem(CMenu* menu, uint nIDEnableItem, uint nEnable)
	{
		// Menu calls use the menu handle stored at +4, and MenuAppend does the same.
		return (uint)EnableMenuItem(*(int*)((nint)menu + 4), nIDEnableItem, nEnable);
	}

	internal unsafe static void MapStringToStringSetAt(CMapStringToString* map, char* key, char* newValue)
	{
		// Assigns newValue to the CString that ior returns for key.
		CString_Assign(ior(map, key), newValue);
	}

	internal unsafe static int MenuAppend(CMenu* menu, uint nFlags, uint nIDNewItem, char* lpszNewItem)
	{
		return AppendMenuW(*(int*)((nint)menu + 4), nFlags, nIDNewItem, lpszNewItem);
	}

	internal unsafe static int MenuCreatePopup(CMenu* menu)
	{
		// The handle from CreatePopupMenu goes straight to CMenu_Attach, whose result is returned.
		return CMenu_Attach(menu, CreatePopupMenu());
	}

	internal unsafe static void LedEnableElement(LEDComponant* led, int ledElem)
	{
		// frl and frs run with 0 for every index. Only 0..5 then reach a window: 0 uses +140, 1
		// uses +132, 2 uses +128, 3 uses +124, 4 uses +120 and 5 uses +136.
		frl(led, ledElem, 0);
		frs(led, ledElem, 0);
		switch (ledElem)
		{
		case 0:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 140), 1);
			break;
		case 1:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 132), 1);
			break;
		case 2:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 128), 1);
			break;
		case 3:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 124), 1);
			break;
		case 4:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 120), 1);
			break;
		case 5:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 136), 1);
			break;
		}
	}

	internal unsafe static void LedDisableElement(LEDComponant* led, int ledElem)
	{
		// Same index-to-window map as LedEnableElement, but the window is disabled.
		frl(led, ledElem, 0);
		frs(led, ledElem, 0);
		switch (ledElem)
		{
		case 0:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 140), 0);
			break;
		case 1:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 132), 0);
			break;
		case 2:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 128), 0);
			break;
		case 3:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 124), 0);
			break;
		case 4:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 120), 0);
			break;
		case 5:
			CWnd_EnableWindow(*(CWnd**)((nint)led + 136), 0);
			break;
		}
	}

	/// <summary>
	/// Returns 1 when the LED window for ledElem is disabled (CWnd_IsWindowEnabled gives 0), and 0 for any index outside
	/// 0..5.
	/// </summary>
	internal unsafe static int LedIsElementDisabled(LEDComponant* led, int ledElem)
	{
		int num;
		switch (ledElem)
		{
		case 0:
			num = (CWnd_IsWindowEnabled(*(CWnd**)((nint)led + 140)) == 0) ? 1 : 0;
			break;
		case 1:
			num = (CWnd_IsWindowEnabled(*(CWnd**)((nint)led + 132)) == 0) ? 1 : 0;
			break;
		case 2:
			num = (CWnd_IsWindowEnabled(*(CWnd**)((nint)led + 128)) == 0) ? 1 : 0;
			break;
		case 3:
			num = (CWnd_IsWindowEnabled(*(CWnd**)((nint)led + 124)) == 0) ? 1 : 0;
			break;
		case 4:
			num = (CWnd_IsWindowEnabled(*(CWnd**)((nint)led + 120)) == 0) ? 1 : 0;
			break;
		case 5:
			num = (CWnd_IsWindowEnabled(*(CWnd**)((nint)led + 136)) == 0) ? 1 : 0;
			break;
		default:
			num = 0;
			break;
		}
		return num;
	}

	internal unsafe static void LedUpdateIconState(LEDComponant* led)
	{
		LEDComponant.LEDICONSTATE lEDICONSTATE = default(LEDComponant.LEDICONSTATE);
		// Each test below may overwrite the previous result, so the last match wins, and the state
		// stays the default enum value when none match. With elements 0 and 2 enabled and 1
		// disabled, the result is OFFHON; with 0 enabled and 1 and 2 disabled, it is ONHOFFH.
		if (LedIsElementDisabled(led, 0) == 0 && LedIsElementDisabled(led, 1) == 0 && LedIsElementDisabled(led, 2) == 0)
		{
			lEDICONSTATE = LEDComponant.LEDICONSTATE.LEDICONSTATE_OFFH;
		}
		// When 0, 1 and 2 are all enabled, OFFH from the test above becomes ONH if frr is nonzero
		// for both 0 and 1.
		if (frr(led, 0) != 0 && frr(led, 1) != 0)
		{
			lEDICONSTATE = LEDComponant.LEDICONSTATE.LEDICONSTATE_ONH;
		}
		if (LedIsElementDisabled(led, 1) != 0 && LedIsElementDisabled(led, 0) == 0 && LedIsElementDisabled(led, 2) == 0)
		{
			lEDICONSTATE = LEDComponant.LEDICONSTATE.LEDICONSTATE_OFFHON;
		}
		if (LedIsElementDisabled(led, 0) == 0 && LedIsElementDisabled(led, 1) != 0 && LedIsElementDisabled(led, 2) != 0)
		{
			lEDICONSTATE = LEDComponant.LEDICONSTATE.LEDICONSTATE_ONHOFFH;
		}
		*(int*)((nint)led + 152) = (int)lEDICONSTATE;
	}

	internal unsafe static int ButtonArray_Add(di* buttons, CSkinButton* newElement)
	{
		// Appends through emi on the array viewed as a CPtrArray and returns what emi returns.
		return emi((CPtrArray*)buttons, (void*)newElement);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ButtonVector_Inside(std.dk* vector, CSkinButton** _Ptr)
	{
		// True when _Ptr lies in [begin at +0, end at +4), that is, when it points into the
		// vector's own elements.
		return _Ptr < *(CSkinButton***)((nint)vector + 4) && *(CSkinButton***)vector <= _Ptr;
	}

	/// <summary>
	/// Only reallocates when spare room is under _Count. A request past the maximum count goes to
	/// ButtonVector_Xlen before any allocation.
	/// </summary>
	internal unsafe static void ButtonVector_Reserve(std.dk* vector, uint _Count)
	{
		// When spare room already covers _Count, nothing happens.
		if (ButtonVector_Unused(vector) < _Count)
		{
			if (ButtonVector_MaxSize(vector) - ButtonVector_Size(vector) < _Count)
			{
				ButtonVector_Xlen(vector);
			}
			ButtonVector_Reallocate(vector, ButtonVector_GrowTo(vector, ButtonVector_Size(vector) + _Count));
		}
	}

	internal unsafe static void ButtonVector_Orphan(std.dk* vector, CSkinButton** first, CSkinButton** last)
	{
	}

	internal unsafe static std.pd* ButtonVal_GetAllocator(std.pc* vector, std.pd* allocator)
	{
		ButtonWrappedAllocator_Construct(allocator);
		return allocator;
	}

	internal unsafe static uint ButtonVector_Unused(std.dk* vector)
	{
		// Element slots are 4 bytes, so the byte gap is shifted right by 2; a 12-byte gap means 3
		// unused slots.
		return (uint)(*(int*)((nint)vector + 8) - *(int*)((nint)vector + 4) >> 2);
	}

	internal unsafe static uint ButtonVector_Size(std.dk* vector)
	{
		// Size is (end - begin) >> 2, and ButtonVector_Capacity is (end of storage - begin) >> 2.
		return (uint)(*(int*)((nint)vector + 4) - *(int*)vector >> 2);
	}

	internal unsafe static uint ButtonVector_GrowTo(std.dk* vector, uint _Count)
	{
		uint capacity = ButtonVector_Capacity(vector);
		// Capacity grows by half: 10 becomes 15, and a request for 20 then yields 20. If adding
		// the half would pass the maximum, capacity drops to 0 and the requested count is used
		// instead.
		if (ButtonVector_MaxSize(vector) - capacity / 2U < capacity)
		{
			capacity = 0U;
		}
		else
		{
			capacity += capacity / 2U;
		}
		if (capacity < _Count)
		{
			capacity = _Count;
		}
		return capacity;
	}

	internal unsafe static std.pd* ButtonWrappedAllocator_Construct(std.pd* allocator)
	{
		ButtonAllocator_Construct((std.pg*)allocator);
		return allocator;
	}

	internal unsafe static uint ButtonVector_Capacity(std.dk* vector)
	{
		return (uint)(*(int*)((nint)vector + 8) - *(int*)vector >> 2);
	}

	internal unsafe static std.pg* ButtonAllocator_Construct(std.pg* allocator)
	{
		return allocator;
	}

	internal unsafe static CSkinButton** ButtonWrappedAllocator_Allocate(std.pd* allocator, uint _Count)
	{
		return ButtonAllocator_Allocate((std.pg*)allocator, _Count);
	}

	internal unsafe static void ButtonWrappedAllocator_Deallocate(std.pd* allocator, CSkinButton** _Ptr, uint _Count)
	{
		ButtonAllocator_Deallocate((std.pg*)allocator, _Ptr, _Count);
	}

	internal unsafe static uint ButtonWrappedAllocator_MaxSize(std.pd* allocator)
	{
		return ButtonAllocator_MaxSize((std.pg*)allocator);
	}

	internal unsafe static void ButtonAllocator_Deallocate(std.pg* allocator, CSkinButton** _Ptr, uint count)
	{
		// Ignores the count and frees the whole block with delete.
		delete(_Ptr);
	}

	internal unsafe static CSkinButton** ButtonAllocator_Allocate(std.pg* allocator, uint _Count)
	{
		return AllocateButtons(_Count, null);
	}

	internal unsafe static uint ButtonAllocator_MaxSize(std.pg* _Al)
	{
		return ButtonAllocator_MaxSizeCore(_Al);
	}

	internal unsafe static uint ButtonAllocator_MaxSizeCore(std.pg* allocator)
	{
		// The maximum is uint.MaxValue / 4, the largest count whose byte size fits a uint.
		return 1073741823U;
	}

	internal unsafe static CSkinButton** MoveButton(CSkinButton** _Val)
	{
		return _Val;
	}

	internal unsafe static void ButtonWrappedAllocator_ConstructAt(std.pd* allocator, CSkinButton** _Ptr, CSkinButton** value)
	{
		ButtonAllocator_ConstructAt((std.pg*)allocator, _Ptr, ForwardButton(value));
	}

	internal unsafe static void fsv(std.pd* allocator, CSkinButton** _Ptr, CSkinButton** value)
	{
		ftd((std.pg*)allocator, _Ptr, ftc(value));
	}

	internal unsafe static CSkinButton** CopyButtons(CSkinButton** _First, CSkinButton** _Last, CSkinButton** _Dest)
	{
		// Looks up the iterator tag for the pointer pair and dispatches to the overload that takes
		// it; DestroyButtons does the same.
		std._Scalar_ptr_iterator_tag tag = GetIteratorCategory(_First, _Dest);
		return CopyButtons(_First, _Last, _Dest, tag);
	}

	internal unsafe static void DestroyButtons(CSkinButton** _First, CSkinButton** _Last, std.pd* _Al)
	{
		std._Scalar_ptr_iterator_tag tag = GetIteratorCategory(_First, _Last);
		DestroyButtons(_First, _Last, _Al, tag);
	}

	/// <summary>
	/// 1073741823 is uint.MaxValue / 4, so _Count * 4 cannot overflow. A zero count returns null
	/// with no allocation, and a failed allocation calls _Xbad_alloc.
	/// </summary>
	internal unsafe static CSkinButton** AllocateButtons(uint _Count, CSkinButton** hint)
	{
		void* memory = null;
		if (_Count != 0U)
		{
			if (1073741823U >= _Count)
			{
				memory = @new(_Count * 4U);
			}
			if (memory == null)
			{
				_Xbad_alloc();
			}
		}
		return (CSkinButton**)memory;
	}

	internal unsafe static CSkinButton** ForwardButton(CSkinButton** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void ButtonAllocator_ConstructAt(std.pg* _Al, CSkinButton** _Ptr, CSkinButton** value)
	{
		// The value pointer passes through ForwardButton unchanged to fth.
		fth(_Al, _Ptr, ForwardButton(value));
	}

	internal unsafe static CSkinButton** ftc(CSkinButton** _Arg)
	{
		return _Arg;
	}
}
