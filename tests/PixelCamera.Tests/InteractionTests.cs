/*
 * Checks that a screen point is refused for interaction while the event system reports an object
 * under the pointer, and that disabling the event-systems checker lets that point through again.
 * Each test gets a fresh event system from the constructor.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Rotorz.PixelCameraKit.Tests
{
	public class InteractionTests : SceneTest
	{
		private readonly EventSystem _eventSystem;

		public InteractionTests()
		{
			_eventSystem = Create("EventSystem").AddComponent<EventSystem>();
		}

		[Fact]
		public void NoInteractionWhilePointerIsOverUI()
		{
			Create("Checker").AddComponent<UIInteractivePointChecker>();
			var point = new Vector2(10f, 10f);

			// Nothing is under the pointer yet, so the later false result comes only from setting
			// objectUnderPointer.
			Assert.True(InteractivePointChecker.CanInteractWithScreenPoint(point));
			_eventSystem.objectUnderPointer = Create("Button");
			Assert.False(InteractivePointChecker.CanInteractWithScreenPoint(point));
		}

		[Fact]
		public void EventSystemsCheckerServesWhileEnabledThenAllAreAllowed()
		{
			var checker = Create("Checker").AddComponent<EventSystemsInteractivePointChecker>();
			_eventSystem.objectUnderPointer = Create("Button");
			var point = new Vector2(10f, 10f);

			// Adding the component alone makes it the current checker, with no registration call.
			Assert.Same(checker, InteractivePointChecker.Current);
			Assert.False(InteractivePointChecker.CanInteractWithScreenPoint(point));

			checker.enabled = false;
			Assert.True(InteractivePointChecker.CanInteractWithScreenPoint(point));
		}
	}
}
