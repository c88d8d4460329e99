// Stand-in for the Unity engine: time, random numbers, math, the log and sound without audio output.
using System;

namespace UnityEngine
{
    public static class Time
    {
        // Each frame is one physics step
        public static float deltaTime = 0.02f;
        public static float fixedDeltaTime = 0.02f;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // Both ends included
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (maxInclusive - minInclusive) * random.Next(int.MaxValue) / (int.MaxValue - 1f);
        // Max left out
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180 / MathF.PI;
        public static float Atan(float f) => MathF.Atan(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void PlayOneShot(AudioClip clip) => isPlaying = true;
    }
}
