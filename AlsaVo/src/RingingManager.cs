/*
 * Plays a looping ring tone on selected audio output devices through NAudio, and stops, pauses or
 * resumes it. Instance() hands out one shared object, and settings come from an INI file whose
 * folder is given by INI_LOCATION. PlayRingerOnConfiguredDevices picks a tone through a fallback
 * chain: ringingFileName, then ringFileToPlay, then a sound chosen by melodyType, then the default
 * tone from ringWavFile0. It then calls PlaySoundInDevice, which disposes earlier sessions and
 * opens a WASAPI player for each active render device whose name matches a configured device,
 * trying the legacy WaveOut API if that fails. Sessions live in outputDevices, and privateLock
 * guards them across setup, the disposal thread, pause and resume.
 */
using log4net;
using NAudio.CoreAudioApi;
using NAudio.Wave;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;


/// <summary>
/// Manage ringing on all available devices
/// </summary>
namespace AlsaVo
{
    public class RingingManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        //singleton instance
        private static RingingManager instance = null;
        /// <summary>
        /// Guards the lazy creation in Instance().
        /// </summary>
        private static readonly object padlock = new object();
        /// <summary>
        /// Created in the constructor; read on every PlaySoundInDevice call and during the
        /// default-tone fallback.
        /// </summary>
        private IniFile iniFile;


        /// <summary>
        /// Wraps a WaveStream so that reading starts again at position 0 when the source ends,
        /// which keeps the ring going until it is disposed. Length and Position pass straight
        /// through to the source.
        /// </summary>
        public class LoopStream : WaveStream
        {
            /// <summary>
            /// Public so that DisposeAll can dispose the underlying reader apart from this wrapper.
            /// </summary>
            public WaveStream sourceStream;

            public LoopStream(WaveStream sourceStream)
            {
                this.sourceStream = sourceStream;
                // Looping is on by default. When it is off, Read returns a short count at the end
                // of the source.
                this.EnableLooping = true;
            }
            public bool EnableLooping { get; set; }

            public override WaveFormat WaveFormat
            {
                get { return sourceStream.WaveFormat; }
            }

            public override long Length
            {
                get { return sourceStream.Length; }
            }

            public override long Position
            {
                get { return sourceStream.Position; }
                set { sourceStream.Position = value; }
            }

            /// <summary>
            /// Fills the whole requested count while looping. For example, with count 4000 and 1500
            /// bytes left, it reads 1500, gets 0, seeks to 0 and reads the remaining 2500 from the
            /// start.
            /// </summary>
            public override int Read(byte[] buffer, int offset, int count)
            {
                int totalBytesRead = 0;

                while (totalBytesRead < count)
                {
                    int bytesRead = sourceStream.Read(buffer, offset + totalBytesRead, count - totalBytesRead);
                    if (bytesRead == 0)
                    {
                        // A zero read at position 0 means the source yields nothing at all.
                        // Breaking here keeps the loop from spinning, so an empty source returns
                        // 0.
                        if (sourceStream.Position == 0 || !EnableLooping)
                        {
                            // something wrong with the source stream
                            break;
                        }
                        // loop
                        sourceStream.Position = 0;
                    }
                    totalBytesRead += bytesRead;
                }
                return totalBytesRead;
            }
        }

        /// <summary>
        /// Pairs a player with the looping stream it plays, so both are stopped and disposed
        /// together. The catch in PlaySoundInDevice can swap WaveOut for a legacy player that
        /// reuses the same stream.
        /// </summary>
        private class PlaybackSession
        {
            public IWavePlayer WaveOut { get; set; }
            public LoopStream WaveStream { get; set; }
        }

        /// <summary>
        /// Holds the primary tone path. PlayRingerOnConfiguredDevices overwrites it with whichever
        /// fallback it settles on, so the last chosen path stays here after the call.
        /// RemoveTempRingerFiles deletes the file it names when that name starts with
        /// ringingTempFile.
        /// </summary>
        protected string _ringingFileName;
        /// <summary>
        /// The wave file name to play
        /// </summary>
        public string ringingFileName
        {
            get { return _ringingFileName; }
            set { _ringingFileName = value; }
        }


