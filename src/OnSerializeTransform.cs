// --------------------------------------------------------------------------------------------------------------------
// <summary>
//   This enum controls how "PhotonTransformView" serializes Transforms.
// </summary>
// --------------------------------------------------------------------------------------------------------------------

/// <summary>
/// This enum controls how PhotonTransformView serializes Transforms.
/// </summary>
public enum OnSerializeTransform
{
    /// <summary>Only the position gets sent. No rotation or scale.</summary>
    OnlyPosition = 0,
    /// <summary>Only the rotation gets sent. No movement or scale.</summary>
    OnlyRotation = 1,
    /// <summary>Only the scale gets sent. No position or rotation.</summary>
    OnlyScale = 2,
    /// <summary>Position and rotation of the Transform get sent.</summary>
    PositionAndRotation = 3,
    /// <summary>Position, rotation and scale of the Transform get sent.</summary>
    All = 4,
}
