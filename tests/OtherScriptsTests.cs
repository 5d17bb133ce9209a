/*
 * Runs two small scripts without the menu: a spinner over sixty frames, and the animator state
 * callbacks on a bare Animator. The assembly attribute below disables parallel runs for every test
 * class, because they share PlayerPrefs, statics and the loaded scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Tests share the engine's static state (PlayerPrefs, the scripts' statics, the loaded scene).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class OtherScriptsTests {

	[Fact]
	public void RotatereffectSpinsFifteenDegreesASecondAboutItsOwnZ() {
		// A fresh empty scene and a zero-length frame give the spinner a clean start.
		SceneManager.LoadScene("empty");
		Engine.Frame(0f);
		GameObject wheel = new GameObject("wheel");
		wheel.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		wheel.AddComponent<rotatereffect>();
		for (int i = 0; i < 60; i++) {
			Engine.Frame(1f / 60);
		}
		// Sixty frames of 1/60 make one second. The expected 15-degree turn is applied on the
		// right, which is a turn about the wheel's own Z axis.
		Quaternion expected = Quaternion.Euler(90f, 0f, 0f) * Quaternion.Euler(0f, 0f, 15f);
		Quaternion actual = wheel.transform.rotation;
		// The components are compared with a 1e-4 tolerance because of float error in the
		// accumulated rotation.
		Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { actual.x, actual.y, actual.z, actual.w }, (a, b) => System.Math.Abs(a - b) < 1e-4f);
	}

	[Fact]
	public void CoinscontrollerClearsOutOnEveryStateCallbackAndPopupSetsCompleteOnExit() {
		Animator animator = new GameObject("popup").AddComponent<Animator>();
		coinscontroller coins = new coinscontroller();
		// Each of the four callbacks is tested after re-setting "out" to true, so each one must
		// clear it on its own.
		System.Action<Animator, AnimatorStateInfo, int>[] callbacks = { coins.OnStateEnter, coins.OnStateUpdate, coins.OnStateMove, coins.OnStateExit };
		foreach (var callback in callbacks) {
			animator.SetBool("out", true);
			callback(animator, new AnimatorStateInfo(), 0);
			Assert.False(animator.GetBool("out"));
		}
		new popupcontrolleranimator().OnStateExit(animator, new AnimatorStateInfo(), 0);
		Assert.True(animator.GetBool("complete"));
	}
}
