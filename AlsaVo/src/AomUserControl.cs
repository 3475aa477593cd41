using System.Windows.Forms;

namespace AlsaVo
{
    /// <summary>
    /// Base of the AOM keyboard controls; the last one created is the one AomInfos builds on.
    /// </summary>
    public class AomUserControl : UserControl
    {
        public static int width_aomel = 200;
        public static int width_aom = 50;
        public static int height_aomel = 280;

        protected static AomUserControl staticThis;

        public static AomUserControl getStaticThis()
        {
            return staticThis;
        }

        /// <summary>
        /// Takes every label and picture key off the AOM keyboard.
        /// </summary>
        public static void reset_aomKeyboardContent()
        {
            if (staticThis != null)
                staticThis.Controls.Clear();
        }

        public AomUserControl()
        {
            staticThis = this;
        }
    }
}
