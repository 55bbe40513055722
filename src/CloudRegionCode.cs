/// <summary>
/// A Photon cloud region, named as Photon names it. The number is the region's number on the wire
/// (MatchFoundResponseProto.BestRegion, PlayerRegionInfoProto.Region); none, 0, is no region chosen,
/// so the connection takes the best one.
/// </summary>
public enum CloudRegionCode
{
    none = 0,
    asia = 1
}
