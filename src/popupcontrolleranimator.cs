/*
 * Sets the animator's "complete" bool to true whenever its state exits.
 */
using UnityEngine;

public class popupcontrolleranimator : StateMachineBehaviour {
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("complete", true);
	}
}
