// Stand-in for the Standard Assets image effect ColorCorrectionCurves: a camera behaviour whose
// enabled the settings turn on and off; nothing is rendered here.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class ColorCorrectionCurves : MonoBehaviour { }
}
