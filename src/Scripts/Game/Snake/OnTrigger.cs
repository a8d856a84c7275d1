using UnityEngine;

// Called by SnakeCollider when the snake head enters or leaves a collider.
public delegate void OnTrigger(Collider collision);
