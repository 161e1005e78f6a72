/*
 * Keeps one instance across scene loads that moves AnimationEffect to each mouse press's world
 * point, restarts it there and hides it 0.8 s later.
 */
using UnityEngine;
public class TouchScreenEffect : MonoBehaviour {
	public GameObject AnimationEffect;


	void Awake(){
		if (FindObjectsOfType<TouchScreenEffect> ().Length > 1)
			Destroy (gameObject);

		DontDestroyOnLoad (gameObject);
	}

	void Start () {
		AnimationEffect.SetActive (false);
	}
	
	

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
							
			// Cancelling the pending hide from an earlier press gives each new press its full 0.8
			// s.
			CancelInvoke ();
			AnimationEffect.SetActive(false);
			Vector3 posicao = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// z is reset so the effect sits on the scene plane rather than at the camera's depth.
			posicao.z = 0;
			AnimationEffect.transform.position = posicao;
			AnimationEffect.SetActive(true);
			Invoke ("DesativarAnimacaoTouch",0.8f);
		} 
	}

	void DesativarAnimacaoTouch(){
		AnimationEffect.SetActive(false);
	}

}
