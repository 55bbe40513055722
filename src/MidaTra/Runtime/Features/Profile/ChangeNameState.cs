/*
 * Result of a profile name change: None, Failed or Completed, with None as the default 0.
 */
namespace MidaTra.Runtime.Features.Profile
{
    public enum ChangeNameState
    {
        None,
        Failed,
        Completed
    }
}
