using System;
using System.Windows.Forms;

namespace AlsaVo
{
    /// <summary>
    /// The AOM keyboard: the labels and picture keys of AomInfos; a click sends that AOM key.
    /// </summary>
    public class Aom_keyboard : AomUserControl
    {
        /// <summary>
        /// The keys built on this keyboard.
        /// </summary>
        public AomInfos aomInfos;

        public void myLabelEvent_KeyClick(object sender, MouseEventArgs e)
        {
            sendAomKey(Array.IndexOf(aomInfos.getLabels(), sender));
        }

        public void myPictureEvent_KeyClick(object sender, MouseEventArgs e)
        {
            sendAomKey(Array.IndexOf(aomInfos.getPictureBoxes(), sender));
        }

        /// <summary>
        /// Sends the key's index with the AOM's object id to the call server.
        /// </summary>
        private void sendAomKey(int key)
        {
            NOEManager.getStaticThis().sendEvent(NOEManager.OPCODE_EVT_AOM_KEY_PRESSED, aomInfos.getObjid(), key, null, 0);
        }
    }

    /// <summary>
    /// The 40-key AOM keyboard.
    /// </summary>
    public class AOM40Keyborad : Aom_keyboard
    {
    }

    /// <summary>
    /// The 10-key AOM keyboard.
    /// </summary>
    public class AOM10Keyboard : Aom_keyboard
    {
    }
}
