/*
 * Serializable struct holding a user's profile cosmetic items grouped by profile type, where a
 * null or empty map counts as empty. Because it is a struct, its methods change the copy they are
 * called on, and SetDefault returns that copy after creating or clearing the map.
 */
using System;
using System.Collections.Generic;
using Quarito.ThetaDataAPI;

[Serializable]
public struct CosmeticProfileUserDataModel : ICustomDefaultable<CosmeticProfileUserDataModel>
{
    public Dictionary<CosmeticProfileType, List<CosmeticProfileItem>> UserCosmeticProfileItems => _userCosmeticProfileItems;


    private Dictionary<CosmeticProfileType, List<CosmeticProfileItem>> _userCosmeticProfileItems;

    public bool IsEmpty()
    {
        return _userCosmeticProfileItems == null || _userCosmeticProfileItems.Count == 0;
    }

    public CosmeticProfileUserDataModel SetDefault()
    {
        if (_userCosmeticProfileItems == null)
        {
            _userCosmeticProfileItems = new Dictionary<CosmeticProfileType, List<CosmeticProfileItem>>();
        }
        else
        {
            // Clearing empties the existing map in place, so any other holder of the same
            // dictionary sees it emptied too.
            _userCosmeticProfileItems.Clear(); 
        }
        return this; 
    }


    public void SetListCosmeticProfileItems(Dictionary<CosmeticProfileType, List<CosmeticProfileItem>> inDicItems)
    {
        // Stores the given dictionary by reference, not as a copy; passing null makes the model
        // count as empty.
        _userCosmeticProfileItems = inDicItems;
    }

    public void AddCosmeticProfileSingleItem(CosmeticProfileType type, CosmeticProfileItem item)
    {
        // Creates the map on demand so items can be added to a default struct.
        if (_userCosmeticProfileItems == null)
        {
            SetDefault();
        }

        // The first item of a type creates its list; later items, duplicates included, are
        // appended.
        if (!_userCosmeticProfileItems.TryGetValue(type, out var items))
        {
            items = new List<CosmeticProfileItem>();
            items.Add(item);
            _userCosmeticProfileItems[type] = items;
            return;
        }

        items.Add(item);
    }
}
