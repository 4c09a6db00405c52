/*
 * Lifts the tutorial target out of its layout and onto the tutorial layer so that it draws above
 * the overlay, then puts it back when the step is disabled. An empty placeholder copies the
 * target's RectTransform, sibling index and LayoutElement, so the original layout keeps the gap
 * and the lifted element can be aligned to it. The element and the placeholder are kept in fields
 * between the move and the restore.
 */
using System.Collections.Generic;
using DG.Tweening;
using Entitas;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
{
	// Tutorial relies on this system to move the target UI, up and above the overlay
	public class TutorialMoveTargetToTopSystem : ReactiveSystem<StateEntity>
	{
		private readonly StateContext stateContext;

		private RectTransform displayedElement;
		private RectTransform placeHolder;

		public TutorialMoveTargetToTopSystem(Contexts contexts) : base(contexts.state)
		{
			stateContext = contexts.state;
		}

		protected override ICollector<StateEntity> GetTrigger(IContext<StateEntity> context)
		{
			return context.CreateCollector(
				StateMatcher.MoveTargetToTopAction.Added(),
				StateMatcher.TutorialDisableStep.Added());
		}

		protected override bool Filter(StateEntity entity)
		{
			return true;
		}

		protected override void Execute(List<StateEntity> entities)
		{
			foreach (StateEntity e in entities)
			{
				if (e.hasTutorialDisableStep)
				{
					// Restoring copies the placeholder's parent, sibling index and rect back onto
					// the element, then destroys the placeholder.
					if (placeHolder != null && displayedElement != null)
					{
						CopyRectTransform(placeHolder, displayedElement);
						Object.Destroy(placeHolder.gameObject);
					}
				}
				else if (stateContext.tutorialEntity.hasTutorialTargetElement)
				{
					displayedElement = stateContext.tutorialEntity.tutorialTargetElement.Target;
					var placeHolderObject = new GameObject("TUTORIAL TARGET PLACEHOLDER");
					// AddComponent<RectTransform> replaces the new object's plain Transform, so
					// the placeholder can take the UI rect values.
					placeHolder = placeHolderObject.AddComponent<RectTransform>();
					CopyRectTransform(displayedElement, placeHolder);

					// A LayoutElement is copied only when the target has one, so layout groups
					// size the placeholder the same as the element.
					var layoutElement = displayedElement.GetComponent<LayoutElement>();

					if (layoutElement != null)
					{
						var placeHolderLayout = placeHolder.gameObject.AddComponent<LayoutElement>();
						CopyLayoutElement(layoutElement, placeHolderLayout);
					}

					displayedElement.SetParent(TutorialHelpers.TutorialLayer.transform);
					// Being last under the tutorial layer puts the element in front of the overlay
					// and the other tutorial children.
					displayedElement.SetAsLastSibling();
					
					// The short delay in late update gives the layout time to position the
					// placeholder before the element is snapped to its world position.
					DOVirtual.DelayedCall(0.01f, UpdatePositon).SetUpdate(UpdateType.Late);
				}

				e.isDestroyed = true;
			}
		}

		private void UpdatePositon()
		{
			if (displayedElement != null && placeHolder != null)
			{
				// Only the world position is matched; the scale and rotation come from the new
				// parent.
				displayedElement.position = placeHolder.transform.position;
			}
		}

		/// <summary>
		/// The object is reparented first so that the later local values are taken relative to the
		/// new parent. Inserting at from's sibling index pushes from one place down, which keeps
		/// the order.
		/// </summary>
		private void CopyRectTransform(RectTransform from, RectTransform to)
		{
			to.transform.SetParent(from.parent);
			to.transform.SetSiblingIndex(from.GetSiblingIndex());
			to.anchorMax = from.anchorMax;
			to.anchorMin = from.anchorMin;
			to.sizeDelta = from.sizeDelta;
			to.transform.localScale = from.transform.localScale;
			to.transform.localRotation = from.transform.localRotation;
			to.transform.localPosition = from.transform.localPosition;
			to.anchoredPosition = from.anchoredPosition;
			to.pivot = from.pivot;
		}

		/// <summary>
		/// The ignoreLayout value, the min, preferred and flexible sizes are copied; other
		/// LayoutElement settings keep their defaults.
		/// </summary>
		private void CopyLayoutElement(LayoutElement from, LayoutElement to)
		{
			to.ignoreLayout = from.ignoreLayout;
			to.minWidth = from.minWidth;
			to.minHeight = from.minHeight;
			to.preferredWidth = from.preferredWidth;
			to.preferredHeight = from.preferredHeight;
			to.flexibleWidth = from.flexibleWidth;
			to.flexibleHeight = from.flexibleHeight;
		}
	}
}
