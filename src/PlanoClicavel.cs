/*
 * Sets clicou when a mouse press or the newest touch begins and clears it in LateUpdate, so the
 * flag lasts one frame at most. Start registers the static instance.
 */
using UnityEngine;
using Quametra;

public class PlanoClicavel : QuametraBehaviour {
	public bool clicou;
	static PlanoClicavel _plano;
	public override void Start ()
	{
		base.Start ();
		_plano = this;
	}

	void Update(){
		if(Input.touchCount > 0){
			if(Input.GetTouch(Input.touchCount - 1).phase == TouchPhase.Began){
				clicou = true;	
			}
		}
		if (Input.GetMouseButtonDown (0)) {
			clicou = true;
		}
	}
	public override void LateUpdate ()
	{
		base.LateUpdate ();
		clicou = false;
	}
	public static PlanoClicavel GetInstance(){
		return _plano;
	}
}
