/*
 * Keeps the most recently awakened manager in a static instance, beside shared audio, volume and
 * hit particle.
 */
using UnityEngine;

public class GJ_GameManager : MonoBehaviour
{
    public static GJ_GameManager instance;
    public AudioSource audioSource;
    public float sfxVolume = 1.0f;
    public GameObject hitParticle;

    void Awake()
    {
        instance = this;
    }
}
