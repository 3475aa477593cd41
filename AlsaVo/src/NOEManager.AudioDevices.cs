using System;

namespace AlsaVo
{
    public partial class NOEManager
    {
        /// <summary>
        /// AudioVideoSettings key naming the hands-free output device (OutVoiceDeviceName names the
        /// headset, ringDeviceName the ringer).
        /// </summary>
        public const string HANDSFREE_DEVICE_KEY = "HandsfreeDeviceName";

        /// <summary>
        /// Made on first use, never by the constructor: NAudio's device enumerator throws where there
        /// are no Windows audio endpoints, and the display must still be built.
        /// </summary>
        private AudioDevicesUpdates audioDevicesUpdates;

        private AudioDevicesUpdates getAudioDevicesUpdates()
        {
            if (audioDevicesUpdates == null)
                audioDevicesUpdates = new AudioDevicesUpdates();
            return audioDevicesUpdates;
        }

        /// <summary>
        /// The hands-free toggle of the main window: the devices named in AudioVideoSettings are
        /// tracked again, the hands-free one only while hands-free is on (an empty name drops it).
        /// </summary>
        public void setHandsfreeSet(bool handsfree)
        {
            trace.add_trace("setHandsfreeSet: " + handsfree);
            log.Info("setHandsfreeSet " + handsfree);
            try
            {
                getAudioDevicesUpdates().updateOutAudioDevices(ini.IniReadValue("AudioVideoSettings", "OutVoiceDeviceName"),
                    handsfree ? ini.IniReadValue("AudioVideoSettings", HANDSFREE_DEVICE_KEY) : "",
                    ini.IniReadValue("AudioVideoSettings", "ringDeviceName"));
            }
            catch (Exception e)
            {
                log.Error("setHandsfreeSet Exception --> " + e.GetType().Name + ": " + e.Message);
            }
        }

        /// <summary>
        /// Opens AudioNotification when the hands-free device is muted.
        /// </summary>
        public void viewHPVolumeNotificationIfMuted()
        {
            log.Info("viewHPVolumeNotificationIfMuted");
            try
            {
                getAudioDevicesUpdates().viewHPVolumeNotificationIfMuted();
            }
            catch (Exception e)
            {
                log.Error("viewHPVolumeNotificationIfMuted Exception --> " + e.GetType().Name + ": " + e.Message);
            }
        }
    }
}
