/*
 * Each frame, sums the progress of every pending async request in the UI and game contexts and
 * runs the callback of any request that has finished. It publishes the average as the session's
 * PendingAsyncRequests value. Requests are cleared only once that average reaches 1, and then only
 * those whose operation reports done are stripped and flagged destroyed. With no requests the
 * reported progress is 1.
 */
using Entitas;
using UnityEngine;

namespace Selrolor.MinisRun {
	public class AsyncLoadSystem : IExecuteSystem {
		readonly GameContext gameContext;
		readonly StateContext stateContext;
		readonly UIContext uiContext;
		IGroup<GameEntity> gameAsyncRequestsGroup;
		IGroup<UIEntity> uiAsyncRequestsGroup;

		public AsyncLoadSystem( Contexts contexts) {
			this.gameContext = contexts.game;
			this.stateContext = contexts.state;
			this.uiContext = contexts.uI;
			gameAsyncRequestsGroup = gameContext.GetGroup(GameMatcher.AsyncRequest);
			uiAsyncRequestsGroup = uiContext.GetGroup(UIMatcher.AsyncRequest);
		}

		public void Execute() {
			float progress = 0f;
			var requestsAmount =  uiAsyncRequestsGroup.count + gameAsyncRequestsGroup.count;
			foreach (var request in uiAsyncRequestsGroup.GetEntities()) {
				progress += CheckUiRequest(request);
			}
			foreach (var request in gameAsyncRequestsGroup.GetEntities()) {
				progress += CheckGameRequest(request);
			}

			// For example, two requests at 0.5 and 1.0 give 1.5 / 2 = 0.75. With zero requests the
			// result is 1 rather than a division by zero, so an idle frame reads as fully loaded.
			progress = Mathf.Clamp01(requestsAmount>0 ? progress/ requestsAmount : 1f);
			
			if (progress >=1) {
				RemoveAllRequests();
			}
			
			stateContext.sessionEntity.ReplacePendingAsyncRequests(progress);
		}

		private float CheckUiRequest(UIEntity request) {
			var progress = request.asyncRequest.Request.progress;
			
			if (request.asyncRequest.Request.isDone && request.asyncRequest.callback != null) {
				request.asyncRequest.callback();
				// Nulling the callback keeps it from firing again on later frames, because a
				// finished request stays in its group until the overall average reaches 1.
				request.asyncRequest.callback = null;
			}

			return progress;
		}
		
		private float CheckGameRequest(GameEntity request) {
			var progress = request.asyncRequest.Request.progress;

			if (request.asyncRequest.Request.isDone && request.asyncRequest.callback != null) {
				request.asyncRequest.callback();
				request.asyncRequest.callback = null;
			}

			return progress;
		}

		private void RemoveAllRequests() {
			foreach (var ui in uiAsyncRequestsGroup.GetEntities()) {
				// Even once the average reaches 1, a request is removed only if its own operation
				// reports done.
				if (ui.asyncRequest.Request.isDone) {
					ui.RemoveAsyncRequest();
					ui.isDestroyed = true;
				}
			}

			foreach (var game in gameAsyncRequestsGroup.GetEntities()) {
				if (game.asyncRequest.Request.isDone) {
					game.RemoveAsyncRequest();
					game.isDestroyed = true;
				}
			}
		}
	}
}
