using UnityEngine;

/// <summary>
/// Carries anything tagged Player while it is inside this trigger by making it a child of this
/// object; the 3D and 2D callbacks do the same.
/// </summary>
public class HoldCharacter : MonoBehaviour {

    void OnTriggerEnter(Collider col)  // for 3d object we are using collider
    {
        if (col.tag == "Player") //player gameobject, which is the character. but if we want other character to be able to do the same movement, then 
            //we can just use this tag as other_player or any other string name as an interface for communitcation
        {
            // As a child, the player keeps its world position at this moment and then follows this
            // object's movement, rotation and scale.
            col.transform.parent = gameObject.transform;        // this ojbect should move where this object goes, which in this case will be the trigger object. 
                                                                //so we are storing the objects position on that trigger which is what we are doing by giving it this object's transform.
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            col.transform.parent = gameObject.transform;
        }
    }

    void OnTriggerExit(Collider col)             // when the player is no longer on the gravity pad.
    {
        if (col.tag == "Player")
        {                          //this is the transform where this objects going to go, we set it to none.

            // Unparenting puts the player at the scene root, not back under any parent it had
            // before entering.
            col.transform.parent = null;            // so the parent objects transfrom is set, to to no object, in other words, it will start moving just like it is defined by script. 
                                                    //the prefab in this case the character/player. instead of where this object is coming from since we destroyed the connection by setting
                                                    //this objects trnasform to nothing/null. and the parent object was using this transform amongst other things, so since it is null, the parent 
                            //will now move the way it is defined by script instead of the way the trigger is defined by script.
        }
    }

    void OnTriggerExit2D(Collider2D col)             // when the player is no longer on the gravity pad.
    {
        if (col.tag == "Player")
        {

            col.transform.parent = null;

        }
    }

}
