using UnityEngine;

// Puts a fixed marker on the minimap (FactoryGameObject.AddMiniMapEvent).
public delegate void AddMiniMap(float x, float z, string id, MiniItemType itemType, GameObject sprite);
