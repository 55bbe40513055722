// What FishNet's weaver adds to the replicate and reconcile data at build time: the tick each one is
// for, which GeneratedWriters___FN writes with it.

public partial struct PlayerInputData
{
    public uint Generated___Tick;
}

public partial class CharacterMovement
{
    public partial struct ReconcileData
    {
        public uint Generated___Tick;
    }
}
