// ----------------------------------------------------------------------------
// <summary>
//   The cloud server regions for PUN/Photon Cloud.
// </summary>
// ----------------------------------------------------------------------------

public enum CloudServerRegion
{
    /// <summary>
    /// Values are explicit and EU is 0, so default(CloudServerRegion) is EU.
    /// </summary>
    EU = 0,
    US = 1,
    Asia = 2,
    Japan = 3,
}
