/// <summary>
/// Creates data models in their default state.
/// </summary>
public static class DataCreatorUtils
{
    public static T CreateDefaultInstance<T>() where T : ICustomDefaultable<T>, new()
    {
        return new T().SetDefault();
    }
}
