/// <summary>
/// A data model that knows when it holds nothing and how to reset itself to its defaults.
/// </summary>
public interface ICustomDefaultable<T>
{
    bool IsEmpty();

    /// <summary>
    /// Returns the model with its default values; a struct returns the changed copy.
    /// </summary>
    T SetDefault();
}
