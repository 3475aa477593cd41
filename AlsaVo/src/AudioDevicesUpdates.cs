using NAudio.CoreAudioApi;
using System;

namespace AlsaVo
{
    /// <summary>
    /// Tracks the headset and hands-free render endpoints by name. It warns the user when either
    /// one is muted and steps their volume.
    /// </summary>
    public class AudioDevicesUpdates
    {
        private const int VOLUME_STEP = 5;

        private MMDeviceEnumerator enumerator;
        private MMDevice outVoiceDevice; 
        private MMDevice freeHandOutVoiceDevice; 
        private MMDevice ringDevice;
        private static log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void volumeNotificationDelegate(AudioVolumeNotificationData data);

        public AudioDevicesUpdates()
        {
            enumerator = new MMDeviceEnumerator(); 
        }

        public void updateOutAudioDevices(string outVoiceDevName, string freeHandOutVoiceDevName, string ringDevName)
        {
            log.Info("AudioDevicesUpdates.updateOutAudioDevices : primary device = " + outVoiceDevName + " secondary device : " + freeHandOutVoiceDevName);

            // Only active render endpoints are matched. If several devices match a name prefix,
            // the last one enumerated is kept.
            MMDeviceCollection devices = enumerator.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active);
            log.Info("AudioDevicesUpdates.updateOutAudioDevices : number of render active audio devices :" + devices.Count);
   
            try
            {
                for (int i = 0; i < devices.Count; i++)
                {
                    MMDevice device = devices[i];
                    // An empty outVoiceDevName matches every device, so the hands-free branch is
                    // never reached. A null name throws and ends the scan in the outer catch.
                    if (device.FriendlyName.StartsWith(outVoiceDevName))
                    {
                        try
                        {
                            log.Info("AudioDevicesUpdates.updateOutAudioDevices : trying to update volume notification event for primary device " + outVoiceDevName);

                            // Each scan gives new device wrappers, so the handler is removed from the
                            // device kept before adding it here: one mute gives one warning.
                            if (outVoiceDevice != null)
                                outVoiceDevice.AudioEndpointVolume.OnVolumeNotification -= outVoice_OnVolumeNotification;
                            device.AudioEndpointVolume.OnVolumeNotification += outVoice_OnVolumeNotification;

                            log.Info("AudioDevicesUpdates.updateOutAudioDevices : update volume notification for secondary device " + freeHandOutVoiceDevName + " done");
                        }
                        catch (Exception e)
                        {
                            log.Error("OnVolumeNotification event can not be updatd for device " + device.FriendlyName + e.Message);
                        }
                        // The device is kept even if subscribing failed, so volume stepping still
                        // works.
                        outVoiceDevice = device; 
                    }
                    else if (freeHandOutVoiceDevName.Length>0 && device.FriendlyName.StartsWith(freeHandOutVoiceDevName))
                    {
                        try
                        {
                            log.Info("AudioDevicesUpdates.updateOutAudioDevices : trying to update volume notification event for secondary device " + freeHandOutVoiceDevName);

                            if (freeHandOutVoiceDevice != null)
                                freeHandOutVoiceDevice.AudioEndpointVolume.OnVolumeNotification -= freeHand_OnVolumeNotification;
                            device.AudioEndpointVolume.OnVolumeNotification += freeHand_OnVolumeNotification;

                            log.Info("AudioDevicesUpdates.updateOutAudioDevices : update volume notification event for secondary device " + freeHandOutVoiceDevName + " done");
                        }
                        catch (Exception e)
                        {
                            log.Error("OnVolumeNotification event can not be updated for device " + device.FriendlyName + e.Message);
                        }
                        freeHandOutVoiceDevice = device; 
                    }
                }
            }
            catch (Exception e) { log.Error("Error while  updateOutAudioDevices ##### " + e.Message); }

