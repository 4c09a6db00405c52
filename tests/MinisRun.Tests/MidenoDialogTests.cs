/*
 * Tests the gift code dialog of the Mideno dialog system. The state manager keeps the current
 * dialog state in a static field and builds dialogs under a parent set on a singleton helper. The
 * constructor gives each test a fresh data folder and a new parent object. Each test opens the
 * dialog through the state manager, fills in a code and taps the dialog's buttons through their
 * pointer-click handlers. One test covers a server that cannot be reached; the other covers a
 * device that reports no network.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace MinisRun.Tests
{
    public class MidenoDialogTests
    {
        /// <summary>
        /// The parent created by the constructor, which the opened dialog is expected to sit under.
        /// </summary>
        readonly Transform dialogPanel;

        public MidenoDialogTests()
        {
            Game.FreshData();
            // The scene object the Mideno dialogs open under; the helper keeps the one it found
            // first, which an earlier test's reset has destroyed.
            dialogPanel = new GameObject("DialogPanel", typeof(RectTransform)).transform;
            MidenoUIHelper.Instance.dialogParent = dialogPanel;
        }

        static void Tap(Component dialog, string button)
        {
            // The buttons are MidenoGameActionButtons, whose pointer-click handler is called
            // directly. One frame then lets the dialog act on the tap.
            dialog.transform.Find(button).GetComponent<MidenoGameActionButton>().OnPointerClick(new PointerEventData(EventSystem.current));
            PlayerLoop.Tick();
        }

        static GiftCodeDlgController OpenGiftCodeDialog()
        {
            MidenoDialogStateManage.Instance.OpenDialog(MidenoDialogEnum.GiftCode);
            PlayerLoop.Tick();
            // The controller is looked up only after one frame has run since the open request.
            var giftCode = UnityEngine.Object.FindObjectOfType<GiftCodeDlgController>();
            // A code is filled in so the exchange button has one to send.
            giftCode.GiftCodeText.text = "MINIS2018";
            return giftCode;
        }

        [Fact]
        public void AGiftCodeTheServerCannotBeReachedForLeavesTheDialogOpenUntilItIsClosed()
        {
            int exceptions = 0;
            // Counts only the logs of type Exception; other log types are ignored.
            Application.LogCallback onLog = (condition, stackTrace, type) => exceptions += type == LogType.Exception ? 1 : 0;
            Application.logMessageReceived += onLog;
            try
            {
                GiftCodeDlgController giftCode = OpenGiftCodeDialog();
                Assert.Same(dialogPanel, giftCode.transform.parent);

                Tap(giftCode, "ButtonExchange");
                Game.RunFor(1f);
                // The failed request logs no exception and leaves the gift code state current,
                // with the same controller still open.
                Assert.Equal(0, exceptions);
                Assert.IsType<GiftCodeDlgState>(MidenoDialogStateManage._CurrentState);
                Assert.Same(giftCode, UnityEngine.Object.FindObjectOfType<GiftCodeDlgController>());

                Tap(giftCode, "ButtonClose");
                // Three seconds of frames pass before checking that no dialog is current and the
                // controller is gone.
                Game.RunFor(3f);
                Assert.False(MidenoDialogStateManage.Instance.IsCurrentDialogPresent());
                Assert.Null(UnityEngine.Object.FindObjectOfType<GiftCodeDlgController>());
            }
            finally
            {
                // The handler is removed in finally, so a failing assertion does not leave it
                // counting in later tests.
                Application.logMessageReceived -= onLog;
            }
        }

        [Fact]
        public void AGiftCodeSentOfflineClosesTheDialogAndExplainsWhy()
        {
            // The device reports no network. The finally block sets reachability back to a LAN
            // connection so later tests are not offline.
            Application.internetReachability = NetworkReachability.NotReachable;
            try
            {
                Tap(OpenGiftCodeDialog(), "ButtonExchange");
                Game.RunFor(3f);
            }
            finally
            {
                Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            }

            Assert.Null(UnityEngine.Object.FindObjectOfType<GiftCodeDlgController>());
            // Offline, the gift code dialog gives way to an explanation dialog, whose state
            // becomes current.
            Assert.IsType<ExplanationDlgState>(MidenoDialogStateManage._CurrentState);
            var explanation = UnityEngine.Object.FindObjectOfType<ExplanationDlgController>();
            // The Content text is compared with the exact message string the explanation shows.
            Assert.Equal("网络状态不佳", explanation.transform.Find("Content").GetComponent<Text>().text);
        }
    }
}
