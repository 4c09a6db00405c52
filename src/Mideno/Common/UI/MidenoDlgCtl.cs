using UnityEngine;

namespace Mideno.Common.UI
{
    /// <summary>
    /// Ties the view and model on the same object: on Awake the view finds its parts and reports
    /// its buttons here; each enable adds the events and shows, each disable removes them; Start
    /// lets the model read its state, once every Awake has run.
    /// </summary>
    public abstract class MidenoDlgCtl<TView, TMod> : MonoBehaviour where TView : MidenoDlgView where TMod : MidenoDlgMod
    {
        protected TView MidenoDlgView { get; private set; }
        protected TMod MidenoDlgMod { get; private set; }

        protected virtual void Awake()
        {
            MidenoDlgView = GetComponent<TView>();
            MidenoDlgMod = GetComponent<TMod>();
            MidenoDlgView.AwakeInit();
            MidenoDlgView.RegisterButton(OnButtonClick);
        }

        protected virtual void OnEnable()
        {
            AddEvent();
            OnShow();
        }

        protected virtual void Start()
        {
            MidenoDlgMod.StartInit();
        }

        protected virtual void OnDisable()
        {
            RemoveEvent();
        }

        protected virtual void AddEvent()
        {
        }

        protected virtual void RemoveEvent()
        {
        }

        protected virtual void OnShow()
        {
        }

        /// <summary>
        /// Close closes the dialog; a controller handles its own actions before passing the rest
        /// here.
        /// </summary>
        public virtual void OnButtonClick(MidenoButtonAction action, object data)
        {
            if (action == MidenoButtonAction.Close)
            {
                Destroy(gameObject);
            }
        }
    }
}
