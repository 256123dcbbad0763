using UnityEngine;
using SelbeRio;
using SelbeRio.GameUtil;

public class RandomEffect : MonoBehaviour
{
    [SerializeField]
    public ParticleSystem[] effects;
    public float intervarlBetweenEffects = 1.0f;

    private float lastEffect;

    private Randomizer effectRandom;

    void Awake()
    {
        foreach (ParticleSystem e in effects)
        {
            e.Stop();
        }

        effectRandom = new Randomizer(1, effects.Length);

        lastEffect = Time.time; 
    }

    void Update()
    {
        if (lastEffect + intervarlBetweenEffects < Time.time)
        {
            foreach (ParticleSystem e in effects)
            {
                e.Stop();
            }

            lastEffect = Time.time; 

            effects[effectRandom.getRandom(true) - 1].Play();
        }
    }
}
