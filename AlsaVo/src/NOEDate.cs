using System;
using System.Collections;
using System.Windows.Forms;

namespace AlsaVo
{
    /// <summary>
    /// The phone's date and time, as the call server sets it (1094), with the short (item 0) and
    /// long (item 1) date texts the date boxes show.
    /// </summary>
    public class NOEDate : NOEObject
    {
        /// <summary>
        /// The date text for today and for tomorrow.
        /// </summary>
        public class DateItem
        {
            public string today = "";
            public string tomorrow = "";
        }

        public DateItem[] items;

        public ushort year;
        public byte month;
        public byte day;
        public byte h;
        public byte m;
        public byte s;

        protected ArrayList dateboxes;

        public void adddatebox(NOEDateBox box)
        {
            dateboxes.Add(box);
        }

        /// <summary>
        /// Advances the clock each second.
        /// </summary>
        protected Timer timer;

        /// <summary>
        /// Starts the clock again from the time just set, and shows it.
        /// </summary>
        public void initTimer()
        {
            if (timer == null)
            {
                timer = new Timer();
                timer.Interval = 1000;
                timer.Tick += delegate { tick(); };
            }
            timer.Stop();
            timer.Start();
            changed();
        }

        /// <summary>
        /// One second more. At a new minute the date boxes are drawn again; at midnight today's
        /// date texts become tomorrow's. For example, 23:59:59 becomes 00:00:00.
        /// </summary>
        public void tick()
        {
            if (++s < 60)
                return;
            s = 0;
            if (++m == 60)
            {
                m = 0;
                h = (byte)((h + 1) % 24);
                if (h == 0)
                    foreach (DateItem item in items)
                        item.today = item.tomorrow;
            }
            changed();
        }

        /// <summary>
        /// Marks the date boxes changed and refreshes the display; boxes that were deleted are
        /// dropped.
        /// </summary>
        protected void changed()
        {
            foreach (NOEDateBox box in dateboxes.ToArray())
                if (NOEManager.objects[box.objectid] == box)
                    box.hasChanged = true;
                else
                    dateboxes.Remove(box);
            NOEManager.getStaticThis().Refresh();
        }

        public override void Dispose()
        {
            if (timer != null)
                timer.Dispose();
            base.Dispose();
        }

        public NOEDate(ushort __objectid)
            : base(__objectid)
        {
            items = new DateItem[] { new DateItem(), new DateItem() };
            dateboxes = new ArrayList();
        }
    }
}
