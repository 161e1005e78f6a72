/*
 * Inspector data for one spawn pacing profile that SpawnerEnemy picks at random from its list.
 * TempoMinimo and TempoMaximo bound the random delay between spawns, ModificadorVelocidade scales
 * enemy minimum speed outside infinite mode, and TempoWaveSetting is how long the profile stays
 * before another is drawn.
 */
using UnityEngine;

public class WaveSetting : MonoBehaviour
{
    [SerializeField]
    private int totalEnemys;
    [SerializeField]
    private float tempoMinimo;
    [SerializeField]
    private float tempoMaximo;
    [SerializeField]
    private float modificadorVelocidade;
    [Header("Tempo para se manter Nesta Wave Setting")]
    [SerializeField]
    private float tempoWaveSetting;

    public int TotalEnemys { get => totalEnemys; set => totalEnemys = value; }
    public float TempoMinimo { get => tempoMinimo; set => tempoMinimo = value; }
    public float TempoMaximo { get => tempoMaximo; set => tempoMaximo = value; }
    public float ModificadorVelocidade { get => modificadorVelocidade; set => modificadorVelocidade = value; }
    public float TempoWaveSetting { get => tempoWaveSetting; set => tempoWaveSetting = value; }
}
