/*
 * Lets other code force the button's visual state by integer, unless not interactable.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Quametra.UI.Button {
	public class ButtonQuametra : UnityEngine.UI.Button {

		public void SetPressed(int state) {
			if(interactable){
				DoStateTransition((SelectionState)state, true);
			}
		}


	}
}
