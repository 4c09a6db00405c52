/*
 * Shows an overlay while the Firefighter ability is active, using listener entities registered in
 * Start. Activation fades the overlay in from transparent over 0.5 s. Deactivation fades it out
 * over 0.5 s and then deactivates the object. Events for other abilities are ignored.
 */
using DG.Tweening;
using UnityEngine;

namespace Selrolor.MinisRun
{
    public class FirefighterUiBehaviour : MonoBehaviour, IAbilityActivatedListener, IAbilityDeactivatedListener
    {
        [SerializeField] private CanvasGroup effectCanvasGroup;

        public void OnAbilityActivated(GameEntity entity, AbilityType abilityType)
        {
            if(abilityType != AbilityType.Firefighter)
                return;
            
            // An overlay that is already shown is left alone, so a repeated activation does not
            // restart the fade. activeInHierarchy is also false when a parent is inactive.
            if(effectCanvasGroup.gameObject.activeInHierarchy)
                return;
            
            effectCanvasGroup.gameObject.SetActive(true);
            
            // Effect anim
            effectCanvasGroup.alpha = 0;
            effectCanvasGroup.DOFade(1, 0.5f);
        }

        public void OnAbilityDeactivated(GameEntity entity, AbilityType abilityType)
        {
            if(abilityType != AbilityType.Firefighter)
                return;
            
            // Effect anim
            effectCanvasGroup.DOFade(0, 0.5f).OnComplete(() =>
            {
                effectCanvasGroup.gameObject.SetActive(false);
            });
        }
        
        void Start()
        {
            effectCanvasGroup.gameObject.SetActive(false);
            var go = Contexts.sharedInstance.game.CreateEntity();
            go.AddAbilityActivatedListener(this);
            go.AddAbilityDeactivatedListener(this);
        }

    }
}
