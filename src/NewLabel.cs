/*
 * Places a label for this object inside an area set by Init, which must run first. While the
 * object's position is inside the area, the label follows it. Once the object leaves, the label
 * pins to the screen edge on the object's side of the area's center and shows the matching side
 * variant. Each switch between these modes pops the label in with a scale tween.
 */
using DG.Tweening;
using UnityEngine;

public class NewLabel : MonoBehaviour
{
  [SerializeField]
  private RectTransform label;
  [SerializeField]
  private GameObject normalLabel;
  [SerializeField]
  private GameObject leftLabel;
  [SerializeField]
  private GameObject rightLabel;
  private bool isShowed;
  private bool isInArea;
  private bool initialyDisplayed;
  private Camera canvasCamera;
  private RectTransform labelArea;

  public void Init(RectTransform area)
  {
    this.labelArea = area;
    this.label.transform.SetParent((Transform) area);
    this.label.transform.SetAsLastSibling();
    this.label.localScale = Vector3.one;
  }

  public void Show()
  {
    if (null == (Object) this.label)
      return;
    this.isShowed = true;
    this.label.gameObject.SetActive(true);
  }

  public void Hide()
  {
    if (null == (Object) this.label)
      return;
    this.isShowed = false;
    this.label.gameObject.SetActive(false);
  }

  private void Start()
  {
    this.canvasCamera = Camera.main;
  }

  private void LateUpdate()
  {
    if (!this.isShowed || null == (Object) this.label)
      return;
    if (!RectTransformUtility.RectangleContainsScreenPoint(this.labelArea, (Vector2) this.transform.position))
    {
      // Outside the area, the label is placed and popped only on the first shown frame or right
      // after leaving; later frames leave it where it is.
      if (!this.isInArea && this.initialyDisplayed)
        return;
      this.initialyDisplayed = true;
      this.label.localScale = Vector3.zero;
      ShortcutExtensions.DOScale((Transform) this.label, 1f, 0.3f).SetEase<Tweener>(Ease.OutBack);
      this.isInArea = false;
      bool flag = (double) this.transform.position.x < (double) this.labelArea.transform.position.x;
      float num = flag ? 1.5f : -1.5f;
      // Screen half-width in world units is orthographicSize times aspect. E.g. size 5 and aspect
      // 2 give 10, so an object left of the area's center puts the label at -10 + 1.5 = -8.5, and
      // otherwise at 10 - 1.5 = 8.5.
      this.label.transform.position = new Vector3((float) ((double) this.canvasCamera.orthographicSize * (double) this.canvasCamera.aspect * (!flag ? 1.0 : -1.0)) + num, this.label.transform.position.y, 0.0f);
      this.label.transform.localPosition = new Vector3(this.label.transform.localPosition.x, this.label.transform.localPosition.y, 0.0f);
      this.RefreshLabels(flag);
    }
    else
    {
      if (!this.isInArea)
      {
        this.label.localScale = Vector3.zero;
        ShortcutExtensions.DOScale((Transform) this.label, 1f, 0.3f).SetEase<Tweener>(Ease.OutBack);
      }
      this.isInArea = true;
      this.label.transform.position = this.transform.position;
      this.RefreshLabels(false);
    }
  }

  private void OnDisable()
  {
    this.isShowed = false;
    // Reset so the label pops in again the next time it is shown.
    this.initialyDisplayed = false;
  }

  private void RefreshLabels(bool isLeft)
  {
    this.normalLabel.SetActive(this.isInArea);
    this.leftLabel.SetActive(!this.isInArea && isLeft);
    this.rightLabel.SetActive(!this.isInArea && !isLeft);
  }
}
