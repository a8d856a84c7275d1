using UnityEngine;

// Called by ResourceManager with the instance it made (null if the asset is missing) and the caller's data.
public delegate void LoadResourceAndInstantiateFinish(GameObject obj, params object[] data);
