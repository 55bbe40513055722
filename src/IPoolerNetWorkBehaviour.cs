/// <summary>
/// A lobby character part that gives its pooled objects back when the character's network object
/// despawns.
/// </summary>
public interface IPoolerNetWorkBehaviour
{
    void OnNetWorkBehaviourDespawn();
}
