/*
 * Shows the ad-tracking toggle's images for the current tracking state. Start registers the
 * listener, reads the state entity named "AdTrackingEnabled" and draws from it. OnToggleTracking
 * only creates a flagged state entity, so the images change only when UpdateAdTrackingButton is
 * called again.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun {
    public class ToggleAdTrackingButton : MonoBehaviour, IO7SdkAdTrackingListener {

        [SerializeField]
        List<ToggleImageData> imageData;

        void Start() {
            Contexts.sharedInstance.uI.CreateEntity().AddValvaTorAdTrackingListener(this);

            var entities = Contexts.sharedInstance.state.GetEntitiesWithName("AdTrackingEnabled");
            // No such entity means tracking is treated as enabled; SingleEntity expects exactly
            // one match when any exist.
            var isAdTrackingEnabled = 0 >= entities.Count ? true : entities.SingleEntity().boolean.Value;
            
            UpdateAdTrackingButton(isAdTrackingEnabled);
        }

        public void UpdateAdTrackingButton(bool isTrackingEnabled) {
            for (int i = 0; i < imageData.Count; i++) {
                imageData[i].destImage.sprite = isTrackingEnabled ? imageData[i].activeState : imageData[i].inactiveState;
                // An image whose chosen sprite is null is hidden rather than drawn blank.
                imageData[i].destImage.gameObject.SetActive(imageData[i].destImage.sprite != null);
            }
        }
        
        public void OnToggleTracking() {
            var state = Contexts.sharedInstance.state.CreateEntity();
            state.isValvaTorCall = true;
            state.isValvaTorAdTracking = true;
        }
    }
}
