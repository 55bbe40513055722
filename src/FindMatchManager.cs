/// <summary>
/// Singleton component whose Awake only runs the base MonoSingleton setup.
/// </summary>
public class FindMatchManager : MonoSingleton<FindMatchManager>
{
    protected override void Awake()
    {
        base.Awake();
    }
}
