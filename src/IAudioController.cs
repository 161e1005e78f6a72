/*
 * Declares setters that apply a music or effect volume to given AudioSource arrays, plus read-only
 * getters for both current volumes.
 */
using UnityEngine;

public interface IAudioController  {
    void definirVolumeMusica(float volume, AudioSource[] fontes);
    void definirVolumeEffect(float volume, AudioSource[] fontes);

    float VolumeMusica
    {
        get;
        
    }
    float VolumeEffectSounds
    {
        get;
        
    }
}
