/*
 * Shows one year row, with -1 displayed as "----", and restyles it each frame by its height
 * between the two arrow transforms.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
	{
	public class AgeGateYear : MonoBehaviour
		{
		[SerializeField] private TextMeshProUGUI yearText;
		[SerializeField] private RectTransform textHolder;
		[SerializeField] private Transform upArrow;
		[SerializeField] private Transform downArrow;


		[SerializeField] private AnimationCurve scaleCurve;
		[SerializeField] private AnimationCurve yScaleCurve;

		private int year;

		public int Year
			{
			get => year;
			set
				{
				year           = value;
				yearText.text = year == -1 ? "----" : year.ToString();
				}
			}

		public float Offset { get; set; }


		private void Update()
			{
			// t is 0 at the up arrow's height and 1 at the down arrow's height, clamped by
			// InverseLerp.
			float t = Mathf.InverseLerp( upArrow.transform.position.y, downArrow.transform.position.y, transform.position.y );
			if ( t > 0.5f )
				{
				textHolder.anchorMin = new Vector2( 0.5f, 1 );
				textHolder.anchorMax = new Vector2( 0.5f, 1 );
				textHolder.pivot     = new Vector2( 0.5f, 1 );
				}
			else
				{
				textHolder.anchorMin = new Vector2( 0.5f, 0 );
				textHolder.anchorMax = new Vector2( 0.5f, 0 );
				textHolder.pivot     = new Vector2( 0.5f, 0 );
				}

			// Rows in the lower half hang from their top edge and rows in the upper half stand on
			// their bottom edge. The text is offset by +22.5 at the up arrow, 0 in the middle and
			// -22.5 at the down arrow.
			textHolder.anchoredPosition = new Vector2( 0, ( 0.5f - t ) * 45 );


			// Folds t so it peaks at 0.5 midway; t * 2 then feeds both curves 0 at either arrow
			// and 1 at the center.
			t = t > 0.5f ? 0.5f - ( t - 0.5f ) : t;

			float scale = scaleCurve.Evaluate( t * 2 );
			textHolder.localScale = new Vector3( scale, yScaleCurve.Evaluate( t * 2 ), 1 );
			}
		}
	}
