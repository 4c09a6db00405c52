/*
 * Hosts a companion loaded asynchronously by id, stretched to fill this object and made clickable.
 * After a random idle time drawn from _idleDurationRange, it triggers the Fly animation and
 * returns to idle when the static UICompanionAnimatorEvents.OnStateFinished callback fires. Each
 * frame the image is mirrored toward its horizontal movement. Outside the Fly state, LateUpdate
 * pins the image's x at -300.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Selrolor.MinisRun
	{
	public class HSCompanionBehaviour : MonoBehaviour
		{
		enum State
			{
			Flying,
			Idle
			}

		[SerializeField]
		Vector2 _idleDurationRange;

		Animator _animator;
		Transform _imageTransform;
		RectTransform _imageRT;
		RectTransform Companion;

		float _timer;
		float _currentIdleDuration;
		float _lastImagePositionX;

		State _state;

		static readonly Vector3 _leftDirection  = new Vector3 ( -1, 1, 1 );
		static readonly Vector3 _rightDirection = new Vector3( 1, 1, 1 );

		public void DestroyOldComp()
			{
			if( Companion != null )
				{
				// Only the instance is destroyed; the cached animator and image fields still refer
				// to it until the next companion finishes loading.
				Destroy( Companion.gameObject );
				}
			}

		public void CreateCompanionAsync( UnityAction onCompanionPressCallback, int compId )
			{
			var ctx = Contexts.sharedInstance.uI;
			// Completes in FinishCreatingNewCompanion, which receives the prefab and the press
			// callback passed through.
			ctx.GetCompanionUIAssetAsync( compId, FinishCreatingNewCompanion, onCompanionPressCallback );
			}

		void FinishCreatingNewCompanion( RectTransform compPrefab, UnityAction onCompanionPressCallback )
			{
			Companion = Instantiate( compPrefab );
			Companion.SetParent( transform );
			// Anchors to the full parent with zero size delta, a bottom-center pivot and unit
			// scale, so the companion fills this object whatever the prefab's own layout.
			Companion.anchorMin        = Vector2.zero;
			Companion.anchorMax        = Vector2.one;
			Companion.pivot            = new Vector2( 0.5f, 0 );
			Companion.localScale       = Vector3.one;
			Companion.anchoredPosition3D = Vector3.zero;
			Companion.sizeDelta     = Vector2.zero;

			_animator       = Companion.GetComponent<Animator>();
			// The first child is taken as the image that moves, flips and receives the button.
			_imageTransform       = Companion.GetChild( 0 );
			_timer                = 0f;
			_currentIdleDuration  = Random.Range( _idleDurationRange.x, _idleDurationRange.y );
			_state                = State.Idle;
			_lastImagePositionX   = _imageTransform.position.x;
			_imageRT = _imageTransform.GetComponent<RectTransform>();

			AddButtonToCharacter( onCompanionPressCallback );
			}

		void OnEnable()
			{
			// Assignment replaces any handler already set, so only the most recently enabled
			// behaviour gets the callback; disabling any instance clears it.
			UICompanionAnimatorEvents.OnStateFinished = ChangeStateToIdle;
			}

		void OnDisable()
			{
			UICompanionAnimatorEvents.OnStateFinished = null;
			}

		void Update()
			{
			if( Companion != null )
				{
				SetFaceDirection();
				CountDownToFlyAnimation();
				}
			}
		void LateUpdate()
			{
			if( Companion != null )
				{
				// Runs after animation, so the pin overrides animated positions whenever the state
				// is idle or the UIFly state is not playing.
				if ( _state == State.Idle || !_animator.GetCurrentAnimatorStateInfo( 0 ).IsName( "UIFly" ) )
					{
					_imageRT.anchoredPosition3D = new Vector3( -300, _imageRT.anchoredPosition3D.y, 0 );
					}
				}
			}
		void SetFaceDirection()
			{
			// Faces right when x did not decrease since the last frame and left otherwise; an x
			// scale of -1 mirrors the image.
			_imageTransform.localScale = _imageTransform.position.x >= _lastImagePositionX ? _rightDirection : _leftDirection;
			_lastImagePositionX        = _imageTransform.position.x;
			}

		void CountDownToFlyAnimation()
			{
			if ( _state == State.Idle )
				{
				_timer += Time.deltaTime;
				// Example: with a range of (3, 6) and a draw of 4, Fly triggers once idle frames
				// add up to 4 seconds, and the next duration is drawn immediately.
				if ( _timer >= _currentIdleDuration )
					{
					_animator.SetTrigger( "Fly" );
					_timer               = 0;
					_currentIdleDuration = Random.Range( _idleDurationRange.x, _idleDurationRange.y );
					_state               = State.Flying;
					_imageTransform.GetComponent<RectTransform>().anchoredPosition3D = new Vector3( -300, 0, 0 );
					}
				}
			}

		void ChangeStateToIdle()
			{
			// Clearing the trigger stops a pending Fly from restarting the animation.
			_animator.ResetTrigger( "Fly" );
			_state = State.Idle;
			}

		void AddButtonToCharacter( UnityAction onCompanionPressCallback )
			{
			var imageRec = _imageRT.gameObject;
			Button btn = imageRec.AddComponent<Button>();

			ColorBlock cb = btn.colors;
			// All tints are white so pressing never changes the image color.
			cb.disabledColor = cb.highlightedColor = cb.pressedColor = cb.normalColor = Color.white;
			btn.colors = cb;

			btn.onClick.AddListener(onCompanionPressCallback);
			}
		}
	}
