using UnityEngine;

/// <summary>
/// ReadOnly attribute.
/// </summary>
public class ReadOnlyAttribute : PropertyAttribute { }
