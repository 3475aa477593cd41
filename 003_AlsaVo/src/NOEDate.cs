using System;
using System.Collections;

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

        public void initTimer()
        {
            foreach (NOEDateBox box in dateboxes)
                box.hasChanged = true;
        }

        public NOEDate(ushort __objectid)
            : base(__objectid)
        {
            items = new DateItem[] { new DateItem(), new DateItem() };
            dateboxes = new ArrayList();
        }
    }
}
