/// <summary>
/// Something that takes part in cancelling a match being loaded or watched: told to cancel, then
/// asked until it reports its cleanup done.
/// </summary>
public interface ICancelCommandListener
{
    void InvokeCancelCommand(bool forceDisconnect = true);
    bool IsDoneCancel();
}
