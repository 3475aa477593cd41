/*
 * Draws the current time or date as one line of text, either onto the graphics surface or, when
 * the blind option is on at construction, through a Windows Forms label handed to NOEManager. The
 * format string picks the text, and the alignment and DPI mode pick its position and font. A
 * "homebar" image is drawn behind the text. While the format is empty nothing is drawn, and it is
 * empty after construction.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace AlsaVo
{
    /// <summary>
    /// Handles date box of time clock
    /// </summary>
    public class NOEDateBox : NOEWidget
    {
        protected string _format;

        public System.Windows.Forms.Label label1;

        public string format
        {
            get { return _format; }
            set { _format = value; hasChanged = true; }
        }

        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    if (format.Length > 0)
                    {
                        string time_str;
                        // "DS" and "DL" take the text of the first and second entries of
                        // NOEManager.date.items; any other format is a clock, where a lowercase a
                        // is checked before an uppercase A.
                        if (format.Equals("DS"))
                        {
                            time_str = NOEManager.date.items[0].today;
                        }
                        else if (format.Equals("DL"))
                        {
                            time_str = NOEManager.date.items[1].today;
                        }
                        else if (format.Contains("a"))
                        {
                            time_str = "";
                            // 12-hour clock: hour 0 becomes 12 AM, 12 stays 12 PM and 15 becomes 3
                            // PM; minutes are zero-padded but the hour is not, and 0:05 gives
                            // "12:05  AM" with two spaces because AM_PM already begins with one.
                            int new_hour = NOEManager.date.h > 12 ? NOEManager.date.h - 12 : NOEManager.date.h;
                            string AM_PM = (NOEManager.date.h >= 12 ? " PM" : " AM");
                            if ((AM_PM.CompareTo(" AM") == 0) && (new_hour == 0)) { new_hour = 12; }
                            time_str = time_str.Insert(time_str.Length, (new_hour).ToString().ToUpper() + ":" +
                                (NOEManager.date.m < 10 ? "0" : "") + NOEManager.date.m.ToString().ToUpper() + " " + AM_PM);

                        }
                        else if (format.Contains("A"))
                        {

                            time_str = "";
                            // Same as the lowercase case but with a single space, so 15:07 gives
                            // "3:07 PM".
                            int new_hour = NOEManager.date.h > 12 ? NOEManager.date.h - 12 : NOEManager.date.h;
                            string AM_PM = (NOEManager.date.h >= 12 ? " PM" : " AM");

                            if ((AM_PM.CompareTo(" AM") == 0) && (new_hour == 0)) { new_hour = 12; }
                            time_str = time_str.Insert(time_str.Length, (new_hour).ToString().ToUpper() + ":" +
                    (NOEManager.date.m < 10 ? "0" : "") + NOEManager.date.m.ToString().ToUpper() + AM_PM);
                        }
                        else
                        {
                            time_str = "";
                            // 24-hour clock with both fields zero-padded, so 9:05 gives "09:05".
                            time_str = time_str.Insert(time_str.Length,
                    (NOEManager.date.h < 10 ? "0" : "") + NOEManager.date.h.ToString().ToUpper() + ":" +
                    (NOEManager.date.m < 10 ? "0" : "") + NOEManager.date.m.ToString().ToUpper());
                        }
                        int left_x = absoluteX;
                        // In the three named DPI modes a bold Tahoma of size 6, 8 or 9 replaces
                        // _font for this paint only and is disposed at the end; in any other mode
                        // the widget's existing font is used.
                        if (NOEManager.dpiValue == NOEManager.CUSTOM_DPI) { _font = new Font("tahoma", 6, FontStyle.Bold); }
                        else if (NOEManager.dpiValue == NOEManager.LARGER_DPI) { _font = new Font("tahoma", 8, FontStyle.Bold); }
                        else if (NOEManager.dpiValue == NOEManager.MEDIUM_DPI) { _font = new Font("tahoma", 9, FontStyle.Bold); }
                        SizeF tf = g.MeasureString(time_str, _font);
                        // halign 1 centres the text on the widget; halign 2 puts its right edge on
                        // the screen's right edge whatever the widget's own position; other values
                        // start at absoluteX.
                        switch (_halign)
                        {
                            case 1:
                                left_x = (int)(absoluteX + (absoluteWidth / 2) - (tf.Width / 2));
                                break;
                            case 2:
                                left_x = (int)(NOEScreen.WIDTH - tf.Width);
                                break;
                        }
                        // A start at or left of 0 becomes 1, and text reaching the right screen
                        // edge is moved so that it ends at x 318.
                        if (left_x <= 0) { left_x = 1; }
                        if ((left_x+tf.Width)>=NOEScreen.WIDTH) { left_x = (int)(318 - tf.Width); }
                        string picture_name = "homebar";
                        int DEC_LEFT = 0;
                        int DEC_RIGHT = 0;
                        // The text rectangle is shifted 4 left in the custom and larger DPI modes
                        // and, in the larger mode only, widened by 10, because DEC_RIGHT is
                        // subtracted from the width.
                        if (NOEManager.dpiValue == NOEManager.CUSTOM_DPI)
                        {
                            DEC_LEFT = 4;
                            DEC_RIGHT = 0;
                        }
                        else if (NOEManager.dpiValue == NOEManager.LARGER_DPI)
                        {
                            DEC_LEFT = 4;
                            DEC_RIGHT = -10;
                        }
                        // The background starts 7 pixels left of the text and is 9 wider, so it
                        // extends 2 past the text on the right; its height comes from
                        // _rowMapType1[1].
                        NOEGraphics.drawImage(g, NOEGraphics.getImage(picture_name), left_x - 7, absoluteY, (int)tf.Width + 9, _rowMapType1[1], false);

                        // The text is centred vertically in the widget height minus 6, then moved
                        // down by 1.
                        RectangleF rectF = new RectangleF(left_x - DEC_LEFT, 1 + absoluteY + ((absoluteHeight - 6) / 2) - (tf.Height / 2), tf.Width - DEC_RIGHT, tf.Height);

                        if (label1 != null)
                        {
                            // Dark gray in rainbow or dark mode, white again when they are off.
                            if ((NOEManager.is_rainbow_activated()) || (NOEManager.is_dark_activated()))
                            { label1.ForeColor = System.Drawing.Color.FromArgb(66, 66, 66); }
                            else
                            { label1.ForeColor = System.Drawing.Color.White; }
                            // The label gets the position and size the drawn text would have,
                            // without the DPI shifts, and is handed to NOEManager to show.
                            NOEManager.getStaticThis().set_label_parameters(label1, left_x, (int)(1 + absoluteY + ((absoluteHeight - 6) / 2) - (tf.Height / 2)), (int)tf.Width, (int)tf.Height, time_str);
                            NOEManager.getStaticThis().add_label(label1);
                        }
                        else
                        {
                           // Black text in malvoyant or dark mode, gray in rainbow mode, white
                           // otherwise; dark mode takes precedence over rainbow here.
                           if ((NOEManager.is_malvoyant_activated()) || (NOEManager.is_dark_activated()))
                               g.DrawString(time_str, _font, NOEManager.blackBrush, rectF);
                           else
                           {
                               if (NOEManager.is_rainbow_activated())
                                   g.DrawString(time_str, _font, NOEManager.grayBrush, rectF);
                               else
                                   g.DrawString(time_str, _font, NOEManager.whiteBrush, rectF);
                           }
                        }

                        if ((NOEManager.dpiValue == NOEManager.CUSTOM_DPI) ||
                            (NOEManager.dpiValue == NOEManager.LARGER_DPI) ||
                            (NOEManager.dpiValue == NOEManager.MEDIUM_DPI))
                        {
                            // Frees the per-paint font and sets fontid to 0.
                            _font.Dispose();
                            _font = null;
                            fontid = 0;
                        }
                    }
                }
            // The base paint runs even when the widget is hidden or unchanged.
            base.paint(g);
        }

        public override void Dispose()
        {
            if (label1 != null)
            {
                // The label is removed from NOEManager before it is disposed.
                NOEManager.getStaticThis().remove_label(label1);
                label1.Dispose();
            }
            base.Dispose();
        }
        public NOEDateBox(ushort ___OBJECTID, ushort __anchorid)
            : base(___OBJECTID, __anchorid)
        {
            // Defaults: zero width, one row high, left aligned, a cycling time of 10 and an empty
            // format, so nothing is drawn until a format is set.
            _x = 0;
            _w = 0;
            _h = 1;
            _grid = 1;
            _cycling_time = 10;
            _halign = 0;
            fontid = 0;
            _format = "";
            if (NOEManager.getStaticThis().blind_option)
            {
                // The label is created only when blind_option is set; without it paint draws the
                // text directly.
                label1 = new System.Windows.Forms.Label();
                label1.BackColor = System.Drawing.Color.Transparent;
                label1.ForeColor = System.Drawing.Color.White;
                label1.Font = new System.Drawing.Font(NOEManager.fontBold, NOEManager.getStaticThis().Font.Style | FontStyle.Bold);
            }
        }
    }
}
