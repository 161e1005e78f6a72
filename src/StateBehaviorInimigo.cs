/*
 * While the animator stays in this state, moves the object one unit per second along its local
 * negative x axis.
 */
using UnityEngine;

public class StateBehaviorInimigo : StateMachineBehaviour {

    override public void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.gameObject.transform.Translate(Vector3.right * -1.0f * Time.deltaTime,Space.Self);
    }


}
