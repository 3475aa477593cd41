internal partial class Module1
{
    /// <summary>
    /// Reinterprets the map as its underlying tree and hands it to epc, so the map needs no
    /// teardown of its own.
    /// </summary>
    internal static unsafe void DestroyMap(std.ev* map)
    {
        epc((std.ew*)map);
    }

    /// <summary>
    /// Passes the panel to ehq as a CWnd; the panel exchanges no controls of its own.
    /// </summary>
    internal static unsafe void AomDoDataExchange(Aom* aom, CDataExchange* pDX)
    {
        ehq((CWnd*)aom, pDX);
    }

    internal static unsafe AFX_MSGMAP* AomGetMessageMap(Aom* aom)
    {
        AFX_MSGMAP* messageMap = eod();
        return messageMap;
    }

    /// <summary>
    /// Returns the icon handle held at offset 388 as it is; nothing is loaded here.
    /// </summary>
    internal static unsafe HICON__* AomGetIcon(Aom* aom)
    {
        HICON__* icon = *(HICON__**)((nint)aom + 388);
        return icon;
    }

    internal static unsafe void AomEmptyHandler(Aom* aom)
    {
    }

    /// <summary>
    /// Stores the enum as an int at offset 332, the same slot AomGetType reads back, so the two
    /// calls round-trip any value.
    /// </summary>
    internal static unsafe void AomSetType(Aom* aom, Aom.AomType type)
    {
        *(int*)((nint)aom + 332) = (int)type;
    }

    internal static unsafe Aom.AomType AomGetType(Aom* aom)
    {
        Aom.AomType type = (Aom.AomType)(*(int*)((nint)aom + 332));
        return type;
    }

    internal static unsafe void AomForwardCommand(Aom* aom, uint nID, int lParam)
    {
        enk((CWnd*)aom, nID, lParam);
    }

    /// <summary>
    /// Clears the byte at 353, then starts window timer 2 with a 5 ms interval. The value SetTimer
    /// returns is kept at 356.
    /// </summary>
    internal static unsafe void AomStartBlinkTimer(Aom* aom)
    {
        *(sbyte*)((nint)aom + 353) = 0;
        *(int*)((nint)aom + 356) = (int)CWnd_SetTimer((CWnd*)aom, 2u, 5u, 0);
    }

    /// <summary>
    /// Does nothing when gft returns zero. Otherwise it flips the byte at 352 (0 becomes 1, any
    /// nonzero value becomes 0), passes the new state to eoz, and shows the window with command 1.
    /// Example: flag 0 becomes 1, and eoz receives true.
    /// </summary>
    internal static unsafe void AomToggleShow(Aom* aom)
    {
        if (gft() == 0) {
        } else {
            int toggled;
            if (*(byte*)((nint)aom + 352) == 0) {
                toggled = 1;
            } else {
                toggled = 0;
            }
            *(sbyte*)((nint)aom + 352) = (sbyte)toggled;
            eoz(*(byte*)((nint)aom + 352) != 0);
            CWnd_ShowWindow((CWnd*)aom, 1);
        }
    }

    /// <summary>
    /// Uses the same gate and flag flip as AomToggleShow but hides the window (command 0). The flag
    /// therefore changes on every accepted call, whichever of the two methods runs.
    /// </summary>
    internal static unsafe void AomToggleHide(Aom* aom)
    {
        if (gft() == 0) {
        } else {
            int toggled;
            if (*(byte*)((nint)aom + 352) == 0) {
                toggled = 1;
            } else {
                toggled = 0;
            }
            *(sbyte*)((nint)aom + 352) = (sbyte)toggled;
            eoz(*(byte*)((nint)aom + 352) != 0);
            CWnd_ShowWindow((CWnd*)aom, 0);
        }
    }

    /// <summary>
    /// Every timer event, whatever its id, is routed by the flag at 352 as it stands before the
    /// call. A nonzero flag takes the hide path, which clears it; zero takes the show path, which
    /// sets it. The event id then goes on to ena.
    /// </summary>
    internal static unsafe void AomOnTimer(Aom* aom, uint nIDEvent)
    {
        if (*(byte*)((nint)aom + 352) != 0) {
            AomToggleHide(aom);
        } else {
            AomToggleShow(aom);
        }
        ena((CWnd*)aom, nIDEvent);
    }

    /// <summary>
    /// Replaces the whole extended style with WS_EX_LAYERED (GWL_EXSTYLE is -20), so any other
    /// extended style bits are dropped. With LWA_ALPHA (2) only the alpha is used and the white
    /// color key has no effect. The percentage maps to 0..255: 50 gives 12750/100 = 127 and 100
    /// gives 255. Values above 100 wrap in the byte cast, for example 101 gives 257, which becomes
    /// 1.
    /// </summary>
    internal static unsafe void AomSetOpacity(Aom* aom, int opacity)
    {
        uint colorKey;
        colorKey = 16777215u;
        SetWindowLongW(*(HWND__**)((nint)aom + 32), -20, 524288);
        SetLayeredWindowAttributes(*(HWND__**)((nint)aom + 32), colorKey, (byte)(opacity * 255 / 100), 2u);
    }

    /// <summary>
    /// True exactly when CString_Compare reports any difference, so it is the negation of
    /// CStringEquals for the same arguments.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CStringNotEquals(ATL.CStringT* str1, char* psz2)
    {
        int differs;
        if (CString_Compare(str1, psz2) != 0) {
            differs = 1;
        } else {
            differs = 0;
        }
        bool result = differs != 0;
        return result;
    }

    /// <summary>
    /// Destruction path: TreeDestroyVal, then TreeDestroyAlloc, then TreeFreeHead, which hands the
    /// head node stored at the tree's first field to epx.
    /// </summary>
    internal static unsafe void TreeDestroyVal(std.ex* tree)
    {
        TreeDestroyAlloc((std.ey*)tree);
    }

    internal static unsafe void TreeDestroyAlloc(std.ey* tree)
    {
        TreeFreeHead((std.fd*)tree);
    }

    /// <summary>
    /// The comparator argument is never stored, because TreeCompConstruct only builds the storage;
    /// KeyLess takes a comparator but never reads it.
    /// </summary>
    internal static unsafe std.ew* TreeConstruct(std.ew* tree, std.ez* _Parg, std.fa* _Al)
    {
        TreeCompConstruct((std.ex*)tree, _Parg, _Al);
        return tree;
    }

    /// <summary>
    /// End is the head sentinel kept at the tree's first field, not a real element. Incrementing
    /// from it leaves it in place, and decrementing moves to the rightmost node.
    /// </summary>
    internal static unsafe std.fb* TreeEnd(std.ew* tree, std.fb* result)
    {
        IteratorConstruct(result, *(std.fc**)tree, (std.fg*)tree);
        std.fb* iterator = result;
        return iterator;
    }

    /// <summary>
    /// epu supplies the node and this method wraps it in an iterator bound to the tree, writing it
    /// into the caller's result slot.
    /// </summary>
    internal static unsafe std.fb* TreeLowerBound(std.ew* tree, std.fb* result, ATL.CStringT* _Keyval)
    {
        IteratorConstruct(result, epu(tree, _Keyval), (std.fg*)tree);
        std.fb* iterator = result;
        return iterator;
    }

    /// <summary>
    /// The key is the first member of the value stored in the node at offset 16, so this reads the
    /// node's key without any copy.
    /// </summary>
    internal static unsafe ATL.CStringT* TreeKey(std.ew* tree, std.fc* _Pnode)
    {
        ATL.CStringT* key = TreeValueKey(tree, NodeValue(_Pnode));
        return key;
    }

    /// <summary>
    /// The comparator carries no state: ordering comes entirely from CStringLess on the two
    /// strings.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool KeyLess(std.ez* comparator, ATL.CStringT* _Left, ATL.CStringT* _Right)
    {
        bool less = CStringLess(_Left, _Right);
        return less;
    }

    /// <summary>
    /// Hands back the caller's slot untouched, since the comparator has nothing to copy.
    /// </summary>
    internal static unsafe std.ez* TreeGetComparator(std.ex* tree, std.ez* result)
    {
        std.ez* comparator = result;
        return comparator;
    }

    internal static unsafe std.fa* AllocatorInit(std.fa* allocator)
    {
        return allocator;
    }

    internal static unsafe void TreeFreeHead(std.fd* alloc)
    {
        epx(alloc, *(std.fc**)alloc);
    }

    /// <summary>
    /// Yields the address of the current node's value, which is the node pointer plus 16.
    /// </summary>
    internal static unsafe std.fe* IteratorArrow(std.fb* iterator)
    {
        std.fe* value = AddressOfValue(IteratorValue(iterator));
        return value;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorEquals(std.es* iterator, std.es* _Right)
    {
        int same;
        if (*(int*)iterator == *(int*)_Right) {
            same = 1;
        } else {
            same = 0;
        }
        bool result = same != 0;
        return result;
    }

    internal static unsafe std.fc* IteratorNode(std.ff* iterator)
    {
        std.fc* node = *(std.fc**)iterator;
        return node;
    }

    /// <summary>
    /// Ordering used by the map comparator: the string in str1 sorts strictly before str2 when CString_Compare
    /// returns a negative value, so equal strings are not less than each other.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CStringLess(ATL.CStringT* str1, ATL.CStringT* str2)
    {
        int less;
        // str2 is turned into its character buffer so that both sides go through the same compare.
        // Example: "abc" against "abd" compares negative, so the result is true; "abc" against
        // "abc" gives false.
        if (CString_Compare(str1, CSimpleString_GetString((ATL.cj*)str2)) < 0) {
            less = 1;
        } else {
            less = 0;
        }
        bool result = less != 0;
        return result;
    }

    /// <summary>
    /// Begin is the head's left link, which holds the leftmost node. In an empty tree that link
    /// points back at the head, so begin equals end.
    /// </summary>
    internal static unsafe std.fb* TreeBegin(std.ew* tree, std.fb* result)
    {
        IteratorConstruct(result, *TreeLeftmost(tree), (std.fg*)tree);
        std.fb* iterator = result;
        return iterator;
    }

    internal static unsafe ATL.CStringT* TreeValueKey(std.ew* tree, std.fe* _Val)
    {
        ATL.CStringT* key = ValueKey(_Val);
        return key;
    }

    /// <summary>
    /// Only the value storage is built; see TreeConstruct for why the comparator is not kept.
    /// </summary>
    internal static unsafe std.ex* TreeCompConstruct(std.ex* tree, std.ez* comparator, std.fa* _Al)
    {
        TreeValConstruct((std.ey*)tree, _Al);
        return tree;
    }

    /// <summary>
    /// The value follows the node header: left link at 0, parent at 4, right at 8, a color byte at
    /// 12 and a nil byte at 13, padded to 16.
    /// </summary>
    internal static unsafe std.fe* NodeValue(std.fc* _Pnode)
    {
        std.fe* value = (std.fe*)((nint)_Pnode + 16);
        return value;
    }

    /// <summary>
    /// Binds the node and the owning container through ConstIteratorInit, which fills the plain
    /// iterator first.
    /// </summary>
    internal static unsafe std.fb* IteratorConstruct(std.fb* iterator, std.fc* _Pnode, std.fg* _Plist)
    {
        ConstIteratorInit((std.es*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe std.fe* IteratorValue(std.fb* iterator)
    {
        std.fe* value = ConstIteratorValue((std.es*)iterator);
        return value;
    }

    internal static unsafe std.fe* AddressOfValue(std.fe* _Val)
    {
        std.fe* address = ValueIdentity(_Val);
        return address;
    }

    /// <summary>
    /// The subtree is freed from the root before the head links are rewritten, because afterwards
    /// the root pointer would be lost. The root, leftmost and rightmost links then point back at
    /// the head, and the count at offset 4 is zeroed. This is the empty state that TreeBegin,
    /// TreeEnd and TreeSize expect.
    /// </summary>
    internal static unsafe void TreeClear(std.ew* tree)
    {
        eqq(tree, *TreeRoot(tree));
        *TreeRoot(tree) = *(std.fc**)tree;
        *TreeLeftmost(tree) = *(std.fc**)tree;
        *TreeRightmost(tree) = *(std.fc**)tree;
        *(int*)((nint)tree + 4) = 0;
    }

    /// <summary>
    /// The head's left link tracks the smallest node; TreeRoot and TreeRightmost use the head's
    /// parent and right links in the same way.
    /// </summary>
    internal static unsafe std.fc** TreeLeftmost(std.ew* tree)
    {
        std.fc** link = NodeLeft(*(std.fc**)tree);
        return link;
    }

    internal static unsafe std.fc** TreeRoot(std.ew* tree)
    {
        std.fc** link = NodeParent(*(std.fc**)tree);
        return link;
    }

    internal static unsafe std.ey* TreeValConstruct(std.ey* val, std.fa* _Al)
    {
        TreeAllocConstruct((std.fd*)val, _Al);
        return val;
    }

    /// <summary>
    /// The allocator is stateless, so a fresh one is built in result and the alloc argument is not
    /// read.
    /// </summary>
    internal static unsafe std.fi* GetNodeAllocator(std.fd* alloc, std.fi* result)
    {
        NodeAllocatorConstruct(result);
        std.fi* nodeAllocator = result;
        return nodeAllocator;
    }

    internal static unsafe void NodeDeallocate(std.fi* nodeAllocator, std.fc* _Ptr, uint _Count)
    {
        NodeAllocatorDeallocate((std.fj*)nodeAllocator, _Ptr, _Count);
    }

    /// <summary>
    /// A nonzero byte at 13 marks the head sentinel. Traversal loops stop on it instead of testing
    /// for null.
    /// </summary>
    internal static unsafe sbyte* NodeIsNil(std.fc* _Pnode)
    {
        sbyte* isNil = (sbyte*)((nint)_Pnode + 13);
        return isNil;
    }

    internal static unsafe std.fc** NodeLeft(std.fc* _Pnode)
    {
        std.fc** link = (std.fc**)_Pnode;
        return link;
    }

    internal static unsafe std.fc** NodeParent(std.fc* _Pnode)
    {
        std.fc** link = (std.fc**)((nint)_Pnode + 4);
        return link;
    }

    internal static unsafe std.fc** NodeRight(std.fc* _Pnode)
    {
        std.fc** link = (std.fc**)((nint)_Pnode + 8);
        return link;
    }

    internal static unsafe std.es* ConstIteratorInit(std.es* iterator, std.fc* _Pnode, std.fg* _Plist)
    {
        UncheckedIteratorInit((std.ff*)iterator, _Pnode, _Plist);
        return iterator;
    }

    internal static unsafe std.fe* ConstIteratorValue(std.es* iterator)
    {
        std.fe* value = NodeValue(*(std.fc**)iterator);
        return value;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool IteratorNotEquals(std.es* iterator, std.es* _Right)
    {
        int differs;
        if (!IteratorEquals(iterator, _Right)) {
            differs = 1;
        } else {
            differs = 0;
        }
        bool result = differs != 0;
        return result;
    }

    /// <summary>
    /// Lifts the right child (pivot) into _Wherenode's place, and _Wherenode becomes the pivot's
    /// left child. The pivot's former left subtree moves under _Wherenode's right link. That
    /// subtree's parent link is only rewritten when it is a real node, so the shared sentinel keeps
    /// its own links.
    /// </summary>
    internal static unsafe void TreeRotateLeft(std.ew* tree, std.fc* _Wherenode)
    {
        std.fc* pivot = *NodeRight(_Wherenode);
        *NodeRight(_Wherenode) = *NodeLeft(pivot);
        if (*NodeIsNil(*NodeLeft(pivot)) == 0) {
            *NodeParent(*NodeLeft(pivot)) = _Wherenode;
        }
        *NodeParent(pivot) = *NodeParent(_Wherenode);
        // If _Wherenode was the root, the head's parent link is updated; otherwise whichever child
        // slot of the old parent held _Wherenode now gets the pivot.
        if (_Wherenode == *TreeRoot(tree)) {
            *TreeRoot(tree) = pivot;
        } else if (_Wherenode == *NodeLeft(*NodeParent(_Wherenode))) {
            *NodeLeft(*NodeParent(_Wherenode)) = pivot;
        } else {
            *NodeRight(*NodeParent(_Wherenode)) = pivot;
        }
        *NodeLeft(pivot) = _Wherenode;
        *NodeParent(_Wherenode) = pivot;
    }

    internal static unsafe std.fc** TreeRightmost(std.ew* tree)
    {
        std.fc** link = NodeRight(*(std.fc**)tree);
        return link;
    }

    /// <summary>
    /// Mirror of TreeRotateLeft. The left child rises, and its right subtree moves under
    /// _Wherenode's left link.
    /// </summary>
    internal static unsafe void TreeRotateRight(std.ew* tree, std.fc* _Wherenode)
    {
        std.fc* pivot = *NodeLeft(_Wherenode);
        *NodeLeft(_Wherenode) = *NodeRight(pivot);
        if (*NodeIsNil(*NodeRight(pivot)) == 0) {
            *NodeParent(*NodeRight(pivot)) = _Wherenode;
        }
        *NodeParent(pivot) = *NodeParent(_Wherenode);
        if (_Wherenode == *TreeRoot(tree)) {
            *TreeRoot(tree) = pivot;
        } else if (_Wherenode == *NodeRight(*NodeParent(_Wherenode))) {
            *NodeRight(*NodeParent(_Wherenode)) = pivot;
        } else {
            *NodeLeft(*NodeParent(_Wherenode)) = pivot;
        }
        *NodeRight(pivot) = _Wherenode;
        *NodeParent(_Wherenode) = pivot;
    }

    /// <summary>
    /// The container base is zeroed first; then erb creates the head node, which is stored at
    /// offset 0. Every tree link helper reaches the head through that field.
    /// </summary>
    internal static unsafe std.fd* TreeAllocConstruct(std.fd* alloc, std.fa* allocator)
    {
        ContainerBaseInit((std.fg*)alloc);
        *(std.fc**)alloc = erb(alloc);
        return alloc;
    }

    internal static unsafe std.fi* NodeAllocatorConstruct(std.fi* nodeAllocator)
    {
        AllocatorConstruct((std.fj*)nodeAllocator);
        return nodeAllocator;
    }

    internal static unsafe void NodeAllocatorDeallocate(std.fj* allocator, std.fc* _Ptr, uint count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// The color byte sits at offset 12, right before the nil flag.
    /// </summary>
    internal static unsafe sbyte* NodeColor(std.fc* _Pnode)
    {
        sbyte* color = (sbyte*)((nint)_Pnode + 12);
        return color;
    }

    /// <summary>
    /// Follows right links until the next one is the sentinel; the start must be a real node.
    /// TreeMin does the same with left links.
    /// </summary>
    internal static unsafe std.fc* TreeMax(std.fc* _Pnode)
    {
        while (*NodeIsNil(*NodeRight(_Pnode)) == 0) {
            _Pnode = *NodeRight(_Pnode);
        }
        std.fc* node = _Pnode;
        return node;
    }

    internal static unsafe std.fc* TreeMin(std.fc* _Pnode)
    {
        while (*NodeIsNil(*NodeLeft(_Pnode)) == 0) {
            _Pnode = *NodeLeft(_Pnode);
        }
        std.fc* node = _Pnode;
        return node;
    }

    internal static unsafe std.es* ConstIteratorIncrement(std.es* iterator)
    {
        UncheckedIteratorIncrement((std.ff*)iterator);
        std.es* result = iterator;
        return result;
    }

    /// <summary>
    /// Stores the node pointer in the iterator's first field, then lets emh record the container.
    /// </summary>
    internal static unsafe std.ff* UncheckedIteratorInit(std.ff* iterator, std.fc* _Pnode, std.fg* _Plist)
    {
        *(std.fc**)iterator = _Pnode;
        emh((std._Iterator_base0*)iterator, (void*)_Plist);
        return iterator;
    }

    internal static unsafe std.fj* AllocatorConstruct(std.fj* allocator)
    {
        return allocator;
    }

    /// <summary>
    /// Zeroes the two 32-bit fields at 0 and 4. TreeAllocConstruct then overwrites the first with
    /// the head node.
    /// </summary>
    internal static unsafe std.fg* ContainerBaseInit(std.fg* container)
    {
        *(int*)container = 0;
        *(int*)((nint)container + 4) = 0;
        return container;
    }

    /// <summary>
    /// In-order successor. An iterator on the sentinel stays there. A node with a right subtree
    /// moves to that subtree's minimum. Otherwise it climbs while it is a right child and stops at
    /// the first parent where it is not, or at the sentinel. Example: with root 2 and children 1
    /// and 3, 1 advances to 2, while 3 climbs to 2 and then reaches the head, which is end.
    /// </summary>
    internal static unsafe std.ff* UncheckedIteratorIncrement(std.ff* iterator)
    {
        std.fc* parent;
        if (*NodeIsNil(*(std.fc**)iterator) != 0) {
        } else if (*NodeIsNil(*NodeRight(*(std.fc**)iterator)) == 0) {
            *(std.fc**)iterator = TreeMin(*NodeRight(*(std.fc**)iterator));
        } else {
            while (true) {
                parent = *NodeParent(*(std.fc**)iterator);
                if (*NodeIsNil(parent) != 0 || *(std.fc**)iterator != *NodeRight(parent)) {
                    break;
                }
                *(std.fc**)iterator = parent;
            }
            *(std.fc**)iterator = parent;
        }
        std.ff* result = iterator;
        return result;
    }

    internal static unsafe std.fc* NodeAllocate(std.fi* nodeAllocator, uint _Count)
    {
        std.fc* nodes = NodeAllocatorAllocate((std.fj*)nodeAllocator, _Count);
        return nodes;
    }

    internal static unsafe std.fc* NodeAllocatorAllocate(std.fj* allocator, uint _Count)
    {
        // The null pointer only selects the element type; AllocateNodes never reads it.
        std.fc* nodes = AllocateNodes(_Count, (std.fc*)null);
        return nodes;
    }

    /// <summary>
    /// The tuple stores the key's address, not a copy of the string, so the key must outlive the
    /// tuple.
    /// </summary>
    internal static unsafe std.fk* KeyTupleConstruct(std.fk* tuple, ATL.CStringT* key)
    {
        KeyTupleInit(tuple, ForwardKey(key));
        std.fk* result = tuple;
        return result;
    }

    /// <summary>
    /// erw builds a node from the piecewise key and empty-value tuples, and erx links it into the
    /// tree using _Where as the position hint. The resulting iterator is written into result.
    /// </summary>
    internal static unsafe std.fb* TreeEmplaceHint(std.ew* tree, std.fb* result, std.es _Where, std.piecewise_construct_t* piecewise, std.fk* keyTuple, std.dg* emptyTuple)
    {
        std.fc* node = erw((std.ey*)tree, ForwardPiecewise(piecewise), ForwardKeyTuple(keyTuple), ForwardEmptyTuple(emptyTuple));
        erx(tree, result, _Where, NodeValue(node), node);
        std.fb* iterator = result;
        return iterator;
    }

    /// <summary>
    /// The value begins with its key, so a value pointer doubles as a key pointer.
    /// </summary>
    internal static unsafe ATL.CStringT* ValueKey(std.fe* _Val)
    {
        ATL.CStringT* key = (ATL.CStringT*)_Val;
        return key;
    }

    internal static unsafe std.fc** MoveNodeLink(std.fc** _Val)
    {
        std.fc** link = _Val;
        return link;
    }

    internal static unsafe void NodeConstructLink(std.fi* nodeAllocator, std.fc** _Ptr)
    {
        AllocTraitsConstructLink((std.fj*)nodeAllocator, _Ptr);
    }

    internal static unsafe std.fe* ValueIdentity(std.fe* _Val)
    {
        std.fe* value = _Val;
        return value;
    }

    internal static unsafe void NodeDestroyValue(std.fi* nodeAllocator, std.fe* _Ptr)
    {
        AllocTraitsDestroyValue((std.fj*)nodeAllocator, _Ptr);
    }

    internal static unsafe void NodeConstructLinkCopy(std.fi* nodeAllocator, std.fc** _Ptr, std.fc** source)
    {
        AllocTraitsConstructLinkCopy((std.fj*)nodeAllocator, _Ptr, ForwardNodeLink(source));
    }

    /// <summary>
    /// Returns null without allocating when the count is zero. Each node takes 28 bytes, so counts
    /// above 153391689 are never passed to the allocator, which keeps the 32-bit product from
    /// wrapping; on that path, or when allocation returns null, _Xbad_alloc is called instead.
    /// </summary>
    internal static unsafe std.fc* AllocateNodes(uint _Count, std.fc* typeHint)
    {
        void* memory = null;
        if (_Count == 0u) {
        } else {
            // The limit equals AllocatorMaxSize. 153391689 times 28 is 4294967292, the largest
            // multiple of 28 that fits in 32 bits. Example: a count of 2 requests 56 bytes.
            if (153391689u >= _Count) {
                memory = @new(_Count * 28u);
            }
            if (memory == null) {
                _Xbad_alloc();
            }
        }
        std.fc* nodes = (std.fc*)memory;
        return nodes;
    }

    /// <summary>
    /// Sets up the empty base part with ehv, then stores the key pointer in the tuple's first
    /// field.
    /// </summary>
    internal static unsafe std.fk* KeyTupleInit(std.fk* tuple, ATL.CStringT* _This_arg)
    {
        ehv((std.dg*)tuple);
        TupleValueInit((std.fn*)tuple, _This_arg);
        return tuple;
    }

    internal static unsafe ATL.CStringT* ForwardKey(ATL.CStringT* _Arg)
    {
        ATL.CStringT* key = _Arg;
        return key;
    }

    internal static unsafe std.piecewise_construct_t* ForwardPiecewise(std.piecewise_construct_t* _Arg)
    {
        std.piecewise_construct_t* piecewise = _Arg;
        return piecewise;
    }

    internal static unsafe std.fk* ForwardKeyTuple(std.fk* _Arg)
    {
        std.fk* tuple = _Arg;
        return tuple;
    }

    internal static unsafe std.dg* ForwardEmptyTuple(std.dg* _Arg)
    {
        std.dg* tuple = _Arg;
        return tuple;
    }

    internal static unsafe void AllocTraitsConstructLink(std.fj* _Al, std.fc** _Ptr)
    {
        AllocatorConstructLink(_Al, _Ptr);
    }

    internal static unsafe sbyte* ForwardChars(sbyte* _Arg)
    {
        sbyte* chars = _Arg;
        return chars;
    }

    internal static unsafe void AllocTraitsDestroyValue(std.fj* _Al, std.fe* _Ptr)
    {
        AllocatorDestroyValue(_Al, _Ptr);
    }

    internal static unsafe std.fc** ForwardNodeLink(std.fc** _Arg)
    {
        std.fc** link = _Arg;
        return link;
    }

    internal static unsafe void AllocTraitsConstructLinkCopy(std.fj* _Al, std.fc** _Ptr, std.fc** source)
    {
        esq(_Al, _Ptr, ForwardNodeLink(source));
    }

    internal static unsafe std.fn* TupleValueInit(std.fn* tuple, ATL.CStringT* _Arg)
    {
        *(ATL.CStringT**)tuple = ForwardKey(_Arg);
        return tuple;
    }

    /// <summary>
    /// Reads the element count kept at offset 4 of the tree, the same field TreeClear resets to 0.
    /// </summary>
    internal static unsafe uint TreeSize(std.ew* tree)
    {
        uint size = (uint)(*(int*)((nint)tree + 4));
        return size;
    }

    internal static unsafe std.es* ConstIteratorInit(std.es* iterator)
    {
        UncheckedIteratorInit((std.ff*)iterator);
        return iterator;
    }

    internal static unsafe std.es* ConstIteratorDecrement(std.es* iterator)
    {
        UncheckedIteratorDecrement((std.ff*)iterator);
        std.es* result = iterator;
        return result;
    }

    /// <summary>
    /// Leaves the iterator with a null node pointer, which is not a valid position until it is
    /// assigned.
    /// </summary>
    internal static unsafe std.ff* UncheckedIteratorInit(std.ff* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }

    /// <summary>
    /// In-order predecessor. From the sentinel it moves to the rightmost node, so stepping back
    /// from end yields the last element. With a left subtree it moves to that subtree's maximum.
    /// Otherwise it climbs while it is a left child. Example: with root 2 and children 1 and 3, 3
    /// steps back to 2, while 1 climbs to 2 and then lands on the head.
    /// </summary>
    internal static unsafe std.ff* UncheckedIteratorDecrement(std.ff* iterator)
    {
        std.fc* parent;
        if (*NodeIsNil(*(std.fc**)iterator) != 0) {
            *(std.fc**)iterator = *NodeRight(*(std.fc**)iterator);
        } else if (*NodeIsNil(*NodeLeft(*(std.fc**)iterator)) == 0) {
            *(std.fc**)iterator = TreeMax(*NodeLeft(*(std.fc**)iterator));
        } else {
            while (true) {
                parent = *NodeParent(*(std.fc**)iterator);
                if (*NodeIsNil(parent) != 0 || *(std.fc**)iterator != *NodeLeft(parent)) {
                    break;
                }
                *(std.fc**)iterator = parent;
            }
            if (*NodeIsNil(*(std.fc**)iterator) == 0) {
                *(std.fc**)iterator = parent;
            }
        }
        std.ff* result = iterator;
        return result;
    }

    internal static unsafe void NodeConstructValue(std.fi* nodeAllocator, std.fe* _Ptr, std.piecewise_construct_t* piecewise, std.fk* keyTuple, std.dg* emptyTuple)
    {
        AllocTraitsConstructValue((std.fj*)nodeAllocator, _Ptr, ForwardPiecewise(piecewise), ForwardKeyTuple(keyTuple), ForwardEmptyTuple(emptyTuple));
    }

    internal static unsafe std.fe* ForwardValue(std.fe* _Arg)
    {
        std.fe* value = _Arg;
        return value;
    }

    /// <summary>
    /// A node link is a plain pointer, so there is nothing to construct in place.
    /// </summary>
    internal static unsafe void AllocatorConstructLink(std.fj* allocator, std.fc** _Ptr)
    {
    }

    internal static unsafe void AllocatorDestroyValue(std.fj* allocator, std.fe* _Ptr)
    {
        // Flag 0 runs only the value's destruction through ess and keeps the memory. The node
        // block itself is released separately through NodeDeallocate.
        ValueDestroy(_Ptr, 0u);
    }

    internal static unsafe void* ValueDestroy(std.fe* value, uint flags)
    {
        ess(value);
        // Bit 1 of flags also frees the value's storage after it has been destroyed.
        if ((flags & 1u) != 0u) {
            delete(value);
        }
        void* result = (void*)value;
        return result;
    }

    internal static unsafe std.fb* IteratorDecrement(std.fb* iterator)
    {
        ConstIteratorDecrement((std.es*)iterator);
        std.fb* result = iterator;
        return result;
    }

    internal static unsafe uint NodeAllocatorMaxSize(std.fi* nodeAllocator)
    {
        uint maxSize = AllocTraitsMaxSize((std.fj*)nodeAllocator);
        return maxSize;
    }

    internal static unsafe uint AllocTraitsMaxSize(std.fj* _Al)
    {
        uint maxSize = AllocatorMaxSize(_Al);
        return maxSize;
    }

    internal static unsafe uint AllocatorMaxSize(std.fj* allocator)
    {
        // Same bound as AllocateNodes, so any count within it has a 28-byte-per-node total that
        // fits in 32 bits.
        uint maxSize = 153391689u;
        return maxSize;
    }

    internal static unsafe void AllocTraitsConstructValue(std.fj* _Al, std.fe* _Ptr, std.piecewise_construct_t* piecewise, std.fk* keyTuple, std.dg* emptyTuple)
    {
        etc(_Al, _Ptr, ForwardPiecewise(piecewise), ForwardKeyTuple(keyTuple), ForwardEmptyTuple(emptyTuple));
    }

    internal static unsafe std.fc* TreeNodeOf(std.ew* tree, std.fc* _Node, std.fe* value)
    {
        std.fc* node = _Node;
        return node;
    }

    internal static unsafe std.fb* ForwardIterator(std.fb* _Arg)
    {
        std.fb* iterator = _Arg;
        return iterator;
    }

    internal static unsafe bool* ForwardBool(bool* _Arg)
    {
        bool* flag = _Arg;
        return flag;
    }

    internal static unsafe std.fb* MoveIterator(std.fb* _Arg)
    {
        std.fb* iterator = _Arg;
        return iterator;
    }

    /// <summary>
    /// Copies the key pointer from _Right, so both tuples refer to the same string.
    /// </summary>
    internal static unsafe std.fk* KeyTupleCopy(std.fk* tuple, std.fk* _Right)
    {
        ehv((std.dg*)tuple, ForwardEmptyTuple(TupleBase(_Right)));
        TupleValueInit((std.fn*)tuple, ForwardKey(*(ATL.CStringT**)_Right));
        return tuple;
    }

    internal static unsafe std.dg* TupleBase(std.fk* tuple)
    {
        std.dg* baseTuple = (std.dg*)tuple;
        return baseTuple;
    }

    internal static unsafe std.fk* ForwardTuple(std.fk* _Arg)
    {
        std.fk* tuple = _Arg;
        return tuple;
    }

    internal static unsafe ATL.CStringT* TupleGetKey(std.fk* _Tuple)
    {
        ATL.CStringT* key = ForwardKey(*(ATL.CStringT**)_Tuple);
        return key;
    }

    /// <summary>
    /// Leaves show and hide notifications entirely to default processing.
    /// </summary>
    internal static unsafe void WndOnShowWindow(CWnd* wnd, int bShow, uint nStatus)
    {
        CWnd_Default(wnd);
    }

    /// <summary>
    /// The menu handle is read from offset 4 of the CMenu and passed straight to ModifyMenuW, whose
    /// nonzero result means success.
    /// </summary>
    internal static unsafe int MenuModify(CMenu* menu, uint nPosition, uint nFlags, uint nIDNewItem, char* lpszNewItem)
    {
        int result = ModifyMenuW(*(HMENU__**)((nint)menu + 4), nPosition, nFlags, nIDNewItem, lpszNewItem);
        return result;
    }

    /// <summary>
    /// GetSubMenu returns a raw handle, and CMenu_FromHandle wraps it so that callers get a CMenu.
    /// </summary>
    internal static unsafe CMenu* MenuGetSubMenu(CMenu* menu, int nPos)
    {
        CMenu* subMenu = CMenu_FromHandle(GetSubMenu(*(HMENU__**)((nint)menu + 4), nPos));
        return subMenu;
    }

    internal static unsafe int MenuLoad(CMenu* menu, uint nIDResource)
    {
        // The id is cast to a 16-bit integer resource name, and resource type 4 (RT_MENU) locates
        // the module that holds it. The loaded handle is then attached to this CMenu.
        int result = CMenu_Attach(menu, LoadMenuW(AfxFindResourceHandle((char*)(ushort)nIDResource, (char*)4), (char*)(ushort)nIDResource));
        return result;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool CStringEquals(ATL.CStringT* str1, char* psz2)
    {
        int same;
        if (CString_Compare(str1, psz2) == 0) {
            same = 1;
        } else {
            same = 0;
        }
        bool result = same != 0;
        return result;
    }

    internal static unsafe CRuntimeClass* GetDialogRuntimeClass()
    {
        CRuntimeClass* runtimeClass = CDialog_GetThisClass();
        return runtimeClass;
    }

    /// <summary>
    /// The base exchange runs first. Control 1093 is bound twice: to the string at offset 152 and
    /// to the control object at offset 160. The check box 1091 feeds the int at 156.
    /// </summary>
    internal static unsafe void ConfigureDlgDoDataExchange(AomConfigureDlg* dlg, CDataExchange* pDX)
    {
        ehq((CWnd*)dlg, pDX);
        DDX_Text(pDX, 1093, (ATL.CStringT*)((nint)dlg + 152));
        DDX_Check(pDX, 1091, (int*)((nint)dlg + 156));
        DDX_Control(pDX, 1093, (CWnd*)((nint)dlg + 160));
        DDX_Control(pDX, 1092, (CWnd*)((nint)dlg + 276));
    }

    internal static unsafe AFX_MSGMAP* ConfigureDlgGetMessageMap(AomConfigureDlg* dlg)
    {
        AFX_MSGMAP* messageMap = euc();
        return messageMap;
    }

    /// <summary>
    /// When the check value at 156 is set on entry, the two controls at 160 and 276 start hidden.
    /// CWnd_UpdateData with 0 moves member values into the controls afterwards. Returning 1 lets the dialog set
    /// default focus.
    /// </summary>
    internal static unsafe int ConfigureDlgOnInitDialog(AomConfigureDlg* dlg)
    {
        CDialog_OnInitDialog((CDialog*)dlg);
        if (*(int*)((nint)dlg + 156) != 0) {
            CWnd_ShowWindow((CWnd*)((nint)dlg + 160), 0);
            CWnd_ShowWindow((CWnd*)((nint)dlg + 276), 0);
        }
        // Runs after the visibility choice, so the controls receive the member values whether they
        // start hidden or shown.
        CWnd_UpdateData((CWnd*)dlg, 0);
        int result = 1;
        return result;
    }

    /// <summary>
    /// Reads the controls into members first (CWnd_UpdateData with 1), so the check value at 156 is current
    /// before the fields are shown (5, SW_SHOW) or hidden (0).
    /// </summary>
    internal static unsafe void ConfigureDlgOnCheckChanged(AomConfigureDlg* dlg)
    {
        CWnd_UpdateData((CWnd*)dlg, 1);
        if (*(int*)((nint)dlg + 156) != 0) {
            CWnd_ShowWindow((CWnd*)((nint)dlg + 160), 0);
            CWnd_ShowWindow((CWnd*)((nint)dlg + 276), 0);
        } else {
            CWnd_ShowWindow((CWnd*)((nint)dlg + 160), 5);
            CWnd_ShowWindow((CWnd*)((nint)dlg + 276), 5);
        }
    }

    /// <summary>
    /// Returns the label pointer stored at offset 348 without creating one.
    /// </summary>
    internal static unsafe CSkinLabel* AomGetLabel(Aom* aom)
    {
        CSkinLabel* label = *(CSkinLabel**)((nint)aom + 348);
        return label;
    }

    internal static unsafe CRuntimeClass* GetDispDialogRuntimeClass()
    {
        CRuntimeClass* runtimeClass = CDialog_GetThisClass();
        return runtimeClass;
    }

    /// <summary>
    /// All three keyboard host types are destroyed through the same iiy call, treated as a CWnd.
    /// </summary>
    internal static unsafe void KeyboardHostDestroy(Microsoft.VisualC.MFC.gd* host)
    {
        iiy((CWnd*)host);
    }

    internal static unsafe void Aom40HostDestroy(Microsoft.VisualC.MFC.ge* host)
    {
        iiy((CWnd*)host);
    }

    internal static unsafe void Aom10HostDestroy(Microsoft.VisualC.MFC.gf* host)
    {
        iiy((CWnd*)host);
    }

    /// <summary>
    /// The int at offset 504 chooses which hosted keyboard is bound to control 1095. A value of 2
    /// uses the host at 152 and 1 uses the host at 268. Any other value, including 0, falls to the
    /// host at 384, so exactly one host takes part in each exchange.
    /// </summary>
    internal static unsafe void DispDoDataExchange(Aom_Disp* disp, CDataExchange* pDX)
    {
        ehq((CWnd*)disp, pDX);
        if (*(int*)((nint)disp + 504) == 2) {
            DdxKeyboard(pDX, 1095, (Microsoft.VisualC.MFC.gd*)((nint)disp + 152));
        } else if (*(int*)((nint)disp + 504) == 1) {
            DdxAom40Keyboard(pDX, 1095, (Microsoft.VisualC.MFC.ge*)((nint)disp + 268));
        } else {
            DdxAom10Keyboard(pDX, 1095, (Microsoft.VisualC.MFC.gf*)((nint)disp + 384));
        }
    }

    internal static unsafe void DispOnActivate(Aom_Disp* disp, uint nState, CWnd* pWndOther, int bMinimized)
    {
    }

    internal static unsafe AFX_MSGMAP* DispGetMessageMap(Aom_Disp* disp)
    {
        AFX_MSGMAP* messageMap = euy();
        return messageMap;
    }

    internal static unsafe void DispEmptyHandler(Aom_Disp* disp)
    {
    }

    /// <summary>
    /// Passes no callback, so the timer reports through the window's timer messages; the returned
    /// id is zero if the timer could not be set.
    /// </summary>
    internal static unsafe uint DispSetTimer(Aom_Disp* disp, uint timer, uint TimerDuration)
    {
        uint result;
        uint timerId = CWnd_SetTimer((CWnd*)disp, timer, TimerDuration, 0);
        result = timerId;
        return result;
    }

    /// <summary>
    /// Reduces ehi's result to exactly 0 or 1.
    /// </summary>
    internal static unsafe int DispKillTimer(Aom_Disp* disp, uint TimerVal)
    {
        int result;
        if (ehi((CWnd*)disp, TimerVal) == 0) {
            result = 0;
        } else {
            result = 1;
        }
        return result;
    }

    internal static unsafe void DdxKeyboard(CDataExchange* pDX, int nIDC, Microsoft.VisualC.MFC.gd* control)
    {
        // Creation happens only when the host has no window handle at offset 32 and no control
        // interface yet, so repeated exchanges keep the existing control. If creation returns 0, a
        // not-supported exception is thrown. The same rule applies to the other two hosts below.
        if (*(int*)((nint)control + 32) == 0 && CWnd_GetControlUnknown((CWnd*)control) == null && CWinFormsControl_CreateManagedControl(control, 0u, nIDC, *(int*)((nint)pDX + 4)) == 0) {
            AfxThrowNotSupportedException();
        }
    }

    internal static unsafe void DdxAom40Keyboard(CDataExchange* pDX, int nIDC, Microsoft.VisualC.MFC.ge* control)
    {
        if (*(int*)((nint)control + 32) == 0 && CWnd_GetControlUnknown((CWnd*)control) == null && CWinFormsControl_CreateManagedControl(control, 0u, nIDC, *(int*)((nint)pDX + 4)) == 0) {
            AfxThrowNotSupportedException();
        }
    }

    internal static unsafe void DdxAom10Keyboard(CDataExchange* pDX, int nIDC, Microsoft.VisualC.MFC.gf* control)
    {
        if (*(int*)((nint)control + 32) == 0 && CWnd_GetControlUnknown((CWnd*)control) == null && CWinFormsControl_CreateManagedControl(control, 0u, nIDC, *(int*)((nint)pDX + 4)) == 0) {
            AfxThrowNotSupportedException();
        }
    }

    internal static unsafe HWND__* KeyboardHostHandle(Microsoft.VisualC.MFC.gd* host)
    {
        // The managed control must already exist: when the site is missing, KeyboardHostControl
        // returns null and reading Handle throws NullReferenceException.
        HWND__* handle = (HWND__*)KeyboardHostControl(host).Handle.ToPointer();
        return handle;
    }

    internal static unsafe int KeyboardHostCreate(Microsoft.VisualC.MFC.gd* host, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID)
    {
        // Creates the hosted managed control of the given keyboard type with the style, rectangle,
        // parent and id supplied by the caller.
        int result = CWinFormsControl_CreateManagedControl(host, typeof(AlsaVo.Aom_keyboard), dwStyle, rect, pParentWnd, nID);
        return result;
    }

    internal static unsafe HWND__* Aom40HostHandle(Microsoft.VisualC.MFC.ge* host)
    {
        HWND__* handle = (HWND__*)Aom40HostControl(host).Handle.ToPointer();
        return handle;
    }

    internal static unsafe int Aom40HostCreate(Microsoft.VisualC.MFC.ge* host, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID)
    {
        int result = CWinFormsControl_CreateManagedControl(host, typeof(AlsaVo.AOM40Keyborad), dwStyle, rect, pParentWnd, nID);
        return result;
    }

    internal static unsafe HWND__* Aom10HostHandle(Microsoft.VisualC.MFC.gf* host)
    {
        HWND__* handle = (HWND__*)Aom10HostControl(host).Handle.ToPointer();
        return handle;
    }

    internal static unsafe int Aom10HostCreate(Microsoft.VisualC.MFC.gf* host, uint dwStyle, tagRECT* rect, CWnd* pParentWnd, int nID)
    {
        int result = CWinFormsControl_CreateManagedControl(host, typeof(AlsaVo.AOM10Keyboard), dwStyle, rect, pParentWnd, nID);
        return result;
    }

    internal static unsafe AlsaVo.Aom_keyboard KeyboardHostControl(Microsoft.VisualC.MFC.gd* host)
    {
        AlsaVo.Aom_keyboard keyboard = null;
        // The control site pointer sits at offset 108 of the host. With no site the method returns
        // null instead of calling ehf.
        Microsoft.VisualC.MFC.CWinFormsControlSite* site = *(Microsoft.VisualC.MFC.CWinFormsControlSite**)((nint)host + 108);
        keyboard = null;
        if (site != null) {
            keyboard = ehf(site);
        }
        AlsaVo.Aom_keyboard result = keyboard;
        return result;
    }

    internal static unsafe AlsaVo.AOM40Keyborad Aom40HostControl(Microsoft.VisualC.MFC.ge* host)
    {
        AlsaVo.AOM40Keyborad keyboard = null;
        Microsoft.VisualC.MFC.CWinFormsControlSite* site = *(Microsoft.VisualC.MFC.CWinFormsControlSite**)((nint)host + 108);
        keyboard = null;
        if (site != null) {
            keyboard = ehf(site);
        }
        AlsaVo.AOM40Keyborad result = keyboard;
        return result;
    }

    internal static unsafe AlsaVo.AOM10Keyboard Aom10HostControl(Microsoft.VisualC.MFC.gf* host)
    {
        AlsaVo.AOM10Keyboard keyboard = null;
        Microsoft.VisualC.MFC.CWinFormsControlSite* site = *(Microsoft.VisualC.MFC.CWinFormsControlSite**)((nint)host + 108);
        keyboard = null;
        if (site != null) {
            keyboard = ehf(site);
        }
        AlsaVo.AOM10Keyboard result = keyboard;
        return result;
    }

    /// <summary>
    /// Null-tolerant: a null window gives a null handle; otherwise the handle stored at offset 32
    /// is returned.
    /// </summary>
    internal static unsafe HWND__* WndSafeHandle(CWnd* wnd)
    {
        HWND__* handle;
        if (wnd == null) {
            handle = null;
        } else {
            handle = *(HWND__**)((nint)wnd + 32);
        }
        return handle;
    }

    /// <summary>
    /// Same pattern for a bitmap, whose handle sits at offset 4.
    /// </summary>
    internal static unsafe HBITMAP__* BitmapSafeHandle(CBitmap* bitmap)
    {
        HBITMAP__* handle;
        if (bitmap == null) {
            handle = null;
        } else {
            handle = *(HBITMAP__**)((nint)bitmap + 4);
        }
        return handle;
    }

    internal static int abs(int _X)
    {
        int value = labs(_X);
        return value;
    }

    internal static int ComputePitch(int nWidth, int nBPP)
    {
        // Bytes per row rounded up to a 4-byte boundary. Example: width 3 at 24 bits gives (72 +
        // 31) / 32 * 4 = 12, and width 5 at 24 bits gives 151 / 32 * 4 = 16.
        int pitch = (nWidth * nBPP + 31) / 32 * 4;
        return pitch;
    }

    internal static unsafe void ImageAttach(ATL.CImage* image, HBITMAP__* hBitmap, ATL.CImage.DIBOrientation eOrientation)
    {
        *(HBITMAP__**)((nint)image + 4) = hBitmap;
        // The handle is stored before ewg runs with the requested orientation.
        ewg(image, eOrientation);
    }

    internal static unsafe void ImageLoadFromResource(ATL.CImage* image, HINSTANCE__* hInstance, char* pszResourceName)
    {
        // Type 0 loads a bitmap at its natural size (both sizes 0), and flag 8192
        // (LR_CREATEDIBSECTION) asks for a DIB section. A failed load yields a null handle, which
        // is attached as it is.
        HBITMAP__* bitmap = (HBITMAP__*)LoadImageW(hInstance, pszResourceName, 0u, 0, 0, 8192u);
        ImageAttach(image, bitmap, ATL.CImage.DIBOrientation.DIBOR_DEFAULT);
    }

    internal static unsafe void ImageLoadFromResource(ATL.CImage* image, HINSTANCE__* hInstance, uint nIDResource)
    {
        // The id travels as a 16-bit integer resource name, so ids above 65535 are truncated; for
        // example, 70000 becomes 4464.
        ImageLoadFromResource(image, hInstance, (char*)(ushort)nIDResource);
    }

    internal static unsafe HBITMAP__* ImageDetach(ATL.CImage* image)
    {
        HBITMAP__* result;
        // Takes the handle, then resets the image fields: the handle and size fields go to 0, the
        // two fields at 32 and 36 go to -1, and the flag bytes at 28 and 29 are cleared. The
        // caller then owns the returned handle.
        HBITMAP__* bitmap = *(HBITMAP__**)((nint)image + 4);
        *(int*)((nint)image + 4) = 0;
        *(int*)((nint)image + 8) = 0;
        *(int*)((nint)image + 12) = 0;
        *(int*)((nint)image + 16) = 0;
        *(int*)((nint)image + 24) = 0;
        *(int*)((nint)image + 20) = 0;
        *(int*)((nint)image + 32) = -1;
        *(int*)((nint)image + 36) = -1;
        *(sbyte*)((nint)image + 29) = 0;
        *(sbyte*)((nint)image + 28) = 0;
        result = bitmap;
        return result;
    }

    internal static unsafe void ImageDestroy(ATL.CImage* image)
    {
        // Acts only when a handle is present. Detaching first clears the image's fields, and then
        // the handle it returned is released with DeleteObject.
        if (*(int*)((nint)image + 4) != 0) {
            HBITMAP__* bitmap = ImageDetach(image);
            DeleteObject((void*)bitmap);
        }
    }
}
