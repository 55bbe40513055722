/// <summary>
/// Empty error type with no members, carrying no data.
/// </summary>
public class QuaritoError
{
}