            // Only an empty hands-free name clears the old device. A non-empty name that matches
            // nothing leaves the previous device in place, and outVoiceDevice is never cleared.
            if (freeHandOutVoiceDevName.Length == 0&& freeHandOutVoiceDevice!=null )
            {
                try
                {
                    log.Info("AudioDevicesUpdates.updateOutAudioDevices : trying to remove volume notification event for secondary device " + freeHandOutVoiceDevName);
                    freeHandOutVoiceDevice.AudioEndpointVolume.OnVolumeNotification -= freeHand_OnVolumeNotification;

                
                }
                catch (Exception e)
                {
                    log.Info("OnVolumeNotification event can not be removed for device " + freeHandOutVoiceDevice.FriendlyName + e.Message);
                }
                // Cleared even if removing the handler failed.
                freeHandOutVoiceDevice = null; 

            }
        }

        public void outVoice_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            // Only a mute raises a warning, and volume-only changes are ignored. NAudio raises
            // this off the UI thread, so the form is built through a synchronous Invoke on the
            // main form.
            if (data.Muted)
            {
                NOEManager.getStaticThis().Invoke(new volumeNotificationDelegate(outVoice_OnVolumeNotificationDelegate), new Object[] { (data) });
            }
        }

        public void outVoice_OnVolumeNotificationDelegate(AudioVolumeNotificationData data)
        {
       
                // Each mute opens a new window.
                AudioNotification newForm = new AudioNotification();
                newForm.setHeadsetDeviceMuted(outVoiceDevice.FriendlyName);
                newForm.Show();
        }
        public void freeHand_OnVolumeNotification(AudioVolumeNotificationData data)
        {
            if (data.Muted)
            {
                NOEManager.getStaticThis().Invoke(new volumeNotificationDelegate(freeHand_OnVolumeNotificationDelegate), new Object[] { (data) });
            }
        }

        public void freeHand_OnVolumeNotificationDelegate(AudioVolumeNotificationData data)
        {
                // The hands-free device may have been cleared while this was queued.
                if (freeHandOutVoiceDevice == null) return;
                AudioNotification newForm = new AudioNotification();
                newForm.setHPDeviceMuted(freeHandOutVoiceDevice.FriendlyName);
                newForm.Show();
        }

        public void ring_OnVolumeNotification(AudioVolumeNotificationData data)
        {
        }

        /// <summary>
        /// This checks the current mute state directly instead of waiting for a change event.
        /// </summary>
        public void viewHPVolumeNotificationIfMuted()
        {
            if(freeHandOutVoiceDevice!=null && freeHandOutVoiceDevice.AudioEndpointVolume.Mute)
            {
                AudioNotification newForm = new AudioNotification();
                newForm.setHPDeviceMuted(freeHandOutVoiceDevice.FriendlyName);
                newForm.Show();
            }
        }

        public void voiceAudioVeviceVolumeStepUpDown(bool stepUp)
        {
            if (outVoiceDevice != null)
            {
                try
                {
                    // One call makes five endpoint steps, whose size the device defines. If a step
                    // throws, the steps already taken stay applied.
                    for (int i = 0; i < VOLUME_STEP; i++)
                    {
                        if (stepUp)
                        {
                            outVoiceDevice.AudioEndpointVolume.VolumeStepUp();
                        }
                        else
                        {
                            outVoiceDevice.AudioEndpointVolume.VolumeStepDown();
                        }
                    }
                }
              
                catch (Exception e)
                    {
                        log.Info("voiceAudioVeviceVolumeStepUpDown Can not change volume" + e.ToString());
                    }
            }

        }
        public void hpAudioVeviceVolumeStepUpDown(bool stepUp)
        {
            // Does nothing while no hands-free device is tracked.
            if (freeHandOutVoiceDevice != null)
            {
                try
                {
                    for (int i = 0; i < VOLUME_STEP; i++)
                    {
                        if (stepUp)
                        {
                            freeHandOutVoiceDevice.AudioEndpointVolume.VolumeStepUp();
                        }
                        else
                        {
                            freeHandOutVoiceDevice.AudioEndpointVolume.VolumeStepDown();
                        }
                    }
                }

                catch (Exception e)
                {
                    log.Info("voiceAudioVeviceVolumeStepUpDown Can not change volume" + e.ToString());
                }
            }

        }
    }
}
