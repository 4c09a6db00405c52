/*
 * Runs a wrap-around year picker for an age gate. Each frame Update takes the Year of the row
 * closest to the canvas height as the selection. SetYearForElement then relabels every row from
 * the row at sorted index MIDDLE_YEAR_SIBLING, and YearToSet maps each offset onto a ring of years
 * that contains one empty "----" slot. Holding an arrow button pushes the scroll rect, and
 * OnOkClicked posts the chosen year on a state entity.
 */
using System;
using System.Linq;
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Selrolor.MinisRun
	{
	public class AgeGateScreen : BaseDialog
		{
		[SerializeField] private InfiniteScroll infiniteScroll;

		[SerializeField] private ScrollRect scrollRect;

		[SerializeField] private AgeGateYear[] years;

		[SerializeField] private Button confirmButton;

		[SerializeField] private GameObject confitmNotActive;

		[SerializeField] private HoldableButton upArrowButton;

		[SerializeField] private HoldableButton downArrowButton;

		private float canvasPosition;

		private const int MIDDLE_YEAR_SIBLING = 3;

		private const int NO_YEAR_NUMBER = -1;

		private const int MINIMUM_YEAR = 1900;

		private const int MIDDLE_YEAR  = 2000;
		/// <summary>
		/// Read once when the instance is created, so the top of the range is the current year at
		/// that moment.
		/// </summary>
		private       int MAXIMUM_YEAR = DateTime.Today.Year;

		private int currentSelectedYear = NO_YEAR_NUMBER;

		public bool IsAgeSelected => currentSelectedYear != NO_YEAR_NUMBER;

		private StateContext stateContext => Contexts.sharedInstance.state;
		public override ScreenId Id    => ScreenId.AgeGateScreen;

		public void OnUpArrow()
			{
			// Each hold callback resets the velocity to 500 upward rather than adding to it.
			scrollRect.velocity = Vector2.up * 500;
			}

		public void OnDownArrow()
			{
			scrollRect.velocity = -Vector2.up * 500;
			}

		public void OnOkClicked()
			{
			// Nothing is posted while the empty slot is the selection.
			if ( currentSelectedYear == -1 ) return;

			var gateEvent = stateContext.CreateEntity();
			gateEvent.AddValvaTorAgeGateSelected( currentSelectedYear );
			}

		public void PrivacyAndPolicyClicked()
			{
			stateContext.CreateEntity().isOpenPrivacyUrl = true;
			stateContext.CreateEntity().isPrivacyAndLegalClickedEventToBeSent = true;
			}

		void OnEnable()
			{
			var canvas = GetComponentInParent<Canvas>();
			// Reference height that Update measures rows against; it is 0 when there is no parent
			// canvas.
			canvasPosition = canvas == null ? 0 : canvas.transform.position.y;

			infiniteScroll.OnElementMovedInList += SetYearForElement;

			upArrowButton.onHold.AddListener( OnUpArrow );
			downArrowButton.onHold.AddListener( OnDownArrow );
			}

		private void Start()
			{
			// With currentSelectedYear still -1 here, the fourth row from the top gets the empty
			// slot. Rows above it show 2000, 2001, 2002 going up, and rows below show 1999, 1998
			// and so on.
			var sorted = years.OrderByDescending( x => x.transform.position.y ).ToList();
			for ( int i = 0; i < sorted.Count(); i++ )
				{
				sorted[i].Offset = 0.3653564f;
				sorted[i].Year   = YearToSet( currentSelectedYear, MIDDLE_YEAR_SIBLING - i );
				}

			//PrivacyAndPolicy
			Transform privacyAndPoicyTransform = transform.Find( "Container/Panel/PrivacyAndPolicy/Text" );
			if ( privacyAndPoicyTransform )
				privacyAndPoicyTransform.gameObject.SetActive( false );
			}

		void OnDisable()
			{
			infiniteScroll.OnElementMovedInList -= SetYearForElement;
			upArrowButton.onHold.RemoveAllListeners();
			downArrowButton.onHold.RemoveAllListeners();
			}

		private void Update()
			{
			int previous = currentSelectedYear;
			// The nearest row wins; if that row shows the empty slot, the selection becomes -1
			// again, and the confirm button is hidden below.
			currentSelectedYear = years.OrderBy( x => Mathf.Abs( x.transform.position.y - canvasPosition ) ).First().Year;

			if ( previous != currentSelectedYear )
				stateContext.CreateEntity().AddPlaySoundEffect( "scroll" );

			// The argument is ignored; relabeling every frame keeps row texts consecutive after
			// the infinite scroll moves elements.
			SetYearForElement( transform );

			confirmButton.gameObject.SetActive( ! ( currentSelectedYear == -1 ) );
			confitmNotActive.SetActive( currentSelectedYear == -1 );
			}

		private void SetYearForElement( Transform yearElement )
			{
			var sorted = years.OrderByDescending( x => x.transform.position.y ).ToList();
			// The year on the fourth row from the top anchors the relabeling, so a row moved to
			// the other end gets the next year in sequence.
			int currentYear = sorted[MIDDLE_YEAR_SIBLING].Year;
			for ( var i = 0; i < sorted.Count; i++ )
				{
				sorted[i].Year = YearToSet( currentYear, MIDDLE_YEAR_SIBLING - i );
				}
			}

		private int YearToSet( int currentYear, int offset )
			{
			int year = -1;
			// Years from 2000 up are shifted by one to leave room for the empty slot at 2000. For
			// example, current 2000 with offset 0 gives requested 2001, which is shown as 2000.
			if ( currentYear >= MIDDLE_YEAR ) currentYear += 1;
			int requestedYear = currentYear == -1 ? MIDDLE_YEAR : currentYear;
			requestedYear += offset;
			if ( requestedYear == MIDDLE_YEAR )
				{
				year = -1;
				}
			else if ( requestedYear > MIDDLE_YEAR )
				{
				year = requestedYear - 1;
				if ( year > MAXIMUM_YEAR )
					year = MINIMUM_YEAR + ( requestedYear - MAXIMUM_YEAR - 1 ) - 1;
				}
			else if ( requestedYear < MIDDLE_YEAR )
				{
				year = requestedYear;
				if ( year < MINIMUM_YEAR )
					year = MAXIMUM_YEAR + 1 - Mathf.Abs( requestedYear - MINIMUM_YEAR );
				}

			return year;
			}
		}
	}
