/// <summary>
/// The error a backend call reports: a WSErrorCode value and the server's message.
/// </summary>
public class QuaritoResponseError : QuaritoError
{
    public int Code;
    public string Message;

    public QuaritoResponseError(int code, string message)
    {
        Code = code;
        Message = message;
    }

    public override string ToString()
    {
        return $"{(WSErrorCode)Code} ({Code}): {Message}";
    }
}
