/*
 * Scrolls the main texture vertically at a constant rate.
 */
using UnityEngine;

public class repeattex : MonoBehaviour {
    public float scrollSpeed;
    public float offset;
	public Renderer rend;

    void Start()
    {
		rend = GetComponent<Renderer>();

    }

    void Update()
    {
       // Computed from elapsed time: speed 0.5 at 4 s gives 2.
       offset = Time.time * scrollSpeed;
	   rend.material.SetTextureOffset ("_MainTex", new Vector2(0,offset ));
    }

}
