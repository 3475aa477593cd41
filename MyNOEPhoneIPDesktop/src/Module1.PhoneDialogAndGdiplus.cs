/*
 * Provides raw-pointer accessors and message handlers for a phone dialog, plus small wrappers over
 * the flat GDI+ API and a few ATL, MFC and STL helpers. Each object is read and written at fixed
 * byte offsets rather than through fields. Dialog handlers read child-window pointers kept at
 * offsets 1976, 1980, 2160 and 2164, and show or hide those windows to follow the dialog's own
 * visibility. Timer helpers store the id returned by PhoneDlgSetTimer so that a later call can
 * pass it to PhoneDlgKillTimer. The GDI+ wrappers keep the native handle at offset 0 (offset 4 for
 * brushes and images) with a status word beside it, which the SetStatus helpers overwrite only on
 * failure.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool hgj(CMainuaApp* a)
	{
		// Any nonzero byte at offset 4432 counts as true, not only 1.
		bool flag = *(sbyte*)((long)a + 4432L) != 0;
		return flag;
	}
	internal static unsafe uint hgk(CMainuaApp* a)
	{
		// Reinterprets the signed int at 4440 as unsigned, so a stored -1 comes back as
		// 4294967295.
		uint num = (uint)(*(int*)((long)a + 4440L));
		return num;
	}
	internal static unsafe int hgn(CCombinetDialog* a)
	{
		int result = *(int*)((long)a + 372L);
		return result;
	}
	internal static unsafe void TaskbarListPtrDestroy(ATL.wj* a)
	{
		// Passes the pointer as the wk layout, the same layout TaskbarListPtrConstruct
		// initialises.
		hkm((ATL.wk*)a);
	}
	internal static unsafe void PhoneDlgDoDataExchange(CPhoneDlgDlg* a, CDataExchange* pDX)
	{
		ehq((CWnd*)a, pDX);
	}
	internal static unsafe AFX_MSGMAP* PhoneDlgGetMessageMap(CPhoneDlgDlg* a)
	{
		AFX_MSGMAP* result = hgw();
		return result;
	}
	internal static unsafe HICON__* hhb(CPhoneDlgDlg* a)
	{
		HICON__* m_AnsuaOffHs = *(HICON__**)((long)a + 1920L);
		return m_AnsuaOffHs;
	}
	internal static unsafe void hhc(CPhoneDlgDlg* a, int popup)
	{
		// Only a nonzero popup brings the dialog forward and shows it (5 is SW_SHOW); the byte at
		// 2045 is set to 1 either way.
		if (popup != 0)
		{
			PhoneDlgBringToFront(a);
			CWnd_ShowWindow((CWnd*)a, 5);
			ijz((CWnd*)a);
		}
		*(sbyte*)((long)a + 2045L) = 1;
	}
	internal static unsafe void PhoneDlgBringToFront(CPhoneDlgDlg* a)
	{
		// Compares the foreground CWnd wrapper with the dialog pointer; when the dialog already is
		// foreground, or no window is, the simpler path without thread attachment runs.
		if ((long)WndGetForegroundWindow() != (long)a && WndGetForegroundWindow() != null)
		{
			// Each HWND is read from offset 32 of its CWnd, the same offset WndInvalidate uses.
			uint num = GetWindowThreadProcessId(*(HWND__**)((long)WndGetForegroundWindow() + 32L), null);
			uint num2 = GetWindowThreadProcessId(*(HWND__**)((long)a + 32L), null);
			if (num != num2)
			{
				// Attaching the two threads' input states lets the foreground change requested
				// from this thread take effect; the attach is undone right after with 0 so the
				// threads do not stay linked.
				AttachThreadInput(num, num2, 1);
				fff((CWnd*)a);
				ijz((CWnd*)a);
				AttachThreadInput(num, num2, 0);
			}
			else
			{
				fff((CWnd*)a);
			}
			// Uses 9 (SW_RESTORE) when enj returns nonzero, otherwise 5 (SW_SHOW); the same choice
			// is repeated in the other branch.
			if (enj((CWnd*)a) != 0)
			{
				CWnd_ShowWindow((CWnd*)a, 9);
			}
			else
			{
				CWnd_ShowWindow((CWnd*)a, 5);
			}
		}
		else
		{
			fff((CWnd*)a);
			if (enj((CWnd*)a) != 0)
			{
				CWnd_ShowWindow((CWnd*)a, 9);
			}
			else
			{
				CWnd_ShowWindow((CWnd*)a, 5);
			}
		}
	}
	internal static unsafe void hhg(CPhoneDlgDlg* a)
	{
	}
	internal static unsafe int PhoneDlgOnCopyData(CPhoneDlgDlg* a, CWnd* pWnd, tagCOPYDATASTRUCT* pCopyDataStruct)
	{
		// Always reports 1 to the sender, whatever hjk does with the data.
		hjk(a, pCopyDataStruct);
		int result = 1;
		return result;
	}
	internal static unsafe void PhoneDlgOnShowWindow(CPhoneDlgDlg* a, int bShow, uint nStatus)
	{
		// Base handling runs first, then the child windows follow the new visibility.
		etn((CWnd*)a, bShow, nStatus);
		if (bShow != 0)
		{
			// The child at 2164 is shown without activation (4 is SW_SHOWNOACTIVATE) only when hgn
			// reads 0 from offset 372 of that child.
			if (*(int*)((long)a + 2164L) != 0 && hgn(*(CCombinetDialog**)((long)a + 2164L)) == 0)
			{
				CWnd_ShowWindow(*(CWnd**)((long)a + 2164L), 4);
			}
			// The children at 2160 and 1976 are touched on show only while the pointer at 1980 is
			// null.
			if (*(int*)((long)a + 1980L) == 0)
			{
				if (*(int*)((long)a + 2160L) != 0)
				{
					// Hides the 2160 child (0 is SW_HIDE) when hjt is true and hjp is false;
					// otherwise shows it without activation.
					if (hjt(a) && !hjp())
					{
						CWnd_ShowWindow(*(CWnd**)((long)a + 2160L), 0);
					}
					else
					{
						CWnd_ShowWindow(*(CWnd**)((long)a + 2160L), 4);
					}
				}
				// The 1976 child is handled only when hjt is false; eow gets 1 after the child is
				// shown, or 0 with no show call.
				if (*(int*)((long)a + 1976L) != 0 && !hjt(a))
				{
					if (eoy() && gft() != 0)
					{
						CWnd_ShowWindow(*(CWnd**)((long)a + 1976L), 4);
						eow(*(CWnd**)((long)a + 1976L), 1, 0u);
					}
					else
					{
						eow(*(CWnd**)((long)a + 1976L), 0, 0u);
					}
				}
			}
		}
		else
		{
			// Hiding the dialog hides every child pointer that is set, including the one at 1980
			// that the show path never shows.
			if (*(int*)((long)a + 2164L) != 0)
			{
				CWnd_ShowWindow(*(CWnd**)((long)a + 2164L), 0);
			}
			if (*(int*)((long)a + 2160L) != 0)
			{
				CWnd_ShowWindow(*(CWnd**)((long)a + 2160L), 0);
			}
			if (*(int*)((long)a + 1976L) != 0)
			{
				CWnd_ShowWindow(*(CWnd**)((long)a + 1976L), 0);
			}
			if (*(int*)((long)a + 1980L) != 0)
			{
				CWnd_ShowWindow(*(CWnd**)((long)a + 1980L), 0);
			}
		}
	}
	internal static unsafe void hhm(CPhoneDlgDlg* a, CWnd* pNewWnd)
	{
		WndOnKillFocus((CWnd*)a, pNewWnd);
		// After default kill-focus handling, efv is called with 100 on the 2160 child; hhn does
		// the same after itu.
		if (*(int*)((long)a + 2160L) != 0)
		{
			efv(*(CWnd**)((long)a + 2160L), 100);
		}
	}
	internal static unsafe void hhn(CPhoneDlgDlg* a, CWnd* pNewWnd)
	{
		itu((CWnd*)a, pNewWnd);
		if (*(int*)((long)a + 2160L) != 0)
		{
			efv(*(CWnd**)((long)a + 2160L), 100);
		}
	}
	internal static unsafe void hhp(CPhoneDlgDlg* a)
	{
		itt((CSkinDialog*)a);
		// Kills the two timers whose ids are stored at 1904 and 2180, after itt has run.
		ehi((CWnd*)a, (uint)(*(int*)((long)a + 1904L)));
		ehi((CWnd*)a, (uint)(*(int*)((long)a + 2180L)));
	}
	/// <summary>
	/// Six ints are stored back to back from offset 2068: clock hour, minute, second, then timer
	/// hour, minute, second; 2072 is the same slot as 2068 + 4 * 1.
	/// </summary>
	internal static unsafe void hht(CPhoneDlgDlg* a, int hour, int minute, int second, int timerHour, int timerMinute, int timerSecond)
	{
		*(int*)((long)a + 2068L + 4 * 0) = hour;
		*(int*)((long)a + 2072L) = minute;
		*(int*)((long)a + 2068L + 4 * 2) = second;
		*(int*)((long)a + 2068L + 4 * 3) = timerHour;
		*(int*)((long)a + 2068L + 4 * 4) = timerMinute;
		*(int*)((long)a + 2068L + 4 * 5) = timerSecond;
	}
	/// <summary>
	/// Four ints from offset 2052 in order: clock column, clock line, timer column, timer line.
	/// </summary>
	internal static unsafe void hhu(CPhoneDlgDlg* a, int clockCol, int clockLine, int timerCol, int timerLine)
	{
		*(int*)((long)a + 2052L + 4 * 0) = clockCol;
		*(int*)((long)a + 2056L) = clockLine;
		*(int*)((long)a + 2052L + 4 * 2) = timerCol;
		*(int*)((long)a + 2052L + 4 * 3) = timerLine;
	}
	/// <summary>
	/// Stores the flag as a single byte at 2044, 1 for true and 0 for false.
	/// </summary>
	internal static unsafe void hhv(CPhoneDlgDlg* a, [MarshalAs(UnmanagedType.U1)] bool command)
	{
		*(sbyte*)((long)a + 2044L) = (command ? ((sbyte)1) : ((sbyte)0));
	}
	internal static unsafe void hhw(CPhoneDlgDlg* a)
	{
		// Runs when either the UNOELeds pointer at 1912 or the int at 2220 is nonzero; a nonzero
		// 2220 routes each step to the dialog's own helpers, so the 1912 pointer is then never
		// read.
		if (*(int*)((long)a + 1912L) != 0 || *(int*)((long)a + 2220L) != 0)
		{
			int index = 0;
			if (*(int*)((long)a + 2220L) == 0)
			{
				// Index 0 throughout: the first element goes through eiu or hio, the next five
				// through eiv or hip, and the last step through eje or his.
				eiu(*(UNOELeds**)((long)a + 1912L), index, bqb);
			}
			else
			{
				hio(a, index, bqb);
			}
			if (*(int*)((long)a + 2220L) == 0)
			{
				eiv(*(UNOELeds**)((long)a + 1912L), index, bqa);
			}
			else
			{
				hip(a, index, bqa);
			}
			if (*(int*)((long)a + 2220L) == 0)
			{
				eiv(*(UNOELeds**)((long)a + 1912L), index, bpz);
			}
			else
			{
				hip(a, index, bpz);
			}
			if (*(int*)((long)a + 2220L) == 0)
			{
				eiv(*(UNOELeds**)((long)a + 1912L), index, bpy);
			}
			else
			{
				hip(a, index, bpy);
			}
			if (*(int*)((long)a + 2220L) == 0)
			{
				eiv(*(UNOELeds**)((long)a + 1912L), index, bpx);
			}
			else
			{
				hip(a, index, bpx);
			}
			if (*(int*)((long)a + 2220L) == 0)
			{
				eiv(*(UNOELeds**)((long)a + 1912L), index, bpw);
			}
			else
			{
				hip(a, index, bpw);
			}
			if (*(int*)((long)a + 2220L) == 0)
			{
				eje(*(UNOELeds**)((long)a + 1912L), index);
			}
			else
			{
				his(a, index);
			}
		}
	}
	internal static unsafe void hhx(CPhoneDlgDlg* a)
	{
		// With neither the LED object nor the 2220 value set there is nothing to update.
		if (*(int*)((long)a + 1912L) == 0 && *(int*)((long)a + 2220L) == 0)
		{
			return;
		}
		if (*(int*)((long)a + 2220L) == 0)
		{
			eix(*(UNOELeds**)((long)a + 1912L));
		}
		else
		{
			PhoneDlgApplyLedStates(a);
		}
	}
	internal static unsafe void hhz(CPhoneDlgDlg* a)
	{
	}
	internal static unsafe int PhoneDlgKillTimer(CPhoneDlgDlg* a, uint TimerVal)
	{
		int result;
		// Folds any nonzero result from ehi into 1, so callers see only 0 or 1.
		if (ehi((CWnd*)a, TimerVal) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}
	internal static unsafe void* UNOELedsDeletingDestroy(UNOELeds* a, uint A_0)
	{
		// Destroys first and frees only when bit 0 of A_0 is set; A_0 = 1 frees the memory, A_0 =
		// 0 only destroys it, and the pointer is returned either way.
		iek(a);
		if ((A_0 & 1u) != 0)
		{
			delete(a);
		}
		void* result = a;
		return result;
	}
	internal static unsafe int PhoneDlgIsControlDown(CPhoneDlgDlg* a)
	{
		// GetKeyState sets the high bit of its short result while the key is down, so a negative
		// value means pressed; 17 is VK_CONTROL.
		int result = ((GetKeyState(17) < 0) ? 1 : 0);
		return result;
	}
	internal static unsafe int PhoneDlgIsAltDown(CPhoneDlgDlg* a)
	{
		// 18 is VK_MENU, which covers either Alt key.
		int result = ((GetKeyState(18) < 0) ? 1 : 0);
		return result;
	}
	internal static unsafe void PhoneDlgApplyLedStates(CPhoneDlgDlg* a)
	{
		LEDComponant* ptr = null;
		int num = 0;
		// The array count is read again on every pass; each LED gets the same six elements, in the
		// order hhw uses.
		while (num < enm((CPtrArray*)((long)a + 2248L)))
		{
			ptr = (LEDComponant*)ejt((dh*)((long)a + 2248L), num);
			LedEnableElement(ptr, bqb);
			LedEnableElement(ptr, bqa);
			LedEnableElement(ptr, bpz);
			LedEnableElement(ptr, bpy);
			LedEnableElement(ptr, bpx);
			LedEnableElement(ptr, bpw);
			num++;
		}
	}
	internal static unsafe int PhoneDlgIsRightAltDown(CPhoneDlgDlg* a)
	{
		// 165 is VK_RMENU, so only the right Alt key counts here.
		int result = ((GetKeyState(165) < 0) ? 1 : 0);
		return result;
	}
	/// <summary>
	/// Starts timer 8 at a 250 ms interval and keeps the returned id at 2184, which is the value
	/// hiy later kills.
	/// </summary>
	internal static unsafe void hix(CPhoneDlgDlg* a)
	{
		*(int*)((long)a + 2184L) = (int)PhoneDlgSetTimer(a, 8u, 250u, 0u);
	}
	internal static unsafe void hiy(CPhoneDlgDlg* a)
	{
		PhoneDlgKillTimer(a, (uint)(*(int*)((long)a + 2184L)));
	}
	internal static unsafe CSkinButton* PhoneDlgGetLedButton(CPhoneDlgDlg* a, byte ledNumber)
	{
		CSkinButton* button;
		// LED numbers 1 and 2 read offsets 2012 and 2008, which is out of address order, and 10
		// reads 2040; 9 and any number above 10 give null. For example, ledNumber 1 returns the
		// button at 2012.
		switch (ledNumber)
		{
		case 0:
			button = *(CSkinButton**)((long)a + 2004L);
			break;
		case 1:
			button = *(CSkinButton**)((long)a + 2012L);
			break;
		case 2:
			button = *(CSkinButton**)((long)a + 2008L);
			break;
		case 3:
			button = *(CSkinButton**)((long)a + 2016L);
			break;
		case 4:
			button = *(CSkinButton**)((long)a + 2020L);
			break;
		case 5:
			button = *(CSkinButton**)((long)a + 2024L);
			break;
		case 6:
			button = *(CSkinButton**)((long)a + 2028L);
			break;
		case 7:
			button = *(CSkinButton**)((long)a + 2032L);
			break;
		case 8:
			button = *(CSkinButton**)((long)a + 2036L);
			break;
		case 10:
			button = *(CSkinButton**)((long)a + 2040L);
			break;
		case 9:
		default:
			button = null;
			break;
		}
		return button;
	}
	internal static unsafe short hjb(CPhoneDlgDlg* a)
	{
		// Always returns 0.
		short result = 0;
		return result;
	}
	internal static unsafe void hjl(CPhoneDlgDlg* a)
	{
		hji(a, 0u, 0);
	}
	internal static unsafe void hjm(CPhoneDlgDlg* a)
	{
		hjj(a, 0u, 0);
	}
	internal static unsafe void PhoneDlgToggleHandsfree(CPhoneDlgDlg* a)
	{
		AlsaVo.NOEManager volumeManager = null;
		AlsaVo.NOEManager handsfreeManager = null;
		// Without exw the handsfree state is left unchanged.
		if (!exw())
		{
			return;
		}
		*(int*)((long)a + 1928L) = (*(int*)((long)a + 1928L) == 0) ? 1 : 0;
		*(int*)((long)a + 1932L) = *(int*)((long)a + 1928L);
		// The value at 1928 has just been flipped between 0 and 1 and copied to 1932, and hjs
		// receives the new value.
		hjs(a, *(int*)((long)a + 1928L));
		handsfreeManager = AlsaVo.NOEManager.getStaticThis();
		// The manager is told the new state; the muted-volume notification runs only when
		// handsfree was turned on.
		handsfreeManager.setHandsfreeSet(*(int*)((long)a + 1928L) != 0);
		if (*(int*)((long)a + 1928L) == 0)
		{
			return;
		}
		volumeManager = AlsaVo.NOEManager.getStaticThis();
		volumeManager.viewHPVolumeNotificationIfMuted();
	}
	internal static unsafe void hjv(CPhoneDlgDlg* a, uint uFlags, char* lpszSection)
	{
	}
	internal static unsafe void* GraphicsDeletingDestroy(Gdiplus.Graphics* a, uint A_0)
	{
		// The same deleting-destroy pattern as UNOELeds, but the memory is returned through
		// GdipFree.
		GraphicsDestroy(a);
		if ((A_0 & 1u) != 0)
		{
			GdiplusBaseDelete((void*)a);
		}
		void* result = a;
		return result;
	}
	/// <summary>
	/// The timer stored at 2196 goes through PhoneDlgKillTimer before the new 100 ms timer's id replaces it, so
	/// the previous id is not simply overwritten.
	/// </summary>
	internal static unsafe void hka(CPhoneDlgDlg* a)
	{
		PhoneDlgKillTimer(a, (uint)(*(int*)((long)a + 2196L)));
		*(int*)((long)a + 2196L) = (int)PhoneDlgSetTimer(a, 11u, 100u, 0u);
	}
	internal static unsafe void hkb(CPhoneDlgDlg* a)
	{
		PhoneDlgKillTimer(a, (uint)(*(int*)((long)a + 2196L)));
	}
	/// <summary>
	/// The same kill-then-set pattern as hka, using timer 13 at 1000 ms with its id stored at 2200.
	/// </summary>
	internal static unsafe void hkc(CPhoneDlgDlg* a)
	{
		PhoneDlgKillTimer(a, (uint)(*(int*)((long)a + 2200L)));
		*(int*)((long)a + 2200L) = (int)PhoneDlgSetTimer(a, 13u, 1000u, 0u);
	}
	internal static unsafe void hkd(CPhoneDlgDlg* a)
	{
		PhoneDlgKillTimer(a, (uint)(*(int*)((long)a + 2200L)));
	}
	internal static unsafe ATL.wj* TaskbarListPtrConstruct(ATL.wj* a)
	{
		TaskbarListPtrBaseConstruct((ATL.wk*)a);
		ATL.wj* result = a;
		return result;
	}
	internal static unsafe ATL.wl* TaskbarListPtrArrow(ATL.wk* a)
	{
		// The first field holds the interface pointer; TaskbarListPtrEquals compares that same
		// field.
		ATL.wl* result = *(ATL.wl**)a;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TaskbarListPtrNotEquals(ATL.wk* a, ITaskbarList3* pT)
	{
		bool result = ((!TaskbarListPtrEquals(a, pT)) ? true : false);
		return result;
	}
	internal static unsafe ATL.wk* TaskbarListPtrBaseConstruct(ATL.wk* a)
	{
		*(int*)a = 0;
		ATL.wk* result = a;
		return result;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool TaskbarListPtrEquals(ATL.wk* a, ITaskbarList3* pT)
	{
		// Compares raw pointer values only.
		bool result = ((*(ITaskbarList3**)a == pT) ? true : false);
		return result;
	}
	internal static unsafe void GraphicsDestroy(Gdiplus.Graphics* a)
	{
		GdipDeleteGraphics(*(Gdiplus.GpGraphics**)a);
	}
	internal static unsafe Gdiplus.Status BitmapGetHICON(Gdiplus.Bitmap* a, HICON__** hicon)
	{
		// A Bitmap keeps its native handle at offset 4, as Image does, and a failure is recorded
		// at offset 8 by ImageSetStatus.
		Gdiplus.Status result = ImageSetStatus((Gdiplus.Image*)a, GdipCreateHICONFromBitmap(*(Gdiplus.GpBitmap**)((long)a + 4L), hicon));
		return result;
	}
	internal static unsafe Gdiplus.Status GraphicsDrawString(Gdiplus.Graphics* a, char* @string, int length, Gdiplus.Font* font, Gdiplus.RectF* layoutRect, Gdiplus.StringFormat* stringFormat, Gdiplus.Brush* brush)
	{
		Gdiplus.GpFont* gpFont;
		// A null font, format or brush is passed to GdipDrawString as a null handle; font and
		// format handles sit at offset 0, the brush handle at offset 4.
		if (font != null)
		{
			gpFont = *(Gdiplus.GpFont**)font;
		}
		else
		{
			gpFont = null;
		}
		Gdiplus.GpStringFormat* gpStringFormat;
		if (stringFormat != null)
		{
			gpStringFormat = *(Gdiplus.GpStringFormat**)stringFormat;
		}
		else
		{
			gpStringFormat = null;
		}
		Gdiplus.GpBrush* gpBrush;
		if (brush != null)
		{
			gpBrush = *(Gdiplus.GpBrush**)((long)brush + 4L);
		}
		else
		{
			gpBrush = null;
		}
		Gdiplus.Status result = GraphicsSetStatus(a, GdipDrawString(*(Gdiplus.GpGraphics**)a, @string, length, gpFont, layoutRect, gpStringFormat, gpBrush));
		return result;
	}
	internal static unsafe Gdiplus.Status StringFormatSetLineAlignment(Gdiplus.StringFormat* a, Gdiplus.StringAlignment align)
	{
		Gdiplus.Status result = StringFormatSetStatus(a, GdipSetStringFormatLineAlign(*(Gdiplus.GpStringFormat**)a, align));
		return result;
	}
	internal static unsafe Gdiplus.Status StringFormatSetStatus(Gdiplus.StringFormat* a, Gdiplus.Status newStatus)
	{
		Gdiplus.Status result;
		// Ok returns without writing, so an earlier failure stored at offset 4 stays in place.
		if (newStatus == Gdiplus.Status.Ok)
		{
			result = Gdiplus.Status.Ok;
		}
		else
		{
			*(int*)((long)a + 4L) = (int)newStatus;
			result = newStatus;
		}
		return result;
	}
	internal static unsafe Gdiplus.Status StringFormatSetAlignment(Gdiplus.StringFormat* a, Gdiplus.StringAlignment align)
	{
		Gdiplus.Status result = StringFormatSetStatus(a, GdipSetStringFormatAlign(*(Gdiplus.GpStringFormat**)a, align));
		return result;
	}
	internal static unsafe void StringFormatDestroy(Gdiplus.StringFormat* a)
	{
		GdipDeleteStringFormat(*(Gdiplus.GpStringFormat**)a);
	}
	/// <summary>
	/// The handle slot is zeroed before GdipCreateStringFormat fills it, and the create status is
	/// stored at offset 4 even when it is Ok.
	/// </summary>
	internal static unsafe Gdiplus.StringFormat* StringFormatConstruct(Gdiplus.StringFormat* a, int formatFlags, ushort language)
	{
		*(int*)a = 0;
		*(int*)((long)a + 4L) = (int)GdipCreateStringFormat(formatFlags, language, (Gdiplus.GpStringFormat**)a);
		return a;
	}
	/// <summary>
	/// Fields are laid out as x, y, width, height at offsets 0, 4, 8 and 12; GraphicsFillEllipse
	/// reads them back in that order.
	/// </summary>
	internal static unsafe Gdiplus.RectF* RectFConstruct(Gdiplus.RectF* a, float x, float y, float width, float height)
	{
		*(float*)a = x;
		*(float*)((long)a + 4L) = y;
		*(float*)((long)a + 8L) = width;
		*(float*)((long)a + 12L) = height;
		return a;
	}
	internal static unsafe Gdiplus.Status GraphicsSetStatus(Gdiplus.Graphics* a, Gdiplus.Status status)
	{
		// 0 is Status.Ok, so only failures overwrite the stored status.
		if (status != 0)
		{
			*(int*)((long)a + 4L) = (int)status;
		}
		Gdiplus.Status result = status;
		return result;
	}
	internal static unsafe Gdiplus.Status GraphicsFillEllipse(Gdiplus.Graphics* a, Gdiplus.Brush* brush, float x, float y, float width, float height)
	{
		Gdiplus.Status result = GraphicsSetStatus(a, GdipFillEllipse(*(Gdiplus.GpGraphics**)a, *(Gdiplus.GpBrush**)((long)brush + 4L), x, y, width, height));
		return result;
	}
	internal static unsafe Gdiplus.Status GraphicsFillEllipse(Gdiplus.Graphics* a, Gdiplus.Brush* brush, Gdiplus.RectF* rect)
	{
		Gdiplus.Status result = GraphicsFillEllipse(a, brush, *(float*)rect, *(float*)((long)rect + 4L), *(float*)((long)rect + 8L), *(float*)((long)rect + 12L));
		return result;
	}
	internal static unsafe void GraphicsSetNativeGraphics(Gdiplus.Graphics* a, Gdiplus.GpGraphics* graphics)
	{
		*(Gdiplus.GpGraphics**)a = graphics;
	}
	internal static unsafe Gdiplus.Status ImageAttributesSetStatus(Gdiplus.ImageAttributes* a, Gdiplus.Status status)
	{
		if (status != 0)
		{
			*(int*)((long)a + 4L) = (int)status;
		}
		Gdiplus.Status result = status;
		return result;
	}
	internal static unsafe Gdiplus.Status ImageAttributesSetColorKey(Gdiplus.ImageAttributes* a, Gdiplus.Color* colorLow, Gdiplus.Color* colorHigh, Gdiplus.ColorAdjustType type)
	{
		// Passes true as the enable flag, with both colours as packed ARGB values from
		// ColorGetValue.
		Gdiplus.Status result = ImageAttributesSetStatus(a, GdipSetImageAttributesColorKeys(*(Gdiplus.GpImageAttributes**)a, type, 1, ColorGetValue(colorLow), ColorGetValue(colorHigh)));
		return result;
	}
	internal static unsafe void ImageAttributesDestroy(Gdiplus.ImageAttributes* a)
	{
		GdipDisposeImageAttributes(*(Gdiplus.GpImageAttributes**)a);
	}
	/// <summary>
	/// Same pattern as StringFormatConstruct: the handle slot is zeroed, then filled, and the
	/// create status goes to offset 4.
	/// </summary>
	internal static unsafe Gdiplus.ImageAttributes* ImageAttributesConstruct(Gdiplus.ImageAttributes* a)
	{
		*(int*)a = 0;
		*(int*)((long)a + 4L) = (int)GdipCreateImageAttributes((Gdiplus.GpImageAttributes**)a);
		return a;
	}
	internal static unsafe void BitmapDestroy(Gdiplus.Bitmap* a)
	{
		hma((Gdiplus.Image*)a);
	}
	internal static unsafe Gdiplus.Status ImageSetStatus(Gdiplus.Image* a, Gdiplus.Status status)
	{
		if (status != 0)
		{
			*(int*)((long)a + 8L) = (int)status;
		}
		Gdiplus.Status result = status;
		return result;
	}
	internal static unsafe void ImageSetNativeImage(Gdiplus.Image* a, Gdiplus.GpImage* nativeImage)
	{
		*(Gdiplus.GpImage**)((long)a + 4L) = nativeImage;
	}
	internal static unsafe void SolidBrushDestroy(Gdiplus.SolidBrush* a)
	{
		hmk((Gdiplus.Brush*)a);
	}
	internal static unsafe Gdiplus.Status BrushSetStatus(Gdiplus.Brush* a, Gdiplus.Status status)
	{
		if (status != 0)
		{
			*(int*)((long)a + 8L) = (int)status;
		}
		Gdiplus.Status result = status;
		return result;
	}
	internal static unsafe void* GdiplusBaseNew(uint in_size)
	{
		// Memory from GdipAlloc is released with GdipFree, which both hmj and GdiplusBaseDelete
		// call.
		void* result = GdipAlloc(in_size);
		return result;
	}
	internal static unsafe void hmj(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}
	internal static unsafe void GdiplusBaseDelete(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}
	internal static unsafe uint ColorGetValue(Gdiplus.Color* a)
	{
		uint result = (uint)(*(int*)a);
		return result;
	}
	internal static unsafe void BrushSetNativeBrush(Gdiplus.Brush* a, Gdiplus.GpBrush* nativeBrush)
	{
		*(Gdiplus.GpBrush**)((long)a + 4L) = nativeBrush;
	}
	internal static uint ColorMakeARGB(byte a, byte r, byte g, byte b)
	{
		// Packs the channels as 0xAARRGGBB; for example a=255, r=0x12, g=0x34, b=0x56 gives
		// 0xFF123456.
		return (uint)b | ((uint)g << 8) | ((uint)r << 16) | ((uint)a << 24);
	}
	/// <summary>
	/// Alpha is fixed at 255, so the colour is fully opaque.
	/// </summary>
	internal static unsafe Gdiplus.Color* ColorConstruct(Gdiplus.Color* a, byte r, byte g, byte b)
	{
		*(int*)a = (int)ColorMakeARGB(byte.MaxValue, r, g, b);
		return a;
	}
	internal static unsafe void FontDestroy(Gdiplus.Font* a)
	{
		GdipDeleteFont(*(Gdiplus.GpFont**)a);
	}
	internal static unsafe Gdiplus.FontFamily* FontFamilyConstruct(Gdiplus.FontFamily* a, char* name, Gdiplus.FontCollection* fontCollection)
	{
		*(int*)a = 0;
		Gdiplus.GpFontCollection* gpFontCollection;
		// A FontCollection keeps its native handle at offset 4; a null collection passes a null
		// handle.
		if (fontCollection != null)
		{
			gpFontCollection = *(Gdiplus.GpFontCollection**)((long)fontCollection + 4L);
		}
		else
		{
			gpFontCollection = null;
		}
		*(int*)((long)a + 4L) = (int)GdipCreateFontFamilyFromName(name, gpFontCollection, (Gdiplus.GpFontFamily**)a);
		return a;
	}
	internal static unsafe void FontFamilyDestroy(Gdiplus.FontFamily* a)
	{
		GdipDeleteFontFamily(*(Gdiplus.GpFontFamily**)a);
	}
	internal static unsafe Gdiplus.Status FontFamilyGetLastStatus(Gdiplus.FontFamily* a)
	{
		// Reads the stored status and clears it, so a second call returns 0 (Ok) unless a newer
		// failure was recorded.
		Gdiplus.Status lastResult = (Gdiplus.Status)(*(int*)((long)a + 4L));
		*(int*)((long)a + 4L) = 0;
		Gdiplus.Status result = lastResult;
		return result;
	}
	internal static unsafe void WndInvalidate(CWnd* a, int bErase)
	{
		// A null rectangle invalidates the whole client area of the window.
		InvalidateRect(*(HWND__**)((long)a + 32L), null, bErase);
	}
	internal static unsafe CWnd* WndGetActiveWindow()
	{
		CWnd* result = CWnd_FromHandle(GetActiveWindow());
		return result;
	}
	internal static unsafe void WndOnKillFocus(CWnd* a, CWnd* pNewWnd)
	{
		// pNewWnd is ignored; only default processing runs.
		CWnd_Default(a);
	}
	internal static unsafe CWnd* WndGetForegroundWindow()
	{
		CWnd* result = CWnd_FromHandle(GetForegroundWindow());
		return result;
	}
	internal static unsafe void PpCallLogsDoDataExchange(PpCallLogs* a, CDataExchange* pDX)
	{
		ehq((CWnd*)a, pDX);
		// Binds dialog control id 1045 to the CWnd-based member at offset 184.
		DDX_Control(pDX, 1045, (CWnd*)((long)a + 184L));
	}
	internal static unsafe AFX_MSGMAP* PpCallLogsGetMessageMap(PpCallLogs* a)
	{
		AFX_MSGMAP* result = hni();
		return result;
	}
	/// <summary>
	/// Returns its argument unchanged.
	/// </summary>
	internal static unsafe ATL.CStringT* hnl(ATL.CStringT* _Val)
	{
		ATL.CStringT* result = _Val;
		return result;
	}
	internal static unsafe void hnm(std.ds* allocator, ATL.CStringT* _Ptr, ATL.CStringT* _Val)
	{
		// hnm reaches hns through hnp, passing the value unchanged via hno; hnn reaches hnr
		// through hnq, passing it via ers.
		hnp((std.dq*)allocator, _Ptr, hno(_Val));
	}
	internal static unsafe void hnn(std.ds* allocator, ATL.CStringT* _Ptr, ATL.CStringT* _Val)
	{
		hnq((std.dq*)allocator, _Ptr, ers(_Val));
	}
	internal static unsafe ATL.CStringT* hno(ATL.CStringT* _Arg)
	{
		ATL.CStringT* result = _Arg;
		return result;
	}
	internal static unsafe void hnp(std.dq* _Al, ATL.CStringT* _Ptr, ATL.CStringT* _Val)
	{
		hns(_Al, _Ptr, hno(_Val));
	}
	internal static unsafe void hnq(std.dq* _Al, ATL.CStringT* _Ptr, ATL.CStringT* _Val)
	{
		hnr(_Al, _Ptr, ers(_Val));
	}
	internal static unsafe _TREEITEM* TreeCtrlInsertItem(CTreeCtrl* a, char* lpszItem, _TREEITEM* hParent, _TREEITEM* hInsertAfter)
	{
		// Mask 1 is TVIF_TEXT, so only the item text is used and the other item fields are passed
		// as zero.
		uint nMask = 1u;
		_TREEITEM* result = TreeCtrlInsertItem(a, nMask, lpszItem, 0, 0, 0u, 0u, 0, hParent, hInsertAfter);
		return result;
	}
}
