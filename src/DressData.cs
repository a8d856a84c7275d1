// Holds the Dress table "type" values (DressDataManager.GetDressIdType, goods subType of a dress).
public static class DressData
{
    // 0 rune, 1 skin, 2 wing in the Dress table.
    public enum Dress_types
    {
        Rune = 0,
        /// <summary>
        /// The Dress table's skin type (1) has no member here; only 0 and 2 are named.
        /// </summary>
        Wings = 2,
    }
}
