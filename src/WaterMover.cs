/*
 * Tracks the character's x position each frame, with y and z held at zero.
 */
using UnityEngine;

public class WaterMover : MonoBehaviour {
    public Transform CharPos;
    void Awake()
    {
        if(CharPos == null) {
            // Because the search includes the object itself, this returns the Character object's
            // own Transform.
            CharPos = GameObject.Find("Character").GetComponentInChildren<Transform>();
        }
    }
    // Update is called once per frame
    void Update () {
        transform.position = new Vector3(CharPos.position.x, 0, 0);
	}
}
