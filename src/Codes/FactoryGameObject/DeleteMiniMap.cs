// Removes a minimap marker (FactoryGameObject.DeleteMiniMapEvent).
public delegate void DeleteMiniMap(string id);
