/*
 * Animator state behaviour that clears the "out" bool on entering, updating, moving in and leaving
 * its state, so the flag cannot stay set while that state runs.
 */
using UnityEngine;

public class coinscontroller : StateMachineBehaviour {

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{

		animator.SetBool ("out", false);
	}
	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("out", false);
	}
	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("out", false);
	}
	public override void OnStateMove(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.SetBool ("out", false);
	}
	public override void OnStateIK(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{

	}
}
