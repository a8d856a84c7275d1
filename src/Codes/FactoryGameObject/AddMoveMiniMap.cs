using UnityEngine;

// Puts a marker that follows obj on the minimap (FactoryGameObject.AddMoveMiniMapEvent).
public delegate void AddMoveMiniMap(string id, GameObject obj, string spriteName, GameObject sprite);
