// Stand-in for the PaperPlaneTools rate-this-app prompt (PaperPlaneTools.RateBox): Show logs the
// prompt instead of opening the store's rating dialog.
using UnityEngine;

namespace PaperPlaneTools
{
    public class RateBox
    {
        private static RateBox instance;

        public static RateBox Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RateBox();
                }
                return instance;
            }
        }

        public void Show()
        {
            Debug.Log("RateBox: asks the player to rate the app");
        }
    }
}
