// Stand-in for the laser effect pack (visual effects, not rebuilt): the barrel's key and recoil and
// the lasers' firing flags.
using UnityEngine;

public class csFunctionGroup : MonoBehaviour
{
    public KeyCode rotateKey;

    public void BarrelRotateKeyInput(KeyCode key)
    {
        rotateKey = key;
    }

    public void BarrelRecoil(int barrel)
    {
        Debug.Log("Recoil of barrel " + barrel);
    }
}

public class csLaser_ContinueFiring : MonoBehaviour
{
    public bool LaserFireLoop;
}

public class csLaser_MirrorReflect : MonoBehaviour
{
    public bool isLaserFire;
}
