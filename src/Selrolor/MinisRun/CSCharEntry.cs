/*
 * Drives one character tile in a selection list. SetData applies the lock and lazily builds the
 * animator controller and the "new" label. SetState then sets animation, tint, positioning and
 * label visibility. SetState reads Lock.activeSelf and touches only a label that already exists,
 * so SetData must come first.
 */
using JetBrains.Annotations;
using Selrolor.MinisRun;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;
using UnityEngine.Events;

namespace Selrolor.MinisRun {
public class CSCharEntry : MonoBehaviour {
	[SerializeField]
	int id;
	[SerializeField]
	Animator charAnimator;
	[SerializeField]
	Image charRenderer;
	[SerializeField]
	SkeletonGraphic charSpineRenderer;
	[SerializeField]
	GameObject Lock;
	[SerializeField]
	Transform newLabelHolder;
	[SerializeField]
	NewLabel newLabelPrefab;
	[SerializeField]
	float characterSizeMultiplier;
	[SerializeField]
	CharEntryPositioner charPositioner;
	[SerializeField]
	Button button;

	private NewLabel newLabel;
	private IAnimatorController animatorController;
	private Animator runningCharAnimator;
	private RectTransform parentRectTransform;

	public int Id { get; private set; }

	/// <summary>
	/// Copies the serialized id into Id; before Start runs, Id is still 0.
	/// </summary>
	private void Start() {
		Id = id;
		var parentScrollRect = GetComponentInParent<ScrollRect>();
		// Stays null when no ancestor has a ScrollRect, and that null is what the label receives.
		parentRectTransform = parentScrollRect != null ? parentScrollRect.transform as RectTransform : null;
	}

	public void SetState(bool isEnabled, bool isNew) {
		SetAnimationState(isEnabled);
		SetColor(isEnabled);
		InitCharPositioner();
		SetNewLabel(isNew);
	}

	public void SetData(int ownedParts, int neededParts, bool isNextUpgradeAvailable, bool isUnlocked) {
		Lock.SetActive(!isUnlocked);

		Init();
	}

	/// <summary>
	/// Clears every listener first, so null leaves the button with none and repeated calls never
	/// stack callbacks.
	/// </summary>
	public void ChangeButtonListener(UnityAction callback)
	{
		button.onClick.RemoveAllListeners();
		if (callback == null)
		{
			return;
		}

		button.onClick.AddListener(callback);
	}

	private void Init()
	{
		SetupAnimator();
		CreateNewLabel();
	}

	private void SetupAnimator()
	{
		// Looked up and initialised once with Id and the character-select screen type; later calls
		// reuse it.
		if (animatorController == null)
		{
			animatorController = charAnimator.GetComponent<IAnimatorController>();
			if (animatorController != null)
			{
				animatorController.Init(Id, ScreenType.CharSelect);
			}
		}
	}

	private void CreateNewLabel() {
		// Instantiated once under newLabelHolder; later calls re-initialise the same instance.
		if (null == newLabel) {
			newLabel = Instantiate(newLabelPrefab, newLabelHolder);
		}

		if (newLabel != null) {
			newLabel.Init(parentRectTransform);
		}
	}

	private void SetNewLabel(bool isNew) {
		if (newLabel != null) {
			if (isNew) {
				newLabel.Show();
			} else {
				newLabel.Hide();
			}
		}
	}

	private void InitCharPositioner() {
		if (charPositioner != null) {
			charPositioner.Init(charRenderer, characterSizeMultiplier);
		}
	}

	private void SetAnimationState(bool isEnabled) {
		// Runs only for an enabled, unlocked entry; enabled but locked gives false, and the Spine
		// graphic freezes to match.
		charAnimator.enabled = isEnabled && !Lock.activeSelf;

		if (charSpineRenderer != null) {
			charSpineRenderer.freeze = !charAnimator.enabled;
		}
	}

	private void SetColor(bool isEnabled) {
		// Same rule as the animation: white only when enabled and unlocked, gray otherwise.
		Color color = isEnabled && !Lock.activeSelf ? Color.white : Color.gray;

		if (charRenderer != null) {
			charRenderer.color = color;
		}

		if (charSpineRenderer != null) {
			charSpineRenderer.color = color;
		}
	}
}
}
