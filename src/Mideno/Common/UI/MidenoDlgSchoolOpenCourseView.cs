/*
 * View for the course dialog: it finds its child widgets by path, shows the stored course text,
 * binds buttons to actions, and switches between a claim-reward button and a show-course button.
 * It also opens and hides a nested course panel. When the picture is saved, it hides that panel's
 * close and save buttons until the panel's callback brings them back.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mideno.Common.UI
{
    public class MidenoDlgSchoolOpenCourseView : MidenoDlgView
    {
        /// <summary>
        /// This is the nested course panel. It must carry a MidenoDlgCourseUIBase component, which
        /// OpenCourseUI and SavePic fetch on each call.
        /// </summary>
        [SerializeField] private GameObject DlgCourseUI;
        [SerializeField] private MidenoButtonBase CloseDlgCourseUI;
        [SerializeField] private MidenoButtonBase SavePicCourse;
        protected MidenoImageButtonReceive MidenoImageBtnReceive;
        protected MidenoButtonBase MidenoButtonReceive;
        protected MidenoImageButtonReceive MidenoImageBtnShowCourse;
        protected MidenoButtonBase MidenoButtonShowCourse;
        
        public MidenoDlgSchoolOpenCourseView()
        {
        }
        
        protected GameObject TextGroup { get; set; }
        protected Text TextContent { get; set; }
        protected MidenoPurchasePanel MidenoPurchasePanelLogin { get; set; }
        
        public override void AwakeInit()
        {
            base.AwakeInit();
            
            // Each path must exist under this object; otherwise Find returns null and the chained
            // GetComponent call throws.
            TextContent = transform.Find("Title/TextContent").GetComponent<Text>();
            MidenoImageBtnReceive = transform.Find("ButtonReward").GetComponent<MidenoImageButtonReceive>();
            MidenoButtonReceive = transform.Find("ButtonReward").GetComponent<MidenoButtonBase>();
            MidenoImageBtnShowCourse = transform.Find("ButtonShow").GetComponent<MidenoImageButtonReceive>();
            MidenoButtonShowCourse = transform.Find("ButtonShow").GetComponent<MidenoButtonBase>();
            LoadText();
            // The nested course panel starts hidden; only the OpenDlg action shows it.
            HideCourseUI();
        }

        protected virtual void Start()
        {
        }
        
        public override void RegisterButton(MidenoButtonActionCallback callback)
        {
            MidenoButtonReceive.RegisterClick(MidenoButtonAction.Confirm, callback);
            MidenoButtonShowCourse.RegisterClick(MidenoButtonAction.OpenDlg, callback);
            CloseDlgCourseUI.RegisterClick(MidenoButtonAction.Close, callback);
            
            base.RegisterButton(callback);
            // Ok is bound to the save-picture button, and the controller handles it by saving and
            // then rechecking the reward state.
            SavePicCourse.RegisterClick(MidenoButtonAction.Ok, callback);
            
            base.RegisterButton(callback);
        }
        
        protected void LoadText()
        {
            if(TextContent != null && MidenoSchoolOpenData.Instance.CourseContext != null)
            {
                TextContent.text = string.Empty + MidenoSchoolOpenData.Instance.CourseContext;
            }
        }
        
        public void UpdataRewardStatusButton(bool ButtonStatus)
        {
            // Exactly one of the two buttons is visible: true shows the claim button and false
            // shows the show-course button.
            MidenoImageBtnReceive.gameObject.SetActive(ButtonStatus);
            MidenoImageBtnShowCourse.gameObject.SetActive(!ButtonStatus);
        }

        public void OpenCourseUI()
        {
            DlgCourseUI.SetActive(true);
            DlgCourseUI.GetComponent<MidenoDlgCourseUIBase>().setData();
        }

        public void HideCourseUI()
        {
            DlgCourseUI.SetActive(false);
        }

        public void SavePic()
        {
            HideBtn();
            // showBtn is passed as the completion callback, so the close and save buttons stay
            // hidden until MidenoDlgCourseUIBase.SavePic invokes it.
            DlgCourseUI.GetComponent<MidenoDlgCourseUIBase>().SavePic(showBtn);
        }

        void showBtn()
        {
            CloseDlgCourseUI.gameObject.SetActive(true);
            SavePicCourse.gameObject.SetActive(true);
        }
        
        void HideBtn()
        {
            CloseDlgCourseUI.gameObject.SetActive(false);
            SavePicCourse.gameObject.SetActive(false);
        }
    }
}
