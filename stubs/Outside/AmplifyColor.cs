// Stand-in for the Amplify Color grading package's volume components (AmplifyColorVolumeBase,
// AmplifyColorVolume): they hold the colour look-up texture the package would blend in. Nothing is
// drawn.
using UnityEngine;

public class AmplifyColorVolumeBase : MonoBehaviour
{
    public Texture2D LutTexture;
}

public class AmplifyColorVolume : AmplifyColorVolumeBase
{
}
