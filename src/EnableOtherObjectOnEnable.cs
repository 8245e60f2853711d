using UnityEngine;

public class EnableOtherObjectOnEnable : MonoBehaviour {

    public GameObject ObjectToEnable;
    public float DelayTime = 1f;
    private void OnEnable()
    {
        // The enable is delayed by DelayTime seconds, but the disable runs at once: Invoke needs
        // this component active, so a delayed enable still pending is cancelled then.
        Invoke("EnObject", DelayTime);
    }
    void EnObject() {
        ObjectToEnable.SetActive(true);
    }
    private void OnDisable()
    {
        CancelInvoke("EnObject");
        DisObject();
    }
    void DisObject()
    {
        ObjectToEnable.SetActive(false);
    }
   

}
