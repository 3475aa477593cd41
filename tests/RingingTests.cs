/*
 * Tests cover how RingingManager picks a ring file, how it deletes ringing temp files, how its
 * LoopStream reads, and how ringing and handsfree calls behave through Display with no audio
 * device. Each test instance gets its own temp folder of small placeholder wav files plus one
 * empty file. Manager writes an INI into that folder and points INI_LOCATION at it before building
 * a manager. Dispose restores INI_LOCATION, clears PBX_TYPE and deletes the folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AlsaVo;
using NAudio.Wave;
using Xunit;

/// <summary>
/// Ringing and audio devices where there are none (run with MONO_IOMAP=all: the paths use backslashes).
/// </summary>
public class RingingTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh folder with a unique
    /// name.
    /// </summary>
    private string dir = Path.Combine(Path.GetTempPath(), "ringing" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Saved here so Dispose can put back the caller's value after tests overwrite it.
    /// </summary>
    private string iniLocation = Environment.GetEnvironmentVariable("INI_LOCATION");

    public RingingTests()
    {
        Directory.CreateDirectory(dir + "/OXO");
        Directory.CreateDirectory(dir + "/ext");
        // Each file holds only the four characters "RIFF", so it exists and is non-empty;
        // empty.wav is zero length and covers the rows where an empty file is passed over.
        foreach (string f in new[] { "ring.wav", "sound.wav", "OXO/oxo.wav", "ext/full.wav", "ringingTempFile1.wav" })
            File.WriteAllText(dir + "/" + f, "RIFF");
        File.WriteAllText(dir + "/empty.wav", "");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("INI_LOCATION", iniLocation);
        Environment.SetEnvironmentVariable("PBX_TYPE", null);
        Directory.Delete(dir, true);
    }

    /// <summary>
    /// A manager reading an INI whose ringer keys (Sound and externalSound) both hold the value given.
    /// </summary>
    private RingingManager Manager(string ringValue)
    {
        // ringWavFile0 is written with a backslash, which is why rows that fall back to it expect
        // "{d}\ring.wav".
        File.WriteAllText(dir + "/MyPhoneIPDesktop.ini", "[INIT]\nringWavFile0=" + dir + "\\ring.wav\n[Ringing]\nSound=" + ringValue
            + "\nexternalSound=" + ringValue + "\n[AudioVideoSettings]\nOutVoiceDeviceName=Headset\nringDeviceName=Speakers\n");
        Environment.SetEnvironmentVariable("INI_LOCATION", dir + "/");
        return new RingingManager();
    }

    /// <summary>
    /// "{d}" in every row becomes the temp folder; for example, the A4200 row with melody 0 expects
    /// "{d}\OXO\\..\sound.wav", the parent of the OXO folder, because sound.wav sits there.
    /// </summary>
    [Theory]
    [InlineData("{d}/sound.wav", null, 0, null, "x", "{d}/sound.wav")]           // ringingFileName
    [InlineData("{d}/empty.wav", "{d}/sound.wav", 0, null, "x", "{d}/sound.wav")] // else ringFileToPlay
    [InlineData(null, "{d}/empty.wav", 2, null, "sound.wav", "{d}\\ring.wav")]     // melody 2: ringWavFile0
    [InlineData(null, null, 0, null, "sound.wav", "{d}\\sound.wav")]               // melody 0: bare name beside it
    [InlineData(null, null, 0, null, "empty.wav", "{d}\\ring.wav")]                // empty tone: ringWavFile0
    [InlineData(null, null, 1, null, "{d}\\ext\\full.wav", "{d}\\ext\\full.wav")]  // melody 1: full path
    [InlineData(null, null, 1, "A4200", "oxo.wav", "{d}\\OXO\\oxo.wav")]           // OXO folder
    [InlineData(null, null, 0, "A4200", "sound.wav", "{d}\\OXO\\\\..\\sound.wav")] // OXO: else its parent
    [InlineData(null, "{d}/empty.wav", 7, null, "sound.wav", "{d}\\ring.wav")]     // other melody
    [InlineData(null, null, 0, null, "missing.wav", "{d}\\ring.wav")]              // missing tone: ringWavFile0
    [InlineData(null, null, 7, null, "sound.wav", "{d}\\ring.wav")]                // other melody, no file: ringWavFile0
    public void PlayRinger_ChoosesTheRingFile(string given, string toPlay, int melody, string pbx, string ringValue, string expected)
    {
        // The replacement lets full-path rows point into this test's folder while bare names stay
        // as they are.
        RingingManager manager = Manager(ringValue.Replace("{d}", dir));
        manager.ringingFileName = given?.Replace("{d}", dir);
        manager.ringFileToPlay = toPlay?.Replace("{d}", dir);
        manager.melodyType = melody;
        Environment.SetEnvironmentVariable("PBX_TYPE", pbx);
        manager.PlayRingerOnConfiguredDevices();
        Assert.Equal(expected.Replace("{d}", dir), manager.ringingFileName);
        // Whatever file is chosen, the row also expects no ringing to be left initiated.
        Assert.False(manager.isRingingInitiated());
    }

    [Fact]
    public void RemoveTempRingerFiles_DeletesOnlyRingingTempFiles()
    {
        RingingManager manager = Manager("ring.wav");
        foreach (string f in new[] { "ring.wav", "ringingTempFile1.wav" })
        {
            // The second pass uses a name beginning with ringingTempFile, and it is the only file
            // the asserts below expect to be removed.
            manager.ringingFileName = dir + "\\" + f;
            manager.RemoveTempRingerFiles();
        }
        Assert.True(File.Exists(dir + "/ring.wav"));
        Assert.False(File.Exists(dir + "/ringingTempFile1.wav"));
    }

    [Fact]
    public void LoopStream_RewindsAndStopsOnAnEmptySource()
    {
        WaveFormat format = new WaveFormat(8000, 8, 1);
        RingingManager.LoopStream loop = new RingingManager.LoopStream(new RawSourceWaveStream(new MemoryStream(new byte[] { 1, 2, 3 }), format));
        byte[] buffer = new byte[8];
        // With a 3-byte source, an 8-byte read fills 1,2,3, rewinds, then 1,2,3, rewinds again,
        // then 1,2.
        Assert.Equal(8, loop.Read(buffer, 0, 8));
        Assert.Equal(new byte[] { 1, 2, 3, 1, 2, 3, 1, 2 }, buffer);
        loop.EnableLooping = false;
        // The source sits at position 2 with one byte left, and with looping off the read stops
        // there instead of rewinding.
        Assert.Equal(1, loop.Read(buffer, 0, 8));
        // An empty source must return 0 rather than rewind forever.
        Assert.Equal(0, new RingingManager.LoopStream(new RawSourceWaveStream(new MemoryStream(), format)).Read(buffer, 0, 8));
    }

    [Fact]
    public void RingAndHandsfree_WithoutAudioDevices_LogAndTheDisplayGoesOn()
    {
        // Called only to write the INI and set INI_LOCATION, which the singleton below reads.
        Manager("sound.wav");
        log4net.Appender.MemoryAppender logged = new log4net.Appender.MemoryAppender();
        // Captures log events in memory so the error messages can be checked after the display
        // closes.
        log4net.Config.BasicConfigurator.Configure(logged);
        using (Display display = new Display())
        {
            RingingManager ringing = RingingManager.Instance();
            // A temp-file name is set so the later asserts can check that the file is deleted and
            // the name is cleared.
            ringing.ringingFileName = dir + "/ringingTempFile1.wav";
            display.Send(1053);
            Assert.Equal(dir + "/ringingTempFile1.wav", ringing.ringingFileName);
            display.Send(1054);
            Assert.False(File.Exists(dir + "/ringingTempFile1.wav"));
            Assert.Null(ringing.ringingFileName);
            display.Send(1053, 2);
            display.Send(1054);
            // With no native audio library, this call is expected to log the DllNotFoundException
            // checked below.
            display.manager.setHandsfreeSet(true);
            display.manager.viewHPVolumeNotificationIfMuted();
            display.manager.setHandsfreeSet(false);
            display.Send(1042);
            Assert.True(NOEManager.ConnectDialogBox.visible);
        }
        string[] errors = logged.GetEvents().Where(e => e.Level == log4net.Core.Level.Error).Select(e => e.RenderedMessage).ToArray();
        // Errors are copied before the reset, and the reset keeps later tests from logging into
        // this appender.
        log4net.LogManager.ResetConfiguration();
        Assert.Contains(errors, e => e.StartsWith("PlayInAllAvailableDevices PlaySoundInDevice Exception"));
        Assert.Contains(errors, e => e.StartsWith("setHandsfreeSet Exception --> DllNotFoundException"));
        using (AudioNotification notification = new AudioNotification())
        {
            // The device name passed in must appear as the text of one of the form's controls.
            notification.setHPDeviceMuted("Speakers (USB)");
            Assert.Contains(notification.Controls.Cast<Control>(), c => c.Text == "Speakers (USB)");
        }
    }
}
