/*
 * Copies a Cinemachine path into the Quantum EntityComponentDollyPathComp prototype so the
 * simulation can follow the same path with fixed-point math. OnValidate rebuilds the path's
 * distance cache. GetPrivateProperty then reads that cache out of CinemachinePathBase by
 * reflection into the serialized fields. SetDataForDollyCartComp converts those fields, the
 * waypoints and the path's start transform into FP values on the prototype. The steps must run in
 * that order, because the prototype is filled from the fields the reflection step has just set.
 */
using System.Reflection;using Cinemachine;
using Quantum.Prototypes;
using Quantum;
using UnityEngine;

[RequireComponent(typeof(EntityComponentDollyPathComp))]
[RequireComponent(typeof(CinemachinePath))]
public class QuantumDollyCartSetup : MonoBehaviour
{
    [SerializeField]
    private CinemachinePath cinemachinePath;
    /// <summary>
    /// These are copies of CinemachinePathBase's private distance cache, serialized so the copied
    /// values show in the inspector.
    /// </summary>
    [SerializeField]
    private float[] m_DistanceToPos;
    
    [SerializeField]
    private float[] m_PosToDistance;
    
    [SerializeField]
    private int m_CachedSampleSteps;
    [SerializeField]
    private float m_PathLength;
    
    [SerializeField]
    private float m_cachedPosStepSize;
    
    [SerializeField]
    private float m_cachedDistanceStepSize;
    
    public void GetPrivateProperty()
    {
        BindingFlags bindingFlags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        
        // Each string must match a Cinemachine private field name exactly; an unmatched name makes
        // GetField return null, and the GetValue call after it then throws.
        FieldInfo m_DistanceToPos_FieldInfo = typeof(CinemachinePathBase).GetField("m_DistanceToPos", bindingFlags);
        m_DistanceToPos = m_DistanceToPos_FieldInfo.GetValue(cinemachinePath) as float[];
        
        FieldInfo m_PosToDistance_FieldInfo = typeof(CinemachinePathBase).GetField("m_PosToDistance", bindingFlags);
        m_PosToDistance = m_PosToDistance_FieldInfo.GetValue(cinemachinePath) as float[];

        FieldInfo m_CachedSampleSteps_Info = typeof(CinemachinePathBase).GetField("m_CachedSampleSteps", bindingFlags);
        // GetValue returns a boxed object, so this cast unboxes it and must match the field's
        // exact type.
        m_CachedSampleSteps = (int)m_CachedSampleSteps_Info.GetValue(cinemachinePath);
        
        FieldInfo m_PathLength_Info = typeof(CinemachinePathBase).GetField("m_PathLength", bindingFlags);
        m_PathLength = (float)m_PathLength_Info.GetValue(cinemachinePath);
        
        FieldInfo m_cachedPosStepSize_Info = typeof(CinemachinePathBase).GetField("m_cachedPosStepSize", bindingFlags);
        m_cachedPosStepSize = (float)m_cachedPosStepSize_Info.GetValue(cinemachinePath);
        
        FieldInfo m_cachedDistanceStepSize_Info = typeof(CinemachinePathBase).GetField("m_cachedDistanceStepSize", bindingFlags);
        m_cachedDistanceStepSize = (float)m_cachedDistanceStepSize_Info.GetValue(cinemachinePath);
    }

    /// <summary>
    /// The context-menu entry lets the same copy run on demand from the component's inspector menu.
    /// </summary>
    [ContextMenu("TestGetPrivateProperty")]
    public void OnValidate()
    {
        // Invalidating the cache and then reading PathLength makes Cinemachine resample the path,
        // so the cache fields read next are current.
        cinemachinePath.InvalidateDistanceCache();
        float pathLength = cinemachinePath.PathLength;
        GetPrivateProperty();
        SetDataForDollyCartComp();
    }

    private void SetDataForDollyCartComp()
    {
        EntityComponentDollyPathComp dollyCartComp = GetComponent<EntityComponentDollyPathComp>();
        if (!dollyCartComp)
        {
            Debug.LogError("Doesnot have EntityComponentDollyPathComp");
            return;
        }

        dollyCartComp.Prototype.resolution = cinemachinePath.m_Resolution;
        // The array is rebuilt on each call, so its length always equals the path's waypoint
        // count; for example, three waypoints give three prototypes.
        dollyCartComp.Prototype.waypoints = new DollyPathWayPoint_Prototype[cinemachinePath.m_Waypoints.Length];
        for (int i = 0; i < cinemachinePath.m_Waypoints.Length; i++)
        {
            var waypoint = cinemachinePath.m_Waypoints[i];
            dollyCartComp.Prototype.waypoints[i] = new DollyPathWayPoint_Prototype()
            {
                position = waypoint.position.ToFPVector3(),
                tangent = waypoint.tangent.ToFPVector3(),
                roll = waypoint.roll.ToFP()
            };
        }
        
        // Each cached float is converted element by element, and each FP array takes the length of
        // the reflected array it copies.
        dollyCartComp.Prototype.distanceToPos = new Photon.Deterministic.FP[m_DistanceToPos.Length];
        for (int i = 0; i < m_DistanceToPos.Length; i++)
        {
            dollyCartComp.Prototype.distanceToPos[i] = m_DistanceToPos[i].ToFP();
        }
        dollyCartComp.Prototype.posToDistance = new Photon.Deterministic.FP[m_PosToDistance.Length];
        for (int i = 0; i < m_PosToDistance.Length; i++)
        {
            dollyCartComp.Prototype.posToDistance[i] = m_PosToDistance[i].ToFP();
        }
        
        dollyCartComp.Prototype.cachedSampleSteps = m_CachedSampleSteps;
        dollyCartComp.Prototype.pathLength = m_PathLength.ToFP();
        dollyCartComp.Prototype.cachedPosStepSize = m_cachedPosStepSize.ToFP();
        dollyCartComp.Prototype.cachedDistanceStepSize = m_cachedDistanceStepSize.ToFP();
        
        dollyCartComp.Prototype.startPointPosition = cinemachinePath.transform.position.ToFPVector3();
        // The rotation is stored as Euler angles taken from the FP quaternion.
        dollyCartComp.Prototype.startRotation = cinemachinePath.transform.rotation.ToFPQuaternion().AsEuler;
    }
}
