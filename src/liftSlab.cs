/*
 * When another collider enters this trigger, the code may show an arrow marker and then, depending
 * on the stored "levelCondiotions" value, picks up a matching tagged object. Pickup parents it
 * under the scene object named "Slabs", moves it onto tempSlab and points HUD entry 1 at a drop
 * target. GameManager.Instance.liftslabs acts as a carry flag: it is set true on pickup, and every
 * branch requires it false, so only one load is taken while it stays true.
 */
using UnityEngine;

public class liftSlab : MonoBehaviour
{
    /// <summary>
    /// tempSlab is the anchor whose position (and in conditions 4 and 8, rotation) a picked-up
    /// object takes; col must carry a loadSlabs component, since its hideArrow flag is read on
    /// every trigger entry.
    /// </summary>
    public GameObject tempSlab,col;
    // Use this for initialization
    void Start()
    {
       
    }
	void OnTriggerEnter(Collider other)
	{
        print("showarrow");
        // The arrow is shown whenever hideArrow is false, whatever entered the trigger and
        // whatever the level condition is.
        if (!col.GetComponent<loadSlabs>().hideArrow){
            GameObject.Find("arrowPoint51").GetComponent<MeshRenderer>().enabled = true;
        }
        // Conditions 1 and 2 both lift slabs and differ only in the HUD target; any value other
        // than 1, 2, 3, 4 or 8 picks up nothing.
        if (PlayerPrefs.GetInt("levelCondiotions") == 1 || PlayerPrefs.GetInt("levelCondiotions") == 2){
            if (other.gameObject.tag == "slabs" && !GameManager.Instance.liftslabs)
            {
                // As a child of "Slabs", the load moves along with that object from now on.
                other.gameObject.transform.parent = GameObject.Find("Slabs").transform;
                // World position is copied after reparenting, so the load sits exactly on tempSlab
                // whatever the parent's transform is.
                other.gameObject.transform.position = new Vector3(tempSlab.transform.position.x, tempSlab.transform.position.y, tempSlab.transform.position.z);
                bl_HudManager.instance.Huds[1].m_Text = "Drop Slab";
                // Condition 1 sends the player to the flatbed truck, condition 2 to "unloadPos".
                if (PlayerPrefs.GetInt("levelCondiotions") == 1)
                {
                    bl_HudManager.instance.Huds[1].m_Target = GameObject.Find("Model_Trucks_Flatbed1").transform;

                }
                if (PlayerPrefs.GetInt("levelCondiotions") == 2)
                {
                    bl_HudManager.instance.Huds[1].m_Target = GameObject.Find("unloadPos").transform;

                }
                // Setting liftslabs blocks any further pickup in every branch while it stays true.
                GameManager.Instance.onceTime = false;
                GameManager.Instance.liftslabs = true;
            }
        }else if(PlayerPrefs.GetInt("levelCondiotions") == 3){
            if(other.gameObject.tag == "cements" && !GameManager.Instance.liftslabs){
                other.gameObject.transform.parent = GameObject.Find("Slabs").transform;
                other.gameObject.transform.position = new Vector3(tempSlab.transform.position.x, tempSlab.transform.position.y, tempSlab.transform.position.z);
                bl_HudManager.instance.Huds[1].m_Text = "Drop Cement Pack";
                    bl_HudManager.instance.Huds[1].m_Target = GameObject.Find("Model_Trucks_Flatbed1").transform;

                GameManager.Instance.onceTime = false;
                GameManager.Instance.liftslabs = true;
            }
        }else if(PlayerPrefs.GetInt("levelCondiotions") == 4){
            if (other.gameObject.tag == "Bricks" && !GameManager.Instance.liftslabs)
            {
                other.gameObject.transform.parent = GameObject.Find("Slabs").transform;
                other.gameObject.transform.position = new Vector3(tempSlab.transform.position.x, tempSlab.transform.position.y, tempSlab.transform.position.z);
                // Unlike conditions 1 to 3, rotation is matched too, so the bricks line up with
                // tempSlab.
                other.gameObject.transform.eulerAngles = new Vector3(tempSlab.transform.eulerAngles.x, tempSlab.transform.eulerAngles.y, tempSlab.transform.eulerAngles.z);
                bl_HudManager.instance.Huds[1].m_Text = "Drop Bricks";
                bl_HudManager.instance.Huds[1].m_Target = GameObject.Find("Model_Trucks_Flatbed1").transform;
                GameManager.Instance.onceTime = false;
                GameManager.Instance.liftslabs = true;
            }
        }else if(PlayerPrefs.GetInt("levelCondiotions") == 8){
            // Slabs are taken only while countSlabs is below 2; for example, with countSlabs at 2
            // a slab falls through to the cement check and is ignored.
            if (other.gameObject.tag == "slabs" && !GameManager.Instance.liftslabs && GameManager.Instance.countSlabs<2)
            {
                other.gameObject.transform.parent = GameObject.Find("Slabs").transform;
                other.gameObject.transform.position = new Vector3(tempSlab.transform.position.x, tempSlab.transform.position.y, tempSlab.transform.position.z);
                other.gameObject.transform.eulerAngles = new Vector3(tempSlab.transform.eulerAngles.x, tempSlab.transform.eulerAngles.y, tempSlab.transform.eulerAngles.z);
                bl_HudManager.instance.Huds[1].m_Text = "Drop Slabs";
                bl_HudManager.instance.Huds[1].m_Target = GameObject.Find("Model_Trucks_Flatbed1").transform;
                GameManager.Instance.onceTime = false;
                GameManager.Instance.liftslabs = true;
            }else if(other.gameObject.tag == "cements" && !GameManager.Instance.liftslabs){
                other.gameObject.transform.parent = GameObject.Find("Slabs").transform;
                other.gameObject.transform.position = new Vector3(tempSlab.transform.position.x, tempSlab.transform.position.y, tempSlab.transform.position.z);
                other.gameObject.transform.eulerAngles = new Vector3(tempSlab.transform.eulerAngles.x, tempSlab.transform.eulerAngles.y, tempSlab.transform.eulerAngles.z);
                bl_HudManager.instance.Huds[1].m_Text = "Drop Cement Pack";
                bl_HudManager.instance.Huds[1].m_Target = GameObject.Find("Model_Trucks_Flatbed1").transform;
                GameManager.Instance.onceTime = false;
                GameManager.Instance.liftslabs = true;
            }
        }
       
	}



    // Update is called once per frame
    void Update()
    {

    }
}
