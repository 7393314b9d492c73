/*
 * Serializable pairing of a Transform with an integer indicator id.
 */
using System;
using UnityEngine;
namespace Ralnetia
{
    [Serializable]
    public class FixedTarget
    {
        public Transform target;
        public int indicatorID;
    }
}
