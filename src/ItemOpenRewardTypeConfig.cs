using System;

/// <summary>
/// Which reward card shows rewards of one kind.
/// </summary>
[Serializable]
public class ItemOpenRewardTypeConfig
{
    public InventoryItemType itemType;
    public OpenRewardItemBase openRewardItem;
}
