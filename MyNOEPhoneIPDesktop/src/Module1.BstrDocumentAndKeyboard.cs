internal partial class Module1
{
    /// <summary>
    /// Reinterprets the Data_t block as a pointer to its first field, the wide-string pointer, so
    /// callers can read or overwrite that field through the returned char**.
    /// </summary>
    internal static unsafe char** BstrDataWStringRef(_bstr_t.Data_t* a)
    {
        char** b = (char**)a;
        return b;
    }
    internal static unsafe char* BstrGetWideString(_bstr_t* a)
    {
        char* c;
        // The first int of a _bstr_t is read as the address of its Data_t block. When it is zero
        // there is no data, so null is returned instead of dereferencing address zero; otherwise
        // the string pointer stored at the start of Data_t is returned.
        if (*(int*)a != 0)
        {
            c = *BstrDataWStringRef((_bstr_t.Data_t*)*(int*)a);
        }
        else
        {
            c = null;
        }
        char* b = c;
        return b;
    }
    internal static unsafe void BstrDataFree(_bstr_t.Data_t* a)
    {
        // The string field at offset 0 is released with SysFreeString and then zeroed, so a second
        // call to BstrDataFree finds zero and does nothing rather than freeing the same string
        // twice.
        if (*(int*)a != 0)
        {
            SysFreeString((char*)*(int*)a);
            *(int*)a = 0;
        }
        // The second pointer, at offset 4, is checked, passed to ijc and cleared on its own.
        // Either field may be set without the other, and each is handled only when it is nonzero.
        if (*(int*)((nint)a + 4) != 0)
        {
            ijc((void*)*(int*)((nint)a + 4));
            *(int*)((nint)a + 4) = 0;
        }
    }
    internal static unsafe void BstrDataDestroy(_bstr_t.Data_t* a)
    {
        BstrDataFree(a);
    }
    internal static unsafe void* BstrDataDeletingDestroy(_bstr_t.Data_t* a, uint A_0)
    {
        BstrDataDestroy(a);
        // Bit 0 of A_0 decides whether the Data_t block itself is deleted after its fields are
        // freed. For example, A_0 = 1 frees both fields and then deletes a, while A_0 = 0 frees
        // only the fields. The same pointer a is returned in both cases.
        if ((A_0 & 1u) != 0u)
        {
            delete(a);
        }
        void* b = (void*)a;
        return b;
    }
    internal static unsafe void BstrFree(_bstr_t* a)
    {
        // The Data_t pointer held in the first int of the _bstr_t is handed to goz and then set to
        // zero. An empty _bstr_t, or one already freed, is left untouched.
        if (*(int*)a != 0)
        {
            goz((_bstr_t.Data_t*)*(int*)a);
            *(int*)a = 0;
        }
    }
    internal static unsafe void BstrDestroy(_bstr_t* a)
    {
        BstrFree(a);
    }
    internal static unsafe CRuntimeClass* MainuaDocGetRuntimeClass()
    {
        CRuntimeClass* a = CDocument_GetThisClass();
        return a;
    }
    internal static unsafe AFX_MSGMAP* MainuaDocGetMessageMap(CMainuaDoc* a)
    {
        AFX_MSGMAP* b = gph();
        return b;
    }
    internal static unsafe int MainuaDocOnNewDocument(CMainuaDoc* a)
    {
        int b;
        // The base-class result is collapsed to 0 or 1. For example, any nonzero return such as 5
        // becomes 1.
        if (CDocument_OnNewDocument((CDocument*)a) == 0)
        {
            b = 0;
        }
        else
        {
            b = 1;
        }
        return b;
    }
    internal static unsafe void MainuaDocSerialize(CMainuaDoc* a, CArchive* ar)
    {
        // Only the archive is passed on to gna. No field of the document is read or written here.
        gna(ar);
    }
    internal static unsafe void DocumentEmptyHandler1(CDocument* a)
    {
    }
    internal static unsafe void DocumentEmptyHandler2(CDocument* a)
    {
    }
    internal static unsafe void DocumentEmptyHandler3(CDocument* a)
    {
    }
    internal static unsafe void DocumentEmptyHandler4(CDocument* a)
    {
    }
    internal static unsafe void DocumentEmptyHandler5(CDocument* a)
    {
    }
    /// <summary>
    /// The modified flag is the int at offset 72. DocumentIsModified reads the same slot, so
    /// whatever value is stored is returned unchanged; for example, storing 2 reads back 2, not 1.
    /// </summary>
    internal static unsafe void DocumentSetModifiedFlag(CDocument* a, int bModified)
    {
        *(int*)((nint)a + 72) = bModified;
    }
    internal static unsafe int DocumentIsModified(CDocument* a)
    {
        int b = *(int*)((nint)a + 72);
        return b;
    }
    internal static unsafe void DocumentEmptyHandler6(CDocument* a)
    {
    }
    internal static unsafe void* DocumentAdapterGetDocument(CDocument.CDocumentAdapter* a)
    {
        // The document pointer is read from offset 8 of the adapter as a 32-bit value and returned
        // untyped.
        void* b = (void*)*(int*)((nint)a + 8);
        return b;
    }
    internal static unsafe CMainuaDoc* MainuaViewGetDocument(CMainuaView* a)
    {
        // The view's document pointer is read from offset 116 and cast to CMainuaDoc without any
        // type check.
        CMainuaDoc* b = (CMainuaDoc*)*(int*)((nint)a + 116);
        return b;
    }
    internal static unsafe CRuntimeClass* MainuaViewGetRuntimeClass()
    {
        CRuntimeClass* a = CView_GetThisClass();
        return a;
    }
    internal static unsafe AFX_MSGMAP* MainuaViewGetMessageMap(CMainuaView* a)
    {
        AFX_MSGMAP* b = gqu();
        return b;
    }
    internal static unsafe int MainuaViewPreCreateWindow(CMainuaView* a, tagCREATESTRUCTW* cs)
    {
        int b = CView_PreCreateWindow((CView*)a, cs);
        return b;
    }
    internal static unsafe void MainuaViewOnDraw(CMainuaView* a, CDC* pDC)
    {
        CMainuaDoc* b = MainuaViewGetDocument(a);
    }
    internal static unsafe int MainuaViewOnPreparePrinting(CMainuaView* a, CPrintInfo* pInfo)
    {
        int b = CView_DoPreparePrinting((CView*)a, pInfo);
        return b;
    }
    internal static unsafe void MainuaViewOnBeginPrinting(CMainuaView* a, CDC* pDC, CPrintInfo* pInfo)
    {
    }
    internal static unsafe void MainuaViewOnEndPrinting(CMainuaView* a, CDC* pDC, CPrintInfo* pInfo)
    {
    }
    internal static unsafe void MainuaViewEmptyHandler(CMainuaView* a)
    {
    }
    internal static unsafe void WndOnKeyDefault(CWnd* a, uint nChar, uint nRepCnt, uint nFlags)
    {
        // The key code, repeat count and flags are ignored. CWnd_Default passes on the message
        // currently being handled, so this only behaves correctly when it is called from inside a
        // message handler.
        CWnd_Default(a);
    }
    internal static unsafe AFX_MSGMAP* MocDispGetMessageMap(MocDisp* a)
    {
        AFX_MSGMAP* b = grm();
        return b;
    }
    internal static unsafe HICON__* MocDispGetIcon(MocDisp* a)
    {
        HICON__* b = (HICON__*)*(int*)((nint)a + 336);
        return b;
    }
    internal static unsafe int MocDispPreTranslateMessage(MocDisp* a, tagMSG* pMsg)
    {
        // In tagMSG the message id sits at offset 4 and wParam at offset 8. For WM_KEYDOWN (256)
        // with the Return (13) or Escape (27) key, the key code is overwritten with 0 in place, so
        // all later processing sees key 0 instead of those keys.
        if (*(int*)((nint)pMsg + 4) == 256)
        {
            if (*(int*)((nint)pMsg + 8) == 13 || *(int*)((nint)pMsg + 8) == 27)
            {
                *(int*)((nint)pMsg + 8) = 0;
            }
        }
        int b;
        // Left-button up (514) and down (513) are only allowed through when their target window is
        // in the pointer array held at offset 152. Clicks on any other window are dropped.
        if (*(int*)((nint)pMsg + 4) == 514 || *(int*)((nint)pMsg + 4) == 513)
        {
            HWND__* d = (HWND__*)*(int*)pMsg;
            bool found = false;
            // The element count from enm is evaluated again on every pass. For each element, the
            // 32-bit value at offset 32 of the object returned by eji is compared with the
            // message's window handle, which is the first field of tagMSG.
            for (int c = 0; c < enm((CPtrArray*)((nint)a + 152)); c = c + 1)
            {
                if ((nint)d == (nint)(nuint)(uint)(*(int*)((nint)eji((di*)((nint)a + 152), c) + 32)))
                {
                    found = true;
                    break;
                }
            }
            // When no entry matches, the message is rewritten in place to 512 (WM_MOUSEMOVE) and 1
            // is returned. In MFC a nonzero PreTranslateMessage result marks the message as
            // handled, so the click is never dispatched.
            if (found)
            {
                b = CDialog_PreTranslateMessage((CDialog*)a, pMsg);
            }
            else
            {
                *(int*)((nint)pMsg + 4) = 512;
                b = 1;
            }
        }
        else if (*(int*)((nint)pMsg + 4) == 512)
        {
            // Mouse-move messages and every other message go to the base dialog's
            // PreTranslateMessage unchanged. Key messages reach it after the Enter/Escape rewrite
            // above.
            b = CDialog_PreTranslateMessage((CDialog*)a, pMsg);
        }
        else
        {
            b = CDialog_PreTranslateMessage((CDialog*)a, pMsg);
        }
        return b;
    }
    internal static unsafe MyConfiguration* MyConfigurationConstruct(MyConfiguration* a)
    {
        return a;
    }
    internal static unsafe void MyConfigurationDestroy(MyConfiguration* a)
    {
    }
    /// <summary>
    /// Both profile readers forward their arguments unchanged to the wide-character Win32 functions
    /// and return the result as it comes back.
    /// </summary>
    internal static unsafe uint GetPrivateProfileString(char* lpAppName, char* lpKeyName, char* lpDefault, char* lpReturnedString, uint nSize, char* lpFileName)
    {
        uint a = GetPrivateProfileStringW(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
        return a;
    }
    internal static unsafe uint GetPrivateProfileInt(char* lpAppName, char* lpKeyName, int nDefault, char* lpFileName)
    {
        uint a = GetPrivateProfileIntW(lpAppName, lpKeyName, nDefault, lpFileName);
        return a;
    }
    internal static unsafe void KeyBoardSetType(NOEKeyBoard* a, NOEKeyBoard.NOE_KEYB_TYPE type)
    {
        *(int*)((nint)a + 4) = (int)type;
        // The type is stored at offset 4 before KeyBoardApplyType runs, because that method reads
        // the type from the object instead of taking it as a parameter.
        KeyBoardApplyType(a);
    }
    internal static unsafe void KeyBoardSetAltShift(NOEKeyBoard* a, NOEKeyBoard.alt_shift_down value)
    {
        *(int*)((nint)a + 8) = (int)value;
    }
    internal static unsafe void MapDestroy(std.uo* a)
    {
        gtl((std.up*)a);
    }
    internal static unsafe void KeyBoardApplyType(NOEKeyBoard* a)
    {
        // Types 0 to 4 each call their own routine, gta through gte. Any other stored value falls
        // through the switch, and nothing is applied.
        switch (*(int*)((nint)a + 4))
        {
            case 0:
                gta(a);
                break;
            case 1:
                gtb(a);
                break;
            case 2:
                gtc(a);
                break;
            case 3:
                gtd(a);
                break;
            case 4:
                gte(a);
                break;
        }
    }
    internal static unsafe void KeyBoardToggleLowModifier(NOEKeyBoard* a)
    {
        // The value at offset 8 is treated as two bits, and this method flips bit 0: 0 and 1 swap,
        // and 2 and 3 swap, so bit 1 is kept. Values outside 0 to 3 are left unchanged.
        switch (*(int*)((nint)a + 8))
        {
            case 0:
                *(int*)((nint)a + 8) = 1;
                break;
            case 1:
                *(int*)((nint)a + 8) = 0;
                break;
            case 2:
                *(int*)((nint)a + 8) = 3;
                break;
            case 3:
                *(int*)((nint)a + 8) = 2;
                break;
        }
    }
    internal static unsafe void KeyBoardToggleHighModifier(NOEKeyBoard* a)
    {
        // This method flips bit 1 of the same value: 0 and 2 swap, and 1 and 3 swap, so bit 0 is
        // kept. For example, 1 becomes 3. Values outside 0 to 3 are left unchanged.
        switch (*(int*)((nint)a + 8))
        {
            case 0:
                *(int*)((nint)a + 8) = 2;
                break;
            case 1:
                *(int*)((nint)a + 8) = 3;
                break;
            case 2:
                *(int*)((nint)a + 8) = 0;
                break;
            case 3:
                *(int*)((nint)a + 8) = 1;
                break;
        }
    }
    internal static unsafe void TreeValDestroy(std.uq* a)
    {
        // Destruction passes down the same layers that construction builds, ending in
        // TreeAllocDestroy, which hands the head node to gue.
        TreeNodDestroy((std.ur*)a);
    }
    internal static unsafe void TreeNodDestroy(std.ur* a)
    {
        TreeAllocDestroy((std.uv*)a);
    }
    internal static unsafe std.up* TreeConstruct(std.up* a, std.ez* _Parg, std.us* _Al)
    {
        TreeValConstruct((std.uq*)a, _Parg, _Al);
        return a;
    }
    internal static unsafe std.ut* TreeEnd(std.up* a, std.ut* b)
    {
        // The end iterator points at the head node stored in the tree's first field, together with
        // the tree as its container.
        TreeIteratorConstruct(b, (std.uu*)*(int*)a, (std.uy*)a);
        std.ut* c = b;
        return c;
    }
    internal static unsafe std.ut* TreeLowerBound(std.up* a, std.ut* b, ATL.CStringT* _Keyval)
    {
        // gub finds the node for the key, and the iterator is built in the caller's buffer b,
        // which is also returned.
        TreeIteratorConstruct(b, gub(a, _Keyval), (std.uy*)a);
        std.ut* c = b;
        return c;
    }
    internal static unsafe ATL.CStringT* TreeNodeKey(std.up* a, std.uu* _Pnode)
    {
        // The key is the first member of the value stored at offset 16 of the node, so it is found
        // by taking the node's value and casting it.
        ATL.CStringT* b = TreeKeyOf(a, NodeValue(_Pnode));
        return b;
    }
    /// <summary>
    /// The comparator object passed in is returned as it is; nothing is read from the tree.
    /// </summary>
    internal static unsafe std.ez* TreeKeyComp(std.uq* a, std.ez* b)
    {
        std.ez* c = b;
        return c;
    }
    internal static unsafe std.us* AllocatorConstruct(std.us* a)
    {
        return a;
    }
    internal static unsafe void TreeAllocDestroy(std.uv* a)
    {
        gue(a, (std.uu*)*(int*)a);
    }
    internal static unsafe std.uw* TreeIteratorArrow(std.ut* a)
    {
        std.uw* b = AddressOfValue(TreeIteratorDeref(a));
        return b;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorEquals(std.un* a, std.un* _Right)
    {
        int c;
        // Iterators are equal when their node pointers, the first 32-bit field, are equal. The
        // container link is not compared.
        if (*(int*)a == *(int*)_Right)
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b = c != 0;
        return b;
    }
    internal static unsafe std.uu* UncheckedIteratorNode(std.ux* a)
    {
        std.uu* b = (std.uu*)*(int*)a;
        return b;
    }
    internal static unsafe std.ut* TreeBegin(std.up* a, std.ut* b)
    {
        // Begin points at the leftmost node, which is the head's left link. On an empty tree that
        // link is the head itself, so begin equals end.
        TreeIteratorConstruct(b, (std.uu*)*(int*)TreeLeftmost(a), (std.uy*)a);
        std.ut* c = b;
        return c;
    }
    internal static unsafe ATL.CStringT* TreeKeyOf(std.up* a, std.uw* _Val)
    {
        ATL.CStringT* b = KeyFromValue(_Val);
        return b;
    }
    internal static unsafe std.uq* TreeValConstruct(std.uq* a, std.ez* __unnamed000, std.us* _Al)
    {
        TreeNodConstruct((std.ur*)a, _Al);
        return a;
    }
    internal static unsafe std.uw* NodeValue(std.uu* _Pnode)
    {
        // Node layout: left child at offset 0, parent at 4, right child at 8, color byte at 12,
        // nil byte at 13, and the stored value from offset 16 on.
        std.uw* a = (std.uw*)((nint)_Pnode + 16);
        return a;
    }
    internal static unsafe std.ut* TreeIteratorConstruct(std.ut* a, std.uu* _Pnode, std.uy* _Plist)
    {
        ConstIteratorConstruct((std.un*)a, _Pnode, _Plist);
        return a;
    }
    internal static unsafe std.uw* TreeIteratorDeref(std.ut* a)
    {
        std.uw* b = ConstIteratorDeref((std.un*)a);
        return b;
    }
    internal static unsafe std.uw* AddressOfValue(std.uw* _Val)
    {
        std.uw* a = AddressOf(_Val);
        return a;
    }
    internal static unsafe void TreeClear(std.up* a)
    {
        // The nodes under the root are handed to gux. The head's root, leftmost and rightmost
        // links are then all pointed back at the head, and the size at offset 4 is set to 0. This
        // is the same state an empty tree is in, which TreeBegin and TreeEnd depend on.
        gux(a, (std.uu*)*(int*)TreeRoot(a));
        *(int*)TreeRoot(a) = *(int*)a;
        *(int*)TreeLeftmost(a) = *(int*)a;
        *(int*)TreeRightmost(a) = *(int*)a;
        *(int*)((nint)a + 4) = 0;
    }
    internal static unsafe std.uu** TreeLeftmost(std.up* a)
    {
        // The head node keeps the leftmost node in its left link. TreeRoot reads the root from the
        // head's parent link, and TreeRightmost reads the rightmost node from its right link.
        std.uu** b = NodeLeft((std.uu*)*(int*)a);
        return b;
    }
    internal static unsafe std.uu** TreeRoot(std.up* a)
    {
        std.uu** b = NodeParent((std.uu*)*(int*)a);
        return b;
    }
    internal static unsafe std.ur* TreeNodConstruct(std.ur* a, std.us* _Al)
    {
        TreeAllocConstruct((std.uv*)a, _Al);
        return a;
    }
    internal static unsafe std.va* TreeGetNodeAllocator(std.uv* a, std.va* b)
    {
        NodeAllocatorConstruct(b);
        std.va* c = b;
        return c;
    }
    internal static unsafe void NodeAllocatorDeallocate(std.va* a, std.uu* _Ptr, uint _Count)
    {
        WrapAllocatorDeallocate((std.vb*)a, _Ptr, _Count);
    }
    internal static unsafe sbyte* NodeIsNil(std.uu* _Pnode)
    {
        // A nonzero byte here marks the head sentinel. Traversal loops stop on it instead of on
        // null pointers.
        sbyte* a = (sbyte*)((nint)_Pnode + 13);
        return a;
    }
    internal static unsafe std.uu** NodeLeft(std.uu* _Pnode)
    {
        std.uu** a = (std.uu**)_Pnode;
        return a;
    }
    internal static unsafe std.uu** NodeParent(std.uu* _Pnode)
    {
        std.uu** a = (std.uu**)((nint)_Pnode + 4);
        return a;
    }
    internal static unsafe std.uu** NodeRight(std.uu* _Pnode)
    {
        std.uu** a = (std.uu**)((nint)_Pnode + 8);
        return a;
    }
    internal static unsafe std.un* ConstIteratorConstruct(std.un* a, std.uu* _Pnode, std.uy* _Plist)
    {
        UncheckedIteratorConstruct((std.ux*)a, _Pnode, _Plist);
        return a;
    }
    internal static unsafe std.uw* ConstIteratorDeref(std.un* a)
    {
        std.uw* b = NodeValue((std.uu*)*(int*)a);
        return b;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ConstIteratorNotEquals(std.un* a, std.un* _Right)
    {
        int c;
        if (!ConstIteratorEquals(a, _Right))
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b = c != 0;
        return b;
    }
    internal static unsafe void TreeRotateLeft(std.up* a, std.uu* _Wherenode)
    {
        // Left rotation about node X with right child Y. Y's left subtree becomes X's right
        // subtree and gets X as its parent, unless it is the sentinel. Y takes X's place under X's
        // parent, or becomes the root. X then becomes Y's left child.
        std.uu* b = (std.uu*)*(int*)NodeRight(_Wherenode);
        *(int*)NodeRight(_Wherenode) = *(int*)NodeLeft(b);
        if (*NodeIsNil((std.uu*)*(int*)NodeLeft(b)) == 0)
        {
            *(int*)NodeParent((std.uu*)*(int*)NodeLeft(b)) = (int)_Wherenode;
        }
        *(int*)NodeParent(b) = *(int*)NodeParent(_Wherenode);
        // When X is the root, the head's parent link is updated. Otherwise whichever child link of
        // X's parent held X is changed to point at Y.
        if (!((nint)_Wherenode != (nint)(nuint)(uint)(*(int*)TreeRoot(a))))
        {
            *(int*)TreeRoot(a) = (int)b;
        }
        else if (!((nint)_Wherenode != (nint)(nuint)(uint)(*(int*)NodeLeft((std.uu*)*(int*)NodeParent(_Wherenode)))))
        {
            *(int*)NodeLeft((std.uu*)*(int*)NodeParent(_Wherenode)) = (int)b;
        }
        else
        {
            *(int*)NodeRight((std.uu*)*(int*)NodeParent(_Wherenode)) = (int)b;
        }
        *(int*)NodeLeft(b) = (int)_Wherenode;
        *(int*)NodeParent(_Wherenode) = (int)b;
    }
    internal static unsafe std.uu** TreeRightmost(std.up* a)
    {
        std.uu** b = NodeRight((std.uu*)*(int*)a);
        return b;
    }
    internal static unsafe void TreeRotateRight(std.up* a, std.uu* _Wherenode)
    {
        // Mirror image of TreeRotateLeft. The left child Y is lifted, Y's right subtree becomes
        // X's left subtree, and X ends up as Y's right child.
        std.uu* b = (std.uu*)*(int*)NodeLeft(_Wherenode);
        *(int*)NodeLeft(_Wherenode) = *(int*)NodeRight(b);
        if (*NodeIsNil((std.uu*)*(int*)NodeRight(b)) == 0)
        {
            *(int*)NodeParent((std.uu*)*(int*)NodeRight(b)) = (int)_Wherenode;
        }
        *(int*)NodeParent(b) = *(int*)NodeParent(_Wherenode);
        if (!((nint)_Wherenode != (nint)(nuint)(uint)(*(int*)TreeRoot(a))))
        {
            *(int*)TreeRoot(a) = (int)b;
        }
        else if (!((nint)_Wherenode != (nint)(nuint)(uint)(*(int*)NodeRight((std.uu*)*(int*)NodeParent(_Wherenode)))))
        {
            *(int*)NodeRight((std.uu*)*(int*)NodeParent(_Wherenode)) = (int)b;
        }
        else
        {
            *(int*)NodeLeft((std.uu*)*(int*)NodeParent(_Wherenode)) = (int)b;
        }
        *(int*)NodeRight(b) = (int)_Wherenode;
        *(int*)NodeParent(_Wherenode) = (int)b;
    }
    internal static unsafe std.uv* TreeAllocConstruct(std.uv* a, std.us* A_0)
    {
        ContainerBaseConstruct((std.uy*)a);
        *(int*)a = (int)gvi(a);
        return a;
    }
    internal static unsafe std.va* NodeAllocatorConstruct(std.va* a)
    {
        WrapAllocatorConstruct((std.vb*)a);
        return a;
    }
    internal static unsafe void WrapAllocatorDeallocate(std.vb* a, std.uu* _Ptr, uint __unnamed001)
    {
        // The count is ignored and the block is deleted as a single allocation.
        delete(_Ptr);
    }
    internal static unsafe sbyte* NodeColor(std.uu* _Pnode)
    {
        sbyte* a = (sbyte*)((nint)_Pnode + 12);
        return a;
    }
    internal static unsafe std.uu* TreeMax(std.uu* _Pnode)
    {
        // Follows right links until the right child is the sentinel. This gives the largest node
        // in the subtree that starts at _Pnode.
        while (*NodeIsNil((std.uu*)*(int*)NodeRight(_Pnode)) == 0)
        {
            _Pnode = (std.uu*)*(int*)NodeRight(_Pnode);
        }
        std.uu* a = _Pnode;
        return a;
    }
    internal static unsafe std.uu* TreeMin(std.uu* _Pnode)
    {
        // Follows left links until the left child is the sentinel. This gives the smallest node in
        // that subtree.
        while (*NodeIsNil((std.uu*)*(int*)NodeLeft(_Pnode)) == 0)
        {
            _Pnode = (std.uu*)*(int*)NodeLeft(_Pnode);
        }
        std.uu* a = _Pnode;
        return a;
    }
    internal static unsafe std.un* ConstIteratorIncrement(std.un* a)
    {
        UncheckedIteratorIncrement((std.ux*)a);
        std.un* b = a;
        return b;
    }
    internal static unsafe std.ux* UncheckedIteratorConstruct(std.ux* a, std.uu* _Pnode, std.uy* _Plist)
    {
        *(int*)a = (int)_Pnode;
        emh((std._Iterator_base0*)a, (void*)_Plist);
        return a;
    }
    internal static unsafe std.vb* WrapAllocatorConstruct(std.vb* a)
    {
        return a;
    }
    internal static unsafe std.uy* ContainerBaseConstruct(std.uy* a)
    {
        *(int*)a = 0;
        *(int*)((nint)a + 4) = 0;
        return a;
    }
    internal static unsafe std.ux* UncheckedIteratorIncrement(std.ux* a)
    {
        std.uu* b;
        // Incrementing the end position, which is the head sentinel, leaves it there. If there is
        // a right subtree, the next node is that subtree's minimum.
        if (*NodeIsNil((std.uu*)*(int*)a) != 0)
        {
        }
        else if (*NodeIsNil((std.uu*)*(int*)NodeRight((std.uu*)*(int*)a)) == 0)
        {
            *(int*)a = (int)TreeMin((std.uu*)*(int*)NodeRight((std.uu*)*(int*)a));
        }
        else
        {
            // With no right subtree, the loop climbs while the current node is its parent's right
            // child. It stops at the first ancestor reached from the left, which is the successor.
            // After the maximum node this ancestor is the head, so the iterator becomes end.
            while (true)
            {
                b = (std.uu*)*(int*)NodeParent((std.uu*)*(int*)a);
                if (*NodeIsNil(b) != 0 || *(int*)a != *(int*)NodeRight(b))
                {
                    break;
                }
                *(int*)a = (int)b;
            }
            *(int*)a = (int)b;
        }
        std.ux* c = a;
        return c;
    }
    internal static unsafe std.uu* NodeAllocatorAllocate(std.va* a, uint _Count)
    {
        std.uu* b = WrapAllocatorAllocate((std.vb*)a, _Count);
        return b;
    }
    internal static unsafe std.uu* WrapAllocatorAllocate(std.vb* a, uint _Count)
    {
        // The second argument of AllocateNodes is only a type hint, so null is passed.
        std.uu* b = AllocateNodes(_Count, (std.uu*)null);
        return b;
    }
    internal static unsafe std.vc* TupleConstructFrom(std.vc* a, ATL.CStringT* b)
    {
        TupleConstruct(a, eln(b));
        std.vc* c = a;
        return c;
    }
    internal static unsafe std.ut* TreeEmplaceHint(std.up* a, std.ut* b, std.un _Where, std.piecewise_construct_t* c, std.vc* d, std.dg* e)
    {
        // A node is built from the piecewise arguments, and gwb then inserts it near the hint
        // _Where. The resulting iterator is written into b, which is returned.
        std.uu* g = gwa((std.ur*)a, ert(c), ForwardTuple(d), erv(e));
        gwb(a, b, _Where, NodeValue(g), g);
        std.ut* h = b;
        return h;
    }
    internal static unsafe std.ut* TreeEmplaceHint(std.up* a, std.ut* b, std.un _Where, std.piecewise_construct_t* c, std.fk* d, std.dg* e)
    {
        std.uu* g = gwc((std.ur*)a, ert(c), eru(d), erv(e));
        gwb(a, b, _Where, NodeValue(g), g);
        std.ut* h = b;
        return h;
    }
    internal static unsafe ATL.CStringT* KeyFromValue(std.uw* _Val)
    {
        ATL.CStringT* a = (ATL.CStringT*)_Val;
        return a;
    }
    internal static unsafe std.uu** ForwardNodePtr(std.uu** _Val)
    {
        std.uu** a = _Val;
        return a;
    }
    internal static unsafe void NodeAllocatorDestroyPtr(std.va* a, std.uu** _Ptr)
    {
        AllocatorTraitsDestroyPtr((std.vb*)a, _Ptr);
    }
    internal static unsafe std.uw* AddressOf(std.uw* _Val)
    {
        std.uw* a = _Val;
        return a;
    }
    internal static unsafe void NodeAllocatorDestroyValue(std.va* a, std.uw* _Ptr)
    {
        AllocatorTraitsDestroyValue((std.vb*)a, _Ptr);
    }
    internal static unsafe void NodeAllocatorConstructPtr(std.va* a, std.uu** _Ptr, std.uu** b)
    {
        AllocatorTraitsConstructPtr((std.vb*)a, _Ptr, MoveNodePtr(b));
    }
    internal static unsafe std.uu* AllocateNodes(uint _Count, std.uu* __unnamed001)
    {
        void* a = null;
        // A count of 0 returns null without allocating. 178956970 is the largest count for which
        // count × 24 still fits in 32 bits (178956970 × 24 = 4294967280). A larger count leaves a
        // null, so _Xbad_alloc is raised, and a null from new also raises it.
        if (_Count != 0u)
        {
            if (178956970u >= _Count)
            {
                a = @new(_Count * 24u);
            }
            if (a == null)
            {
                _Xbad_alloc();
            }
        }
        std.uu* b = (std.uu*)a;
        return b;
    }
    internal static unsafe std.vc* TupleConstruct(std.vc* a, ATL.CStringT* _This_arg)
    {
        ehv((std.dg*)a);
        // The tuple stores only the address of the string, through TupleValConstruct. The string
        // is not copied.
        TupleValConstruct((std.vf*)a, eln(_This_arg));
        return a;
    }
    internal static unsafe std.vc* ForwardTuple(std.vc* _Arg)
    {
        std.vc* a = _Arg;
        return a;
    }
    internal static unsafe void AllocatorTraitsDestroyPtr(std.vb* _Al, std.uu** _Ptr)
    {
        WrapAllocatorDestroyPtr(_Al, _Ptr);
    }
    internal static unsafe void AllocatorTraitsDestroyValue(std.vb* _Al, std.uw* _Ptr)
    {
        WrapAllocatorDestroyValue(_Al, _Ptr);
    }
    internal static unsafe std.uu** MoveNodePtr(std.uu** _Arg)
    {
        std.uu** a = _Arg;
        return a;
    }
    internal static unsafe void AllocatorTraitsConstructPtr(std.vb* _Al, std.uu** _Ptr, std.uu** a)
    {
        gwv(_Al, _Ptr, MoveNodePtr(a));
    }
    internal static unsafe uint TreeSize(std.up* a)
    {
        // The element count is the unsigned value at offset 4, which TreeClear resets to 0.
        uint b = (uint)(*(int*)((nint)a + 4));
        return b;
    }
    internal static unsafe std.un* ConstIteratorConstruct(std.un* a)
    {
        UncheckedIteratorConstruct((std.ux*)a);
        return a;
    }
    internal static unsafe std.un* ConstIteratorDecrement(std.un* a)
    {
        UncheckedIteratorDecrement((std.ux*)a);
        std.un* b = a;
        return b;
    }
    /// <summary>
    /// A default iterator holds a null node pointer and must not be dereferenced or stepped.
    /// </summary>
    internal static unsafe std.ux* UncheckedIteratorConstruct(std.ux* a)
    {
        *(int*)a = 0;
        return a;
    }
    internal static unsafe std.ux* UncheckedIteratorDecrement(std.ux* a)
    {
        std.uu* b;
        // Decrementing end, the head sentinel, moves to the head's right link, which is the
        // rightmost node. If there is a left subtree, the previous node is that subtree's maximum.
        if (*NodeIsNil((std.uu*)*(int*)a) != 0)
        {
            *(int*)a = *(int*)NodeRight((std.uu*)*(int*)a);
        }
        else if (*NodeIsNil((std.uu*)*(int*)NodeLeft((std.uu*)*(int*)a)) == 0)
        {
            *(int*)a = (int)TreeMax((std.uu*)*(int*)NodeLeft((std.uu*)*(int*)a));
        }
        else
        {
            // The loop climbs while the current node is its parent's left child. The parent is
            // taken only when the climb stopped on a real node, so stepping back from the smallest
            // node leaves the iterator on the sentinel.
            while (true)
            {
                b = (std.uu*)*(int*)NodeParent((std.uu*)*(int*)a);
                if (*NodeIsNil(b) != 0 || *(int*)a != *(int*)NodeLeft(b))
                {
                    break;
                }
                *(int*)a = (int)b;
            }
            if (*NodeIsNil((std.uu*)*(int*)a) == 0)
            {
                *(int*)a = (int)b;
            }
        }
        std.ux* c = a;
        return c;
    }
    /// <summary>
    /// The first field of the tuple is set to the string's address, so the tuple refers to the
    /// caller's string.
    /// </summary>
    internal static unsafe std.vf* TupleValConstruct(std.vf* a, ATL.CStringT* _Arg)
    {
        *(int*)a = (int)eln(_Arg);
        return a;
    }
    internal static unsafe void NodeAllocatorConstructPair(std.va* a, std.uw* _Ptr, std.piecewise_construct_t* b, std.vc* c, std.dg* d)
    {
        AllocatorTraitsConstructPair((std.vb*)a, _Ptr, ert(b), ForwardTuple(c), erv(d));
    }
    internal static unsafe std.uw* ForwardValue(std.uw* _Arg)
    {
        std.uw* a = _Arg;
        return a;
    }
    internal static unsafe void NodeAllocatorConstructPair(std.va* a, std.uw* _Ptr, std.piecewise_construct_t* b, std.fk* c, std.dg* d)
    {
        AllocatorTraitsConstructPair((std.vb*)a, _Ptr, ert(b), eru(c), erv(d));
    }
    internal static unsafe void WrapAllocatorDestroyPtr(std.vb* a, std.uu** _Ptr)
    {
    }
    internal static unsafe void WrapAllocatorDestroyValue(std.vb* a, std.uw* _Ptr)
    {
        // Passing 0 runs the pair's destructor without freeing its memory, since the node memory
        // is released separately.
        PairDeletingDestroy(_Ptr, 0u);
    }
    internal static unsafe void* PairDeletingDestroy(std.uw* a, uint A_0)
    {
        PairDestroy(a);
        if ((A_0 & 1u) != 0u)
        {
            delete(a);
        }
        void* b = (void*)a;
        return b;
    }
    /// <summary>
    /// Only the key string at the start of the value is destroyed.
    /// </summary>
    internal static unsafe void PairDestroy(std.uw* a)
    {
        CString_Destructor((ATL.CStringT*)a);
    }
    internal static unsafe std.ut* TreeIteratorDecrement(std.ut* a)
    {
        ConstIteratorDecrement((std.un*)a);
        std.ut* b = a;
        return b;
    }
    internal static unsafe uint NodeAllocatorMaxSize(std.va* a)
    {
        uint b = AllocatorTraitsMaxSize((std.vb*)a);
        return b;
    }
    internal static unsafe uint AllocatorTraitsMaxSize(std.vb* _Al)
    {
        uint a = WrapAllocatorMaxSize(_Al);
        return a;
    }
    internal static unsafe uint WrapAllocatorMaxSize(std.vb* a)
    {
        // This matches the limit checked in AllocateNodes: 24-byte nodes in a 32-bit size.
        uint b = 178956970u;
        return b;
    }
    internal static unsafe void AllocatorTraitsConstructPair(std.vb* _Al, std.uw* _Ptr, std.piecewise_construct_t* a, std.vc* b, std.dg* c)
    {
        gxi(_Al, _Ptr, ert(a), ForwardTuple(b), erv(c));
    }
    internal static unsafe std.uu* TreeAcceptNode(std.up* a, std.uu* _Node, std.uw* __unnamed001)
    {
        // The node is returned unchanged, and the value argument is ignored.
        std.uu* b = _Node;
        return b;
    }
    internal static unsafe void AllocatorTraitsConstructPair(std.vb* _Al, std.uw* _Ptr, std.piecewise_construct_t* a, std.fk* b, std.dg* c)
    {
        gxl(_Al, _Ptr, ert(a), eru(b), erv(c));
    }
    internal static unsafe std.ut* ForwardIterator(std.ut* _Arg)
    {
        std.ut* a = _Arg;
        return a;
    }
    internal static unsafe std.ut* MoveIterator(std.ut* _Arg)
    {
        std.ut* a = _Arg;
        return a;
    }
    internal static unsafe std.vc* TupleCopyConstruct(std.vc* a, std.vc* _Right)
    {
        ehv((std.dg*)a, erv(TupleGetBase(_Right)));
        // The copy takes over the reference stored in _Right, the string's address. Both tuples
        // then point at the same string.
        TupleValConstruct((std.vf*)a, ForwardString((ATL.CStringT*)*(int*)_Right));
        return a;
    }
    internal static unsafe std.dg* TupleGetBase(std.vc* a)
    {
        std.dg* b = (std.dg*)a;
        return b;
    }
    internal static unsafe std.vc* MoveTuple(std.vc* _Arg)
    {
        std.vc* a = _Arg;
        return a;
    }
    internal static unsafe ATL.CStringT* TupleGetFirst(std.vc* _Tuple)
    {
        // The tuple's first field is read as the address of a CString, which is then forwarded.
        ATL.CStringT* a = ForwardString((ATL.CStringT*)*(int*)_Tuple);
        return a;
    }
    internal static unsafe void ConfirmChangeSkinDlgDestroy(ConfirmChangeSkinDlg* a)
    {
        iiz((CDialog*)a);
    }
    internal static unsafe void ConfirmChangeSkinDlgDoDataExchange(ConfirmChangeSkinDlg* a, CDataExchange* pDX)
    {
        ehq((CWnd*)a, pDX);
    }
    internal static unsafe AFX_MSGMAP* ConfirmChangeSkinDlgGetMessageMap(ConfirmChangeSkinDlg* a)
    {
        AFX_MSGMAP* b = gyc();
        return b;
    }
    internal static unsafe void ConfirmChangeSkinDlgEmptyHandler(ConfirmChangeSkinDlg* a)
    {
    }
    internal static unsafe CRuntimeClass* GetDialogRuntimeClass2()
    {
        CRuntimeClass* a = imq();
        return a;
    }
    internal static unsafe void PasswordDlgDoDataExchange(PasswordDlg* a, CDataExchange* pDX)
    {
        ehq((CWnd*)a, pDX);
        // Control 1141 is bound twice: its text to the CString at offset 188, and the control
        // itself to the member object at offset 192.
        DDX_Text(pDX, 1141, (ATL.CStringT*)((nint)a + 188));
        DDX_Control(pDX, 1141, (CWnd*)((nint)a + 192));
    }
    internal static unsafe AFX_MSGMAP* PasswordDlgGetMessageMap(PasswordDlg* a)
    {
        AFX_MSGMAP* b = gyn();
        return b;
    }
    internal static int GetModeValue()
    {
        int a;
        // When grx returns 0, the result is always 1 and dbm is ignored. Otherwise the value last
        // stored by SetModeValue is returned.
        if (grx() == 0)
        {
            a = 1;
        }
        else
        {
            a = dbm;
        }
        return a;
    }
    internal static void SetModeValue(int val)
    {
        dbm = val;
    }
    internal static unsafe PbxCnxState* PbxCnxStateConstruct(PbxCnxState* a)
    {
        return a;
    }
    internal static unsafe void PbxCnxStateDestroy(PbxCnxState* a)
    {
    }
    internal static int GetStateValue()
    {
        int a = dbr;
        return a;
    }
    internal static unsafe int AppendToPath(f.eo* _Dest, char* _Source)
    {
        // _Dest is treated as a wide buffer of 260 characters. wcscat_s returns a nonzero error
        // code when the combined text does not fit.
        int a = wcscat_s((char*)_Dest, 260u, _Source);
        return a;
    }
    internal static unsafe int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
    {
        int a = CreateDirectoryW(lpPathName, lpSecurityAttributes);
        return a;
    }
    internal static unsafe void* GetLibraryProcAddress(sbyte* LibraryName, sbyte* ProcName)
    {
        // GetModuleHandleA only finds modules that are already loaded and does not load one. For a
        // module that is not loaded, the handle is null and GetProcAddress returns null.
        void* a = (void*)GetProcAddress(GetModuleHandleA(LibraryName), ProcName);
        return a;
    }
    internal static unsafe void CreateBeginQueryEvent()
    {
        // Each event is unnamed and auto-reset (the manual-reset argument is 0), starts
        // non-signaled, and uses default security. Its handle is kept in a static field that other
        // code waits on or signals.
        beginQuery = CreateEventW(0, 0, 0, 0);
    }
    internal static unsafe void CreateEndQueryEvent()
    {
        endQuery = CreateEventW(0, 0, 0, 0);
    }
    internal static unsafe void CreateBeginQueryCloseHandleEvent()
    {
        beginQueryCloseHandle = CreateEventW(0, 0, 0, 0);
    }
    internal static unsafe void CreateEndQueryCloseHandleEvent()
    {
        endQueryCloseHandle = CreateEventW(0, 0, 0, 0);
    }
    internal static unsafe CPcmmOpenedHandles* OpenedHandlesConstruct(CPcmmOpenedHandles* a)
    {
        return a;
    }
    internal static unsafe void OpenedHandlesDestroy(CPcmmOpenedHandles* a)
    {
    }
    internal static unsafe void ListDestroy(std.vm* a)
    {
        hac((std.vn*)a);
    }
    internal static unsafe std.kb* WStringOperatorAssign(std.kb* a, char* _Ptr)
    {
        std.kb* b = WStringAssign(a, _Ptr);
        return b;
    }
    internal static unsafe std.kb* WStringReplace(std.kb* a, uint _Off, uint _N0, std.kb* _Right)
    {
        // The replacement text is taken from _Right starting at offset 0, with cqy as the
        // character count.
        std.kb* b = gzx(a, _Off, _N0, _Right, 0u, cqy);
        return b;
    }
    internal static unsafe uint WStringFind(std.kb* a, std.kb* _Right, uint _Off)
    {
        // The search uses the data pointer and length of _Right, starting at _Off in a.
        uint b = gzy(a, giz((std.lk*)_Right), _Off, gis(_Right));
        return b;
    }
    internal static unsafe int WStringCompare(std.kb* a, uint _Off, uint _N0, std.kb* _Right)
    {
        // The _N0 characters at _Off in a are compared with _Right from offset 0, with cqy as the
        // character count.
        int b = gzz(a, _Off, _N0, _Right, 0u, cqy);
        return b;
    }
    internal static unsafe std.vo* ListBegin(std.vn* a, std.vo* b)
    {
        // Begin is built from the node read through hao(a), and ListEnd from the node stored in
        // the list's first field. Both record the list as their container.
        hav(b, *(int*)hao(a), (std.vw*)a);
        std.vo* c = b;
        return c;
    }
    internal static unsafe std.vo* ListEnd(std.vn* a, std.vo* b)
    {
        hav(b, *(int*)a, (std.vw*)a);
        std.vo* c = b;
        return c;
    }
    internal static unsafe std.vp* ListIteratorArrow(std.vo* a)
    {
        std.vp* b = hax((std.vl*)a);
        return b;
    }
    internal static unsafe std.vo* ListIteratorIncrement(std.vo* a)
    {
        hay((std.vl*)a);
        std.vo* b = a;
        return b;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ListIteratorNotEquals(std.vl* a, std.vl* _Right)
    {
        int c;
        // The result is the negation of haz's equality test, turned into a bool.
        if (!haz(a, _Right))
        {
            c = 1;
        }
        else
        {
            c = 0;
        }
        bool b = c != 0;
        return b;
    }
    internal static unsafe void ListValDestroy(std.vq* a)
    {
        ListNodDestroy((std.vr*)a);
    }
    internal static unsafe void ListNodDestroy(std.vr* a)
    {
        hau((std.vv*)a);
    }
    internal static unsafe std.kb* WStringAssign(std.kb* a, std.kb* _Right)
    {
        // The whole of _Right is copied, from offset 0 with cqy as the count.
        std.kb* b = gir(a, _Right, 0u, cqy);
        return b;
    }
    internal static unsafe std.kb* WStringAssign(std.kb* a, char* _Ptr)
    {
        // The length comes from gnc, so _Ptr must be a valid string; a null pointer is not checked
        // here.
        std.kb* b = gir(a, _Ptr, gnc(_Ptr));
        return b;
    }
}
