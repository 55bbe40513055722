// Stand-in for the Quantum SDK's and the game simulation's smaller namespaces that src imports:
// Quantum.Prototypes (the prototype data the dolly-path setup writes) and Quantum.Task (imported by
// two analytics scripts; nothing in it is read, TaskContext only makes the namespace exist).
using System;
using Photon.Deterministic;

namespace Quantum.Prototypes
{
    [Serializable]
    public class DollyPathWayPoint_Prototype
    {
        public FPVector3 position;
        public FPVector3 tangent;
        public FP roll;
    }

    [Serializable]
    public class DollyPathComp_Prototype
    {
        public int resolution;
        public DollyPathWayPoint_Prototype[] waypoints = new DollyPathWayPoint_Prototype[0];
        public FP[] distanceToPos = new FP[0];
        public FP[] posToDistance = new FP[0];
        public int cachedSampleSteps;
        public FP pathLength;
        public FP cachedPosStepSize;
        public FP cachedDistanceStepSize;
        public FPVector3 startPointPosition;
        /// <summary>Euler angles in degrees.</summary>
        public FPVector3 startRotation;
    }
}

namespace Quantum.Task
{
    /// <summary>The simulation's task context (not used by the views).</summary>
    public sealed class TaskContext
    {
    }
}
