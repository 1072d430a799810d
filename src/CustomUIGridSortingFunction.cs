using UnityEngine;

/// <summary>
/// Orders two children of a UIGrid as a comparison does: negative when a comes first, 0 when equal,
/// positive when b comes first.
/// </summary>
public delegate int CustomUIGridSortingFunction(Transform a, Transform b);
