// Stand-ins for the asset-store packages that the scripts name: the minimap and its items, the
// third-person camera and lock-on, the vehicle camera, the camera fade and the weapon launcher. Each
// holds only the members called and keeps the state they set; nothing is drawn, moved or fired.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
	public GameObject m_Target;
	public override string Shown => "target=" + (m_Target ? m_Target.name : "none");
}

public class bl_MiniMapItem : MonoBehaviour
{
	public bool hidden;
	public void HideItem() => hidden = true;
	public override string Shown => hidden ? "hidden" : null;
}

public class v3rdPersonCamera : MonoBehaviour { }

public class vLockOnTargetControl : MonoBehaviour { }

namespace EVP
{
	public class VehicleCameraController : MonoBehaviour { }
}

public class CameraFade : MonoBehaviour
{
	public bool fadingIn;
	// Starts a fade from black.
	public void FadeIn() => fadingIn = true;
	public override string Shown => fadingIn ? "fade started" : null;
}

public class WeaponLauncher : MonoBehaviour
{
	public int shots;
	public void Shoot() => shots++;
	public override string Shown => "shots=" + shots;
}
