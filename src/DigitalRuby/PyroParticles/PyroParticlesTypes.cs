/*
 * Shared particle effect types: delegates that report where a fire projectile hit or which meteor
 * collided, a collision handler contract, and min/max ranges marked Serializable so Unity can
 * store and edit them.
 */
using System;
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public delegate void FireProjectileCollisionDelegate(FireProjectileScript script, Vector3 pos);

    public delegate void MeteorSwarmCollisionDelegate(MeteorSwarmScript script, GameObject meteor);

    public interface ICollisionHandler
    {
        void HandleCollision(GameObject obj, Collision c);
    }

    [Serializable]
    public struct RangeOfFloats
    {
        public float Minimum;
        public float Maximum;
    }

    [Serializable]
    public struct RangeOfIntegers
    {
        public int Minimum;
        public int Maximum;
    }
}
