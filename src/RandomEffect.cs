/*
 * Plays one randomly chosen particle effect per interval. Awake stops every effect and builds a
 * Randomizer from 1 and the effect count. Update stops all effects once the interval has passed
 * and plays the one at the random result minus one.
 */
using UnityEngine;
using SelbeRio;
using SelbeRio.GameUtil;

public class RandomEffect : MonoBehaviour
{
    [SerializeField]
    public ParticleSystem[] effects;
    public float intervarlBetweenEffects = 1.0f;

    private float lastEffectTime;

    private Randomizer effectRandom;

    void Awake()
    {
        foreach (ParticleSystem e in effects)
        {
            e.Stop();
        }

        effectRandom = new Randomizer(1, effects.Length);

        lastEffectTime = Time.time; 
    }

    void Update()
    {
        // Strict comparison: with an interval of 1.0 the next effect starts only when more than a
        // second has passed.
        if (lastEffectTime + intervarlBetweenEffects < Time.time)
        {
            foreach (ParticleSystem e in effects)
            {
                e.Stop();
            }

            lastEffectTime = Time.time; 

            effects[effectRandom.getRandom(true) - 1].Play();
        }
    }
}
