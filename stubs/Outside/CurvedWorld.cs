// Stand-in for the Curved World shader package's controller component
// (VacuumShaders.CurvedWorld.CurvedWorld_Controller): it holds the world bend that the package's
// shaders would read; GetBend gives back what SetBend (or the scene) set. Nothing is drawn.
using UnityEngine;

namespace VacuumShaders.CurvedWorld
{
    public class CurvedWorld_Controller : MonoBehaviour
    {
        [SerializeField]
        private Vector3 bend;

        public Vector3 GetBend()
        {
            return bend;
        }

        public void SetBend(Vector3 _bend)
        {
            bend = _bend;
        }
    }
}
