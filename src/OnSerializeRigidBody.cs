// --------------------------------------------------------------------------------------------------------------------
// <summary>
//   This enum controls how "PhotonRigidbodyView" and "PhotonRigidbody2DView" components serialize the physics engine's values.
// </summary>
// --------------------------------------------------------------------------------------------------------------------


/// <summary>
/// This enum controls how PhotonRigidbodyView and PhotonRigidbody2DView components serialize the physics engine's values.
/// </summary>
public enum OnSerializeRigidBody
{
    /// <summary>When this option is set, only the velocity gets sent. No rotation.</summary>
    OnlyVelocity = 0,
    /// <summary>When this option is set, only the angular velocity gets sent. No movement, just rotation.</summary>
    OnlyAngularVelocity = 1,
    /// <summary>When this option is set, all physics values (velocity and angular velocity) are synchronized.</summary>
    All = 2,
}
