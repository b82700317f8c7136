/*
 * Pre-simulates the attached particle emitter at startup for iterations × stepSize seconds, 50 by
 * default (500 × 0.1).
 */
using System;
using UnityEngine;

[Serializable]
public class ParticleWarmUp : MonoBehaviour
{
    public int iterations = 500;
    public float stepSize = 0.1f;

    public void Start()
    {
        for (int i = 0; i < iterations; i++)
            particleEmitter.Simulate(stepSize);
    }

    public void Main()
    {
    }
}
