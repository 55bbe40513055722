using UnityEngine;

#if API_DEBUG || DEBUG
#endif

public class StaticColliderIDForEntity : MapDataBakerCallback
{
    public override void OnUnityBake(MapData data)
    {
    }

    private void UpdateID(ref StaticColliderId staticColliderId)
    {
    }

    private void UpdateID(ref EntityComponentStaticColliderIdContainer containerComp)
    {
    }

    private void UpdateID(ref EntityComponentStaticColliderId StaticIDComp)
    {
    }
        

    private int GetStaticColliderID(int InstanceID)
    {
        return -1;
    }

    public override void OnBeforeBake(MapData data)
    {
    }

    public override void OnBake(MapData data)
    {
    }
}
