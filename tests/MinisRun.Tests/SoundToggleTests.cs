using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using DarkTonic.MasterAudio;
using Entitas;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace MinisRun.Tests
{
    public class SoundToggleTests
    {
        readonly Sprite on = Resources.Load<Sprite>("on"), off = Resources.Load<Sprite>("off");

        public SoundToggleTests()
        {
            Environment.SetEnvironmentVariable("MINISRUN_DATA", Path.Combine(Path.GetTempPath(), "minisrun-" + Guid.NewGuid().ToString("N")));
            Start();
        }

        // A fresh start of the game, straight into the home scene where the settings are.
        static void Start()
        {
            PlayerLoop.Reset();
            Contexts.sharedInstance = new Contexts();
            GameStart.Run();
            SceneManager.LoadScene("homeScreen");
            PlayerLoop.Tick();
        }

        // The toggle as a settings screen holds it: a button wired in the editor to
        // OnToggleSounds and an icon that follows the "Sounds" flag.
        Image SoundsToggle(out Button button)
        {
            var toggle = new GameObject("SoundsToggle", typeof(RectTransform), typeof(Button), typeof(ToggleSoundsButton));
            var icon = new GameObject("Icon", typeof(RectTransform), typeof(Image)).GetComponent<Image>();
            icon.transform.SetParent(toggle.transform, false);
            typeof(ToggleSoundsButton).GetField("imageData", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(toggle.GetComponent<ToggleSoundsButton>(),
                new List<ToggleImageData> { new ToggleImageData { destImage = icon, activeState = on, inactiveState = off } });
            button = toggle.GetComponent<Button>();
            button.onClick.AddListener(toggle.GetComponent<ToggleSoundsButton>().OnToggleSounds);
            PlayerLoop.Tick();
            return icon;
        }

        static void Tap(Button button)
        {
            button.OnPointerClick(new PointerEventData(EventSystem.current));
            for (int frame = 0; frame < 3; frame++)
                PlayerLoop.Tick();
        }

        static bool Sounds => Contexts.sharedInstance.state.GetEntitiesWithName("Sounds").SingleEntity().boolean.Value;

        [Fact]
        public void SoundsTurnedOffStayOffAfterARestartAndTheNextClickTurnsThemBackOn()
        {
            SoundsToggle(out Button button);
            Tap(button);

            Start();
            Image icon = SoundsToggle(out button);
            Assert.False(Sounds);
            Assert.Same(off, icon.sprite);

            Tap(button);
            Assert.True(Sounds);
            Assert.False(PersistentAudioSettings.MixerMuted);
            Assert.Same(on, icon.sprite);
        }
    }
}
