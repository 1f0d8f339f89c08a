using UnityEngine;

public class Destroyer : MonoBehaviour
{
    public float Timer;
    // Start is called before the first frame update
    void Start()
    {
        // The delay counts from Start, so objects created inactive wait until first enabled.
        Destroy(gameObject, Timer);
    }
}
