using System;

// Marks a view class with its UI_SkinID and UI_AssetLocalStoreID (as ints).
[AttributeUsage(AttributeTargets.Class)]
public class ViewAttribute : Attribute
{
    public ViewAttribute(int skinId, int localStoreId)
    {
        SkinId = skinId;
        LocalStoreId = localStoreId;
    }

    public int SkinId { get; private set; }

    public int LocalStoreId { get; private set; }
}