        protected string _ringFileToPlay;
        /// <summary>
        /// The wave file to play when other wave file is not working
        /// </summary>
        public string ringFileToPlay
        {
            get { return _ringFileToPlay; }
            set { _ringFileToPlay = value; }
        }

        
        /// <summary>
        /// Any value other than 0, 1 or 2 leaves the invalid ringFileToPlay in place, and the later
        /// checks then replace it with the default tone.
        /// </summary>
        protected int _melodyType;
        /// <summary>
        /// The melody to fall back to: 0 configured sound, 1 configured external sound, 2 default wave file
        /// </summary>
        public int melodyType
        {
            get { return _melodyType; }
            set { _melodyType = value; }
        }


        /// <summary>
        /// Active sessions, keyed by the device's index in the endpoint enumeration. DisposeAll
        /// empties it, and pause, resume and isRingingInitiated read it.
        /// </summary>
        Dictionary<int, PlaybackSession> outputDevices = new Dictionary<int, PlaybackSession>();
        /// <summary>
        /// Guards outputDevices between playback setup, the disposal thread, pause and resume.
        /// </summary>
        private object privateLock = new object();

        /// <summary>
        /// constructor, the shared instance is given by Instance()
        /// </summary>
        public RingingManager()
        {
            log.Info("##### RingingManager Constructor Begin");

            // INI_LOCATION is joined to the file name directly, so it must end with its own
            // separator. If it is unset, the null joins as an empty string and the path becomes
            // relative.
            iniFile = new IniFile(Environment.GetEnvironmentVariable("INI_LOCATION") + "MyPhoneIPDesktop.ini");

            log.Info("##### RingingManager Constructor End");
        }

