/*
 * Drives scene "01" through its public methods and checks the console lines and object states the
 * stub engine reports. Each test gets a fresh instance, whose constructor deletes the saved prefs,
 * sends console output to a buffer, builds the scene and runs its first frame. The tests share the
 * engine's static lists and the prefs file, so parallel runs are switched off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    readonly StringWriter _out = new();

    public JobTests()
    {
        File.Delete(PlayerPrefs.FileName);
        Console.SetOut(_out);
        Engine.Scenes["01"] = Scene01.Build;
        SceneManager.LoadScene("01");
        // Run(0) runs only the frame due at load time, so every active behaviour has had Start and
        // one Update before a test begins.
        Engine.Run(0);
    }

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    static bool[] EffectsOn() => Get<CamControl>("Camera")._allEffects.Select(e => e.enabled).ToArray();

    static void Tap(string button) => Get<SelectButtonControl>(button).OnPointerDown(new PointerEventData());

    [Fact]
    public void MenuHidesShowsAndOpensLinks()
    {
        var gm = Get<GameManager>("GameManager");
        gm.LoadGameLevel();
        Assert.Null(GameObject.Find("Menu"));
        gm.LoadMenuLevel();
        Assert.NotNull(GameObject.Find("Menu"));
        gm.MoreGames();
        gm.Privacypolicy();
        gm.IntersitialBanner();
        Assert.EndsWith("more\nopened https://example.com/privacy\nno banner shown: no ad service here\n", _out.ToString());
    }

    [Fact]
    public void TapLeavesOnlyAnUnlockedEffectOn()
    {
        Assert.Equal(new[] { false, false, true, false }, EffectsOn());
        Tap("Button1");
        Tap("Button3");
        Assert.Equal(new[] { false, true, false, false }, EffectsOn());
        Get<CamControl>("Camera").GetNeedEffectCar(4);
        Assert.DoesNotContain(true, EffectsOn());
    }

    [Fact]
    public void FinishedVideoUnlocksForGood()
    {
        var button = Get<SelectButtonControl>("Button3");
        button.SendShowAd();
        Assert.True(button._lockButton.activeSelf);
        AdsController.Instance().onVideoFinished();
        Assert.False(button._lockButton.activeSelf);
        Tap("Button3");
        Assert.Equal(new[] { false, false, false, true }, EffectsOn());
        // Load clears every object, so the lock can stay hidden only through state kept outside
        // them, such as the prefs file the constructor deletes.
        SceneManager.LoadScene("01");
        Assert.False(Get<SelectButtonControl>("Button3")._lockButton.activeSelf);
    }

    [Fact]
    public void PhoneCameraPlaysSwitchesAndStops()
    {
        var phone = Get<CamPhoneControl>("Camera");
        var plane = GameObject.Find("Plane");
        var state = () => (phone.mCamera.deviceName, plane.transform.eulerAngles.y, phone.gameObject.transform.localScale.z, phone.mCamera.isPlaying);
        Assert.Same(phone.mCamera, plane.GetComponent<Renderer>().material.mainTexture);
        Assert.Equal(("BackCamera", 0f, 1f, true), state());
        phone.InsertCam();
        Assert.Equal(("FrontCamera", 180f, -1f, true), state());
        phone.InsertCam();
        Assert.Equal(("BackCamera", 0f, 1f, true), state());
        phone.DontShowViewInCam();
        Assert.False(phone.mCamera.isPlaying);
        phone.ShowViewInCam();
        Assert.True(phone.mCamera.isPlaying);
        var both = WebCamTexture.devices;
        // Leaves only the back camera. A new fixture reloads the scene with it, and the test then
        // only needs InsertCam to throw nothing. The list is put back after that.
        WebCamTexture.devices = both[..1];
        new JobTests();
        Get<CamPhoneControl>("Camera").InsertCam();
        WebCamTexture.devices = both;
    }

    [Fact]
    public void BackToMenuStopsCameraAndReloadsAfterThreeSeconds()
    {
        var phone = Get<CamPhoneControl>("Camera");
        phone.LoadMenuLevel();
        Assert.False(phone.mCamera.isPlaying);
        // Run includes a frame due exactly at its end time, so after 2.9 s the old camera is still
        // there and at 3.0 s it has been replaced.
        Engine.Run(2.9f);
        Assert.Same(phone.gameObject, GameObject.Find("Camera"));
        Engine.Run(0.1f);
        Assert.NotSame(phone.gameObject, GameObject.Find("Camera"));
    }

    [Fact]
    public void EnemyStepsThenScaresThenOffersRetry()
    {
        var freddy = Get<FreddysMove>("Freddy");
        for (int step = 0; step < 7; step++)
        {
            // Each six seconds is 300 frames of 20 ms. After the n-th run, only position n should
            // be shown, and the sound should first play at the seventh.
            Engine.Run(6);
            Assert.Equal(Enumerable.Range(0, 7).Select(x => x == step), freddy._allPositions.Select(p => p.activeSelf));
            Assert.Equal(step == 6, _out.ToString().Contains("SoundManager sound played"));
        }
        Assert.False(freddy._retryButton.activeSelf);
        // A further six seconds after the last step should show the retry button.
        Engine.Run(6);
        Assert.True(freddy._retryButton.activeSelf);
        freddy.ResetEnemies();
        Assert.DoesNotContain(freddy._allPositions, p => p.activeSelf);
        Engine.Run(6);
        Assert.True(freddy._allPositions[0].activeSelf);
    }
}
