using UnityEngine;
// note: here we need to use a "public enum" outside the script class

// (for it not to be a sub-element of the class)
public enum LightShaftsShadowmapMode {

    /// <summary>
    /// Serialized as an integer index, so Dynamic is 0 and Static is 1; reordering changes saved
    /// settings.
    /// </summary>
    Dynamic,
    Static
}
