/*
 * Tracks whether the pointer is over this UI element and clears PlanoClicavel's click flag on a
 * mouse press there, so the press is not treated as a gameplay click.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class RemoveClicado : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler{
	bool _dentroElemento;
	void Update(){

		if (Input.GetMouseButtonDown (0) && _dentroElemento) {
			PlanoClicavel.GetInstance ().clicou = false;
		}
	}

	public void OnPointerEnter (PointerEventData eventData){
		_dentroElemento = true;
	}

	public void OnPointerExit (PointerEventData eventData){
		_dentroElemento = false;
	}

	void OnDisable(){
		_dentroElemento = false;
	}
}
