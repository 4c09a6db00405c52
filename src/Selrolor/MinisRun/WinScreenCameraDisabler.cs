/*
 * Two seconds after Init, turns off the main camera and the in-game background component, but only
 * when the game context has a background entity whose Bg is set.
 */
using System;
using DG.Tweening;
using UnityEngine;
namespace Selrolor.MinisRun
{
    [Serializable]
    public class WinScreenCameraDisabler
    {
        public void Init(BaseDialog screen)
        {
            DOVirtual.DelayedCall(2f, DisableCameraAndParallax);
        }
        private void DisableCameraAndParallax()
        {
            // Parallax is using the main camera so disable them only if exists.
            if (Contexts.sharedInstance.game != null && Contexts.sharedInstance.game.ingameBgEntity != null && Contexts.sharedInstance.game.ingameBgEntity.ingameBg.Bg != null)
            {
                // The camera and the parallax background are disabled together because the
                // parallax depends on the main camera.
                Camera.main.enabled = false;
                Contexts.sharedInstance.game.ingameBgEntity.ingameBg.Bg.enabled = false;
            }
        }
    }
}
