/*
 * Compares the camera's x each physics step with its previous value. Moving right, once the
 * rightmost block is behind the camera, ModularBlocks moves the blocks with direction 1.
 * Otherwise, including when the camera has not moved, once the leftmost block is ahead of it they
 * move with direction -1.
 */
using UnityEngine;

[RequireComponent(typeof(ModularBlocks))]
public class ScrollingBackground : MonoBehaviour {

	private Transform cameraTransform;
	private int posicaoEmQueMoveuBlocos;
	private Vector3 lastPosition;
	private ModularBlocks mb;

	void Start () {
		mb = GetComponent<ModularBlocks> ();
		cameraTransform = Camera.main.transform;
		lastPosition = cameraTransform.position;
	}
	
	void FixedUpdate () {
		
		if (estaIndoEmQualDirecao ()) {
			if (mb.BlocoMaisDistanteRight.position.x < cameraTransform.position.x)
				scrollRight ();
		} else if (mb.BlocoMaisDistanteLeft.position.x > cameraTransform.position.x) {
			scrollLeft ();
		}
		lastPosition = cameraTransform.position;

	}

	bool estaIndoEmQualDirecao(){
		return lastPosition.x < cameraTransform.position.x;
	}

	void scrollRight(){
		mb.moverBlocosNovaPosicao (cameraTransform, 1);
	}

	void scrollLeft(){
		mb.moverBlocosNovaPosicao (cameraTransform, -1);
	}
}
