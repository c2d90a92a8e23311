// Stand-in for bl_HudManager, an outside HUD add-on: the list of on-screen markers that the scene
// fills; it draws nothing.
using UnityEngine;

public class bl_HudManager : MonoBehaviour
{
	public static bl_HudManager instance;
	public bl_HudInfo[] Huds;

	void Awake ()
	{
		instance = this;
	}
}

public class bl_HudInfo
{
	public Transform m_Target;
	public string m_Text;
	public bool Hide;
}
