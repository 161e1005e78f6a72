/*
 * Moves the camera toward the player along x only, keeping its own y and z. It starts following
 * once the 2D distance reaches distanciaParaSeguir and keeps going until it is within 0.5 units.
 * The player transform is looked up each frame until one is found.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    [Header("Informações para a camera seguir o jogador")]
    [SerializeField] private Transform Player;
    /// <summary>
    /// Keeps the camera moving after the distance drops below distanciaParaSeguir, so it settles
    /// close to the player instead of stopping at the threshold.
    /// </summary>
    private bool movendo;
    [SerializeField][Range(1, 5)] private float distanciaParaSeguir = 2.0f;
    [SerializeField] private float speed = 2.0f;

    void Start()
    {
        
    }

    void Update()
    {
        recuperarPlayer();
        moverCamera();
    }

    private void moverCamera()
    {
        if (Vector2.Distance(transform.position, Player.position) >= distanciaParaSeguir || movendo)
        {
            movendo = true;
            if (Vector2.Distance(transform.position, Player.position) <= 0.5f)
            {
                // The step below still runs on this frame; the camera stops from the next frame
                // on.
                movendo = false;
            }
            Vector3 novaPosicao = Vector2.MoveTowards(transform.position, Player.position, speed*Time.deltaTime);
            novaPosicao.y = transform.position.y;
            novaPosicao.z = transform.position.z;
            transform.position = novaPosicao;

        }
    }

    private void recuperarPlayer()
    {
        if (Player == null)
        {
            Player = GameObject.FindGameObjectWithTag("GameController").GetComponentInChildren<ControladorIdol>().getIdol().transform;
        }
    }
}