        /// <summary>
        /// implemnent the singleton pattern
        /// </summary>
        /// <returns></returns>
        public static RingingManager Instance()
        {

            // Locking on every call stops two threads from both seeing null and building two
            // instances.
            lock (padlock)
            {
                if (instance == null)
                {
                    instance = new RingingManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Deletes only files whose name begins with ringingTempFile, so configured tones are left
        /// alone. Any failure is logged and not rethrown.
        /// </summary>
        public void RemoveTempRingerFiles()
        {
            // Delete temp RingerFiles
            try
            {
                if (ringingFileName != null && ringingFileName.Length > 0)
                {
                    string name = Path.GetFileName(ringingFileName);

                    if (name.StartsWith("ringingTempFile"))
                    {
                        log.Info("RingingManager.RemoveTempRingerFiles ringingFileName :" + ringingFileName);
                        System.IO.File.Delete(ringingFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("RemoveTempRingerFiles  Exception  --> " + ex.Message);
            }
        }


        /// <summary>
        /// Play on every available playback devices
        /// </summary>
        public void PlayRingerOnConfiguredDevices()
        {
            try
            {
                // A file counts as valid only when its path is non-empty, the file exists and its
                // length is above zero.
                bool validWaveFileName = true;
                // verify if thwe file exists
                if (ringingFileName == null || ringingFileName.Length == 0 || !File.Exists(ringingFileName)) 
                {
                    validWaveFileName = false;
                }
                else 
                {
                    // verify if the file length is greater than 0
                    if (new FileInfo(ringingFileName).Length == 0)
                    {
                        log.Info("RingingManager.PlayRingerOnConfiguredDevices ringingFileName is empty:" + ringingFileName);
                        validWaveFileName = false;
                    }
                }

                // First fallback: ringFileToPlay replaces ringingFileName, and it goes through the
                // same existence and length tests.
                if (!validWaveFileName)
                {
                    log.Info("RingingManager.PlayRingerOnConfiguredDevices ringingFileName is not valid:" + ringingFileName);
                    validWaveFileName = true;
                    ringingFileName = ringFileToPlay;

                    // verify if the ringfileToPlay exists
                    if (ringingFileName == null || ringingFileName.Length == 0 || !File.Exists(ringingFileName))
                    {
                        validWaveFileName = false;
                    }
                    else
                    {
                        // verify if the file length is greater than 0
                        if (new FileInfo(ringingFileName).Length == 0)
                        {
                            validWaveFileName = false;
                        }
                    }


                    if (!validWaveFileName)
                    {

                        log.Info("RingingManager.PlayRingerOnConfiguredDevices ringingFileName(ringFileToPlay) is not valid:" + ringingFileName);
                        // Builds the default tone path from INIT/ringWavFile0. A value of
                        // C:\tones\ring.wav stays C:\tones\ring.wav, or becomes
                        // C:\tones\OXO\ring.wav when PBX_TYPE equals NOEManager.OXO_TYPE. The
                        // resulting directory is also the base for bare sound names below.
                        string ringwavFile0 = iniFile.IniReadValue("INIT", "ringWavFile0");
                        string directory = Path.GetDirectoryName(ringwavFile0);
                        string name = Path.GetFileName(ringwavFile0);
                        Boolean isOXO = false;
    

                        if (Environment.GetEnvironmentVariable("PBX_TYPE") == NOEManager.OXO_TYPE)
                        {
                            directory += "\\OXO\\";
                            isOXO = true;
                        }
                        else
                        {
                            directory += "\\";
                        }

                        ringwavFile0 = directory + name;

                        // melodyType 2 takes the default tone directly. Value 1 reads
                        // Ringing/externalSound, and value 0 reads Ringing/Sound.
                        if (melodyType == 2)
                        {
                            ringingFileName = ringwavFile0;
                        }
                        else
                        {
                            string configuredSound;
                            if (melodyType == 1 )
                            {
                                configuredSound = iniFile.IniReadValue("Ringing", "externalSound");

                                // A value without a backslash is treated as a bare name and
                                // resolved against the default tone's directory. On OXO, if that
                                // file is missing, the folder above OXO is tried next. A value
                                // with a backslash is used as a full path.
                                if (!configuredSound.Contains("\\"))
                                {
                                    ringingFileName = directory + configuredSound;
                                    // if file does not exists try the next folder
                                    if (!File.Exists(ringingFileName))
                                    {
                                        if(isOXO)
                                        {
                                            ringingFileName = directory + "\\..\\" + configuredSound;
                                        }
                                    }
                                }
                                else
                                {
                                    ringingFileName = configuredSound;
                                }
                            }
                            else if (melodyType == 0)
                            {
                                // Same resolution as for the external sound, applied to
                                // Ringing/Sound.
                                configuredSound = iniFile.IniReadValue("Ringing", "Sound");

                                if (!configuredSound.Contains("\\"))
                                {
                                     ringingFileName = directory + configuredSound;
                                    // if file does not exists try the next folder
                                     if (!File.Exists(ringingFileName))
                                     {
                                         if(isOXO)
                                         {
                                          ringingFileName = directory + "\\..\\" + configuredSound;
                                         }
                                     }
                                }
                                else
                                {
                                    ringingFileName = configuredSound;
                                }
                            }

                            // An empty tone is replaced here; a missing one is left to the check
                            // below, which also falls back to the default tone.
                            long si = File.Exists(ringingFileName) ? new FileInfo(ringingFileName).Length : -1;

                            if (si == 0)
                            {
                                ringingFileName = ringwavFile0;
                            }
                        }

                        // Whatever path was chosen, a null, empty or missing one ends on the
                        // default tone.
                        if (ringingFileName == null || ringingFileName.Length == 0 || !File.Exists(ringingFileName)) 
                        {
                            ringingFileName = ringwavFile0;
                        }
                        


                        log.Info("RingingManager.PlayRingerOnConfiguredDevices new ringingFileName=" + ringingFileName);
                    }
                    else
                    {
                        log.Info("RingingManager.PlayRingerOnConfiguredDevices valid ringingFileName=" + ringingFileName);
                    }
                }

                // Any exception during selection or playback setup is caught below, logged and not
                // rethrown.
                PlaySoundInDevice(ringingFileName);

            }
            catch (Exception ex)
            {
                log.Error("PlayInAllAvailableDevices PlaySoundInDevice Exception  --> " + ex.Message);
            }
        }


        /// <summary>
        /// Play one sound
        /// </summary>
        /// <param name="fileName">The file to play</param>
        private void PlaySoundInDevice(string fileName)
        {
            log.Info("\n\nRingingManager.PlaySoundInDevice fileName :" + fileName);

            String outVoiceDeviceName;
            String ringDeviceName;

            // Read on every call, so edits to the INI file take effect at the next ring.
            outVoiceDeviceName = iniFile.IniReadValue("AudioVideoSettings", "OutVoiceDeviceName");
            ringDeviceName = iniFile.IniReadValue("AudioVideoSettings", "ringDeviceName");

            String ringCheck;
            bool hasRingCheck = false;
            ringCheck = iniFile.IniReadValue("AudioVideoSettings", "ringCheck");
            // Only a ringCheck of exactly "1" turns on the out-voice device. Matching the ring
            // device needs no such flag.
            if (ringCheck != "" && ringCheck.CompareTo("1") == 0)
            {
                hasRingCheck = true;

            }
            // Stop ringing Called before starting any playback, so never call it in the loop
            DisposeAll(true);

            // The DisposeAll(true) above stops earlier sessions but keeps any temporary tone,
            // since that tone may be about to play. It waits at most 200 ms for that.
            var deviceEnum = new MMDeviceEnumerator();
            // Used in place of the enumerated device whenever its friendly name equals the
            // configured name exactly.
            MMDevice device = deviceEnum.GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
            MMDeviceCollection coll = deviceEnum.EnumerateAudioEndPoints(DataFlow.Render, DeviceState.Active);

            lock (privateLock)
            {
                // Each device whose friendly name starts with a configured name gets its own
                // shared-mode WASAPI player, with event sync and 10 ms latency. Devices that match
                // neither name get no player and are skipped.
                for (int i = 0; i < coll.Count; i++)
                {
                    IWavePlayer player = null;

                    MMDevice deviceSource = coll.ElementAt(i);

                    // Get the device's friendly name.

                    String deviceName = "";

                    // When both names match one device, the ring device check runs second and its
                    // player replaces this one, which is disposed.
                    if (hasRingCheck && outVoiceDeviceName.Length != 0)
                    {
                        // Prefix match: a configured "Speakers" matches "Speakers (USB Audio)".
                        if (deviceSource.FriendlyName.StartsWith(outVoiceDeviceName))
                        {
                            deviceName = deviceSource.FriendlyName;

                            if (device.FriendlyName.Equals(outVoiceDeviceName)){
                                player = new WasapiOut(device, AudioClientShareMode.Shared, true, 10);
                            }
                            else{
                                player = new WasapiOut(deviceSource, AudioClientShareMode.Shared, true, 10);
                            }
                        }
                    }

                    if (ringDeviceName.Length != 0)
                    {
                        if (deviceSource.FriendlyName.StartsWith(ringDeviceName))
                        {
                            deviceName = deviceSource.FriendlyName;
                            if (player != null) player.Dispose();

                            if (device.FriendlyName.Equals(ringDeviceName)){
                                player = new WasapiOut(device, AudioClientShareMode.Shared, true, 10);
                            }
                            else{
                                player = new WasapiOut(deviceSource, AudioClientShareMode.Shared, true, 10);
                            }
                        }


                    }


                    try
                    {
                        if (player != null)
                        {
                            // Each player gets its own reader and LoopStream on the same file, so
                            // every device loops on its own.
                            var reader = new AudioFileReader(fileName);
                            var stream = new LoopStream(reader);
                            // The session is stored before Init, so if Init or Play throws, the
                            // catch finds it under index i and can reuse its stream.
                            outputDevices[i] = new PlaybackSession() { WaveOut = player, WaveStream = stream };
                            player.Init(stream);
                            log.Info("RingingManager.PlaySoundInDevice after Init devices count " + outputDevices.Values.Count);

                            log.Info("RingingManager.PlaySoundInDevice play sound over :" + deviceSource.FriendlyName);
                            player.Play();
                        }


                    }
                    catch (Exception ex)
                    {
                        log.Error("RingingManager Can not play wave file: " + fileName + "\n" + ex);

                        // Dispose the current device only if it not already done; a player whose
                        // file could not be read was never stored.
                        if (!outputDevices.ContainsKey(i))
                           player.Dispose();
                        else if (outputDevices[i].WaveOut != null)
                           outputDevices[i].WaveOut.Dispose();

                        // Initialize a wave API for the device
                        // Verify all wave API devices to get the one with the same name than device or deviceSource
                        // On old computer Wasapi does not work so try another very stupid API with some features
                        // The only one found code wave API keeping other Wasapi feature like silence noise on line reception
                        for(int j=0; j<WaveOut.DeviceCount; j++)
                        {
                            try
                            {
                                // Tries each legacy WaveOut device number in turn. The first one
                                // whose ProductName is a prefix of the matched device name gets
                                // the stored stream and plays; every non-matching player is
                                // disposed. An empty deviceName never matches.
                                player = (new WaveOut());
                                (player as WaveOut).DeviceNumber = j;
                                var capabilities = WaveOut.GetCapabilities((player as WaveOut).DeviceNumber);
                                if(deviceName.Length > 0 && deviceName.StartsWith(capabilities.ProductName))
                                {
                                   outputDevices[i].WaveOut = player;
                                   player.Init(outputDevices[i].WaveStream);
                                   player.Play();
                                   break;
                                }
                                player.Dispose();
                            }
                            catch (Exception waveEx)
                            {
                                log.Error("RingingManager Can not play wave file with wave API wave : " + fileName + "\n" + waveEx);
                            }
                        }
                    }


                }
            }
        }

        /// <summary>
        /// permits to know if the ringing has been initiated
        /// </summary>
        /// <returns></returns>
        public Boolean isRingingInitiated()
        {
            // True while at least one session is stored. DisposeAll clears the map on its own
            // thread, so this can stay true briefly after a stop whose 200 ms wait ran out.
            return outputDevices.Count > 0;
        }


        /// <summary>
        /// Stop ringing on all devices used
        /// </summary>
        public void StopRingingOnAllDevices()
        {
            log.Debug("StopRingingOnAllDevices");
            // Passing false makes the disposal also delete a temporary tone file.
            DisposeAll(false);
        }

        /// <summary>
        /// Dispose all peripehrals of NAudio
        /// </summary>
        private void DisposeAll(bool ringingOn)
        {
            log.Info("RingingManager DisposeAll Begin");
            // With no sessions there is nothing to dispose, and no temporary file is removed
            // either.
            if (outputDevices.Values.Count == 0)
            {
                return;
            };

            // Disposal runs on its own thread under privateLock. The caller waits at most 200 ms,
            // so it can return while stopping goes on in the background.
            Thread thread_DisposeAll = new Thread(() =>
            {
                lock (privateLock)
                {
                    log.Info("DisposeAll: thread_DisposeAll Begin");
                    foreach (var outputDevice in outputDevices.Values)
                    {
                        log.Info("RingingManager devices count " + outputDevices.Values.Count);

                        try
                        {
                            // The player is stopped before its streams are closed, so it no longer
                            // reads from them. An exception skips the rest of that session's steps
                            // but not the other sessions.
                            outputDevice.WaveOut.Stop();
                            outputDevice.WaveStream.Close();
                            outputDevice.WaveStream.sourceStream.Dispose();
                            outputDevice.WaveStream.Dispose();
                            outputDevice.WaveStream = null;
                            outputDevice.WaveOut.Dispose();
                            outputDevice.WaveOut = null;
                        }
                        catch (Exception ex)
                        {
                            log.Error("DisposeAll Exception  --> " + ex.Message);
                        }
                    }

                    // Cleared even for sessions whose disposal threw.
                    outputDevices.Clear();

                    if (!ringingOn)
                    {
                        RemoveTempRingerFiles();
                    }
                }

                log.Info("DisposeAll: thread_DisposeAll End");

            });

            thread_DisposeAll.Start();
            thread_DisposeAll.Join(200);
            log.Debug("thread_DisposeAll: {0}" + thread_DisposeAll.ThreadState);
            log.Info("RingingManager DisposeAll End");
        }


        /// <summary>
        /// PauseRinging ringing for all devices
        /// </summary>
        public void PauseRinging()
        {
            log.Debug("RingingManager PauseRinging Begin");

            // Under privateLock, as a disposal or playback setup on another thread changes the
            // sessions.
            lock (privateLock)
            foreach (var outputDevice in outputDevices.Values)
            {
                try
                {
                    // Pausing keeps the stream position, so ResumeRinging continues from where the
                    // tone stopped. A failure on one device is logged and the others are still
                    // paused.
                    outputDevice.WaveOut.Pause();
                }
                catch (Exception ex)
                {
                    log.Error("RingingManager PauseRinging Exception  --> " + ex.Message);
                }

            }
            log.Debug("RingingManager PauseRinging End");
        }

        /// <summary>
        /// Resume ringing for all devices
        /// </summary>
        public void ResumeRinging()
        {
            log.Debug("RingingManager ResumeRinging Begin");

            lock (privateLock)
            foreach (var outputDevice in outputDevices.Values)
            {
                try
                {
                    // Play on a paused player resumes it. After DisposeAll the map is empty and
                    // this does nothing.
                    outputDevice.WaveOut.Play();
                }
                catch (Exception ex)
                {
                    log.Error("RingingManager ResumeRinging Exception  --> " + ex.Message);
                }

            }
            log.Debug("RingingManager ResumeRinging End");
        }
    }

}
