/*
 * Keeps an ordered list of child widgets in which index 0 is the front: key, code and mouse events
 * are offered to children from index 0 onward. Painting reverses the list so that index 0 is drawn
 * last and ends up on top. Adding a child moves it to index 0, and so does making a container
 * visible within its own container. Changes to the redraw and hasChanged flags are pushed down to
 * the children, and disposal disposes the children before the container itself. spreadPaint is an
 * alternative to paint that lines the children up in one row by their widths.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Timers;

namespace AlsaVo
{
    /// <summary>
    /// NOE widget container
    /// </summary>
    public abstract class NOEContainer : NOEWidget
    {
        /// <summary>
        /// Lock for widget's management
        /// </summary>
        public object childrenLock;

        /// <summary>
        /// Vertical line separator count on container
        /// </summary>
        public byte _vsplit;

        /// <summary>
        /// Values from 0 to 9 are stored and larger ones are ignored, but hasChanged is set to true
        /// in every case, so the container is marked changed even when the value is rejected.
        /// </summary>
        public virtual byte vsplit
        {
            get { return _vsplit; }
            set
            {
                if (value >= 0 && value <= 9)
                    _vsplit = value;
                hasChanged = true;
            }
        }

        /// <summary>
        /// Container children widgets
        /// </summary>
        public ArrayList _children;

        /// <summary>
        /// KeyBoard focused Item
        /// </summary>
        public int _lastInputBoxFocused;

        /// <summary>
        /// Moves w to index 0 so it is the first child offered input and the last one painted; if w
        /// is not in the list it is just inserted, which makes it a child. Example: children [A, B,
        /// C] with w = C gives [C, A, B].
        /// </summary>
        public void notifyVisibilityEvt(NOEWidget w)
        {
            NOEManager.trace.add_trace("lock NOEContainer notifyVisibilityEvt test ");

                int i = 0;
                for (i = 0; i < _children.Count; i++)
                {
                    if (_children[i] == w)
                    {
                        _children.RemoveAt(_children.IndexOf(w));
                        break;
                    }
                }

                _children.Insert(0, w);

                NOEManager.trace.add_trace("unlock NOEContainer notifyVisibilityEvt test ");
        }

        /// <summary>
        /// visibility status mark changed or not
        /// </summary>
        public override bool visible
        {
            get { return _visible; }
            set
            {
                // Only a real change acts, so setting the same value twice neither reorders the
                // parent's list nor forces another redraw.
                if (_visible != value)
                {
                    _visible = value;

                    if (_visible)
                    {
                        // Becoming visible forces a full redraw, which the redraw setter passes on
                        // to every child; unless this is the screen object, the container is also
                        // brought to the front of its own container.
                        redraw = true;
                        if (_objectid != NOEManager.SCREEN_OBJECTID)
                            container.notifyVisibilityEvt(this);

                    }
                    else
                    {
                        visibilityDate = 0;
                    }
                }
            }
        }
        public override bool hasChanged
        {
            get
            {
                return _hasChanged;
            }
            set
            {
                // The new value goes to every child except input boxes, which keep their own
                // change flag; the cascade happens only when this container's flag actually flips,
                // so a repeated assignment leaves children that were set on their own untouched.
                if (_hasChanged != value)
                {
                    _hasChanged = value;

                    NOEManager.trace.add_trace("lock NOEContainer has changed test ");
                    {
                        foreach (NOEWidget w in _children)
                            if (!(w is NOEInputBox))
                                w.hasChanged = value;
                    }
                    NOEManager.trace.add_trace("unlock NOEContainer has changed test ");
                }
            }
        }

        public override bool redraw
        {
            get { return _redraw; }
            set
            {
                // Unlike hasChanged, the redraw flag goes to every child, input boxes included,
                // and nested containers pass it further down, so one assignment on a top container
                // reaches the whole tree.
                if (_redraw != value)
                {
                    _redraw = value;

                    NOEManager.trace.add_trace("lock NOEContainer redraw test ");
                    {
                        foreach (NOEWidget w in _children)
                            w.redraw = value;
                    }
                    NOEManager.trace.add_trace("unlock NOEContainer redraw test ");
                }
            }
        }

        /// <summary>
        /// Number of input box widgets among children
        /// </summary>
        public int nbInputBoxWidgets
        {
            get
            {
                // Counts direct children only; input boxes inside nested containers are not
                // included.
                int count = 0;
                NOEManager.trace.add_trace("lock NOEContainer nbInputBoxWidgets test ");
                foreach (NOEWidget w in _children)
                    if (w is NOEInputBox)
                        count++;
                NOEManager.trace.add_trace("unlock NOEContainer nbInputBoxWidgets test ");
                return count;
            }
            // Assignments are ignored; the value is always computed from the list.
            set
            {
            }
        }

        /// <summary>
        /// Associates child widget
        /// where various events (paint, key event,...) will be notified
        /// </summary>
        /// <param name="w"></param>
        public virtual void addChild(NOEWidget w)
        {
            NOEManager.trace.add_trace("lock NOEContainer addChild test ");
            // Inserting at index 0 makes the newest child the first to receive events and the last
            // to be painted, so it sits on top of older siblings.
            _children.Insert(0, w);
            NOEManager.trace.add_trace("unlock NOEContainer addChild test ");
        }

        /// <summary>
        /// Removes child widget from widget list
        /// </summary>
        /// <param name="w"></param>
        public virtual void deleteChild(NOEWidget w)
        {
            NOEManager.trace.add_trace("lock NOEContainer deleteChild test ");
                NOEManager.trace.add_trace("into " + this.ToString() + " " + objectid + " deleteChild method");
                NOEManager.trace.add_trace("count before call _children.Remove = " +  _children.Count.ToString());
                // Removes only the first occurrence and does nothing if w is not a child.
                _children.Remove(w);
                NOEManager.trace.add_trace("count after call _children.Remove = " + _children.Count.ToString());
                NOEManager.trace.add_trace("out from " + this.ToString() + " " + objectid + " deleteChild method");
            NOEManager.trace.add_trace("unlock NOEContainer deleteChild test ");
        }

        public virtual int getChildrenCount()
        {
            NOEManager.trace.add_trace("getChildrenCount.");
            return _children.Count;
        }

        /// <summary>
        /// Disposes all children widgets and clears the list
        /// </summary>
        public virtual void disposeChildren()
        {
            // The loop always disposes index 0 and ends only when the list is empty, so each
            // child's Dispose must take that child out of this list; the Clear that follows runs
            // on an already empty list.
            NOEManager.trace.add_trace("lock NOEContainer disposeChildren test ");
                while (_children.Count > 0) (_children[0] as NOEWidget).Dispose();

                _children.Clear();
            NOEManager.trace.add_trace("unlock NOEContainer disposeChildren test ");
        }

        public override void Dispose()
        {
            // Children are disposed before the base class disposes the container itself.
            disposeChildren();
            base.Dispose();
        }

        public override bool propagateKeyEvt(KeyEventArgs __key)
        {
            NOEManager.trace.add_trace("lock NOEContainer propagateKeyEvt test ");
                
                // Children are tried from index 0, the front, skipping hidden ones; the first
                // child that returns true consumes the event and the container's own handler is
                // not called. Only when no child takes the key does the base class get it.
                foreach (NOEWidget w in _children)
                {
                    if (w.visible && w.propagateKeyEvt(__key))
                        return true;
                }
            NOEManager.trace.add_trace("unlock NOEContainer propagateKeyEvt test ");
            return base.propagateKeyEvt(__key);

        }

        public override bool propagateCodeEvt(char __key)
        {
            NOEManager.trace.add_trace("lock NOEContainer propagateCodeEvt test ");
            {
                // Same front-to-back order as for keys; the first visible child that accepts the
                // character stops the search.
                foreach(NOEWidget w in _children)
                        if (w.visible && w.propagateCodeEvt(__key))
                            return true;
            }
            NOEManager.trace.add_trace("unlock NOEContainer propagateCodeEvt test ");
            return base.propagateCodeEvt(__key);
        }

        public override bool propagateMouseEvt(int x, int y, bool left)
        {
            NOEManager.trace.add_trace("lock NOEContainer propagateMouseEvt test ");
            {
                // Every visible child gets the same coordinates in turn until one returns true;
                // the container does not test bounds itself.
                foreach (NOEWidget w in _children)
                    if (w.visible && w.propagateMouseEvt(x, y, left))
                        return true;
            }
            NOEManager.trace.add_trace("unlock NOEContainer propagateMouseEvt test ");
            return base.propagateMouseEvt(x, y, left);

        }


        public override void paint(Graphics g)
        {
            if (visible)
            {
                NOEManager.trace.add_trace("lock NOEContainer paint test ");
                {
                    // Reversing makes the back children draw first and index 0 last, on top. The
                    // second reversal runs after the catch, so even if a child throws, the order
                    // used for events is restored, though the remaining children are not painted
                    // in that pass.
                    _children.Reverse();

                    try
                    {
                        foreach (NOEWidget w in _children)
                        {
                            w.paint(g);
                        }
                    }
                    catch (Exception e)
                    {
                        NOEManager.trace.add_trace("unable to paint container's widgets : " + e.ToString());
                    }

                    _children.Reverse();

                }
                NOEManager.trace.add_trace("unlock NOEContainer paint test ");
                // The base paint runs after all children.
                base.paint(g);

            }
            else hide(g);
        }

        public override void hide(Graphics g)
        {
            NOEManager.trace.add_trace("lock NOEContainer hide test ");
            {
                try
                {
                    // Hides children front first, then the container through the base class; an
                    // exception stops the remaining children but not the base hide.
                    foreach (NOEWidget w in _children)
                    {
                        w.hide(g);
                    }
                }
                catch (Exception e)
                {
                    NOEManager.trace.add_trace("unable to hide container's widgets : " + e.ToString());
                }
            }
            NOEManager.trace.add_trace("unlock NOEContainer hide test ");
            base.hide(g);
        }

        /// <summary>
        /// Lays the children out in one row in paint order, oldest child first, giving each an x
        /// equal to the summed widths of those before it. Icon boxes share a separate cursor: the
        /// first starts at the row position, and each later one goes right after the earlier icon
        /// boxes that are visible and have a non-zero icon, so hidden or empty icons leave no gap
        /// among them.
        /// </summary>
        public void spreadPaint(Graphics g)
        {
            if (_visible)
            {
                NOEManager.trace.add_trace("lock spreadPaint hide test ");
                {
                    byte x = 0, start_x = 0;
                    int nb_iconBox = 0;

                    _children.Reverse();

                    try
                    {
                        foreach (NOEWidget w in _children)
                        {
                            if (w is NOEIconBox)
                            {
                                nb_iconBox++;
                                if (nb_iconBox == 1)
                                {
                                    // Example with widths 10, 4, 4, 4 for a label and icon boxes
                                    // A, B (hidden) and C: label x=0, A x=10, B x=14, C x=14,
                                    // because hidden B did not advance start_x.
                                    w.x = x;
                                    start_x = x;
                                }
                                else
                                {
                                    w.x = start_x;
                                }
                                w.paint(g);
                                if (w.visible && w.icon != 0)
                                    start_x += w.w;
                            }
                            else
                            {
                                w.x = x;
                                w.paint(g);
                            }

                            // The row cursor advances by every child's width, icon boxes and
                            // hidden children included, so widgets after the icon boxes keep
                            // positions as if each icon box took its own slot.
                            x += w.w;
                        }
                    }
                    catch (Exception e)
                    {
                        NOEManager.trace.add_trace("unable to spraidPaint container's widgets : " + e.ToString());
                    }


                    _children.Reverse();
                }
                NOEManager.trace.add_trace("unlock spreadPaint hide test ");
                // After painting, the change and redraw flags are cleared, the redraw cascade
                // clearing the children as well, and the container is marked painted.
                hasChanged = false;
                redraw = false;
                painted = true;
            }
            else hide(g);
        }



        /// <summary>
        /// Starts with an empty child list, no vertical separators, and index 0 as the
        /// keyboard-focused input box.
        /// </summary>
        public NOEContainer(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            childrenLock = new object();

            _children = new ArrayList();
            ArrayList.Synchronized(_children);
            _vsplit = 0;

            _lastInputBoxFocused = 0;
        }

        /// <summary>
        /// Positioned variant; only the child list is created here, so the other fields keep their
        /// default values.
        /// </summary>
        public NOEContainer(ushort __objectid, ushort __anchorid, byte __grid,
                        byte __x, byte __y, byte __w, byte __h,
                        byte __halign, byte __valign,
                        byte __fontid)
            : base(__objectid, __anchorid, __grid, __x, __y, __w, __h,
                        __halign, __valign, __fontid)
        {

            _children = new ArrayList();
            ArrayList.Synchronized(_children);
        }
    }
}
