using UnityEngine;

public class EnableOtherObjectOnEnable : MonoBehaviour {

    public GameObject ObjectToEnable;
    public float DelayTime = 1f;
    private void OnEnable()
    {
        // The enable is delayed by DelayTime seconds, but the disable runs on the next frame;
        // Invoke needs this component active, so a delayed enable still pending when it is
        // deactivated is cancelled.
        Invoke("EnObject", DelayTime);
    }
    void EnObject() {
        ObjectToEnable.SetActive(true);
    }
    private void OnDisable()
    {
        Invoke("DisObject", 0);
    }
    void DisObject()
    {
        ObjectToEnable.SetActive(false);
    }
   

}
