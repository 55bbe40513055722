/// <summary>
/// The assets a cosmetic config loads for showing its cosmetic.
/// </summary>
public interface ICosmeticResource
{
}
