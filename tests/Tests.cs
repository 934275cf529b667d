/*
 * Checks the scene built by Program through its sound, level select, webcam and URL paths. xUnit
 * creates a new Tests object per test, so the constructor rebuilds the scene and runs one 0.1 s
 * frame; that frame lets Start and the webcam authorization finish before each test. Static state
 * such as Application.authorized and event subscribers outlives a test, so tests that change it
 * put it back.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class Tests
{
    /// <summary>
    /// Loaded once for the class from the Sounds folder; a clip is null if its file is missing.
    /// </summary>
    static AudioClip        click = Program.Clip("click");
    static AudioClip        music = Program.Clip("music");

    public Tests()
    {
        Program.BuildScene();
        Player.Frame(0.1f);
    }

    static bool[] Shown(GameObject[] objects)
    {
        return objects.Select(go => go.activeSelf).ToArray();
    }

    [Fact]
    public void OneShotSoundPlaysOnceAtATime()
    {
        AudioSource oneShot = Program.sound.oneShotSoundsSource;
        Program.sound.PlaySound(click);
        Assert.True(oneShot.isPlaying);
        Player.Frame(0.1f);
        Program.sound.PlaySound(click);
        Player.Frame(0.1f);
        Assert.False(oneShot.isPlaying);

        Program.sound.PlaySound(new AudioClip { name = "nope" });
        Program.sound.PlaySound(null);
        Assert.False(oneShot.isPlaying);
    }

    [Fact]
    public void BackgroundLoopPlaysNowOrAfterItsDelay()
    {
        AudioSource loop = Program.sound.loopSoundSource;
        Program.sound.PlayLoopSound(music);
        Assert.True(loop.isPlaying && loop.loop);
        Assert.Equal("music", loop.clip.name);
        Program.sound.StopLoopSound();
        Assert.False(loop.isPlaying);

        // With a 0.3 s delay, the loop has not begun after 0.2 s of frames but has after 0.4 s.
        Program.sound.PlayLoopSound(music, 0.3f);
        Player.Frame(0.2f);
        Assert.False(loop.isPlaying);
        Player.Frame(0.2f);
        Assert.True(loop.isPlaying);
        Program.sound.StopLoopSound();

        // Stopping before the delay runs out must cancel the pending start, so nothing plays even
        // 0.5 s later.
        Program.sound.PlayLoopSound(music, 0.3f);
        Program.sound.StopLoopSound();
        Player.Frame(0.5f);
        Assert.False(loop.isPlaying);
    }

    [Fact]
    public void NamedLoopPlaysBesideTheBackgroundOne()
    {
        Program.sound.PlayLoopSound(music, 0, "engine");
        // Playing the same postfix twice must still leave a single LoopSoundObject_engine, which
        // Single checks, while the background loop source stays idle.
        Program.sound.PlayLoopSound(music, 0, "engine");
        AudioSource engine = GameObject.FindObjectsOfType<AudioSource>().Single(s => s.gameObject.name == "LoopSoundObject_engine");
        Assert.True(engine.isPlaying);
        Assert.False(Program.sound.loopSoundSource.isPlaying);
        Program.sound.SetLoopVolume(0.5f);
        Assert.Equal(0.5f, engine.volume);
        Program.sound.StopLoopSound("engine");
        // Stopping the postfix takes its object out of the scene, so its source is no longer
        // found.
        Assert.DoesNotContain(engine, GameObject.FindObjectsOfType<AudioSource>());
    }

    [Fact]
    public void SoundSettingsReachTheSources()
    {
        Program.sound.MuteSounds(true);
        Assert.All(Program.sound.sources, source => Assert.True(source.mute));
        Program.sound.MuteSounds(false);
        Assert.All(Program.sound.sources, source => Assert.False(source.mute));
        Program.sound.SetLoopPitch(1.5f);
        Assert.Equal(1.5f, Program.sound.loopSoundSource.pitch);
    }

    [Fact]
    public void LevelSelectWrapsRound()
    {
        Assert.True(Program.select.selectContainer.activeSelf);
        Assert.False(Program.select.gameContainer.activeSelf);
        // Left from the first item wraps round to the third.
        Program.select.SwitchLeft();
        Assert.Equal(new[] { false, false, true }, Shown(Program.select.items));
        Program.select.SwitchRight();
        Assert.Equal(new[] { true, false, false }, Shown(Program.select.items));
        Program.select.SwitchRight();
        Assert.Equal(new[] { false, true, false }, Shown(Program.select.items));
    }

    [Fact]
    public void LoadOpensTheLevelShownAndCloseComesBack()
    {
        // With the second item shown, Load must open the level at the same position.
        Program.select.SwitchRight();
        Program.select.Load();
        Assert.Equal(new[] { false, true, false }, Shown(GameScript.Instance.levels));
        Assert.True(Program.select.gameContainer.activeSelf);
        Assert.False(Program.select.selectContainer.activeSelf);
        Program.select.Close();
        Assert.Equal(new[] { false, false, false }, Shown(GameScript.Instance.levels));
        Assert.True(Program.select.selectContainer.activeSelf);
        Assert.False(Program.select.gameContainer.activeSelf);
    }

    [Fact]
    public void WebCamShowsOnTheTextureWithPermission()
    {
        UITexture texture = Program.webCam.GetComponent<UITexture>();
        WebCamTexture camera = Assert.IsType<WebCamTexture>(texture.mainTexture);
        // The widget and its material must share the same camera image.
        Assert.Same(camera, texture.material.mainTexture);
        Assert.True(camera.isPlaying);
        Program.webCam.StopWebCam();
        Assert.False(camera.isPlaying);
        Program.webCam.StartWebCam();
        Assert.True(camera.isPlaying);

        // With authorization refused, the request answered in this frame leaves no camera texture.
        // The flag is restored before the assertion, so a failure cannot leak it into other tests.
        Application.authorized = false;
        Program.BuildScene();
        Player.Frame(0.1f);
        Application.authorized = true;
        Assert.Null(Program.webCam.GetComponent<UITexture>().mainTexture);

        Program.BuildScene();
        Player.Frame(0.1f);
        Assert.True(Assert.IsType<WebCamTexture>(Program.webCam.GetComponent<UITexture>().mainTexture).isPlaying);
    }

    [Fact]
    public void FireOpenUrlHandsTheAddressToItsSubscriber()
    {
        // Fired once before this test subscribes, so firing without its handler must not throw.
        // The handler is removed afterwards because the event outlives the test.
        WP8Statics.FireOpenUrl("http://localhost/");
        object opened = null;
        EventHandler open = (url, args) => opened = url;
        WP8Statics.OpenUrlHandle += open;
        WP8Statics.FireOpenUrl("http://localhost/");
        WP8Statics.OpenUrlHandle -= open;
        Assert.Equal("http://localhost/", opened);
    }
}
