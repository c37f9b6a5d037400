using UnityEngine;

public class ArrowPointing : MonoBehaviour
{

    float pt=0;
    bool flag = true;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        pt += Time.deltaTime;
        // Moves only during the first second after Start, then the arrow stays where it stopped.
        if (pt < 1)
        {
            transform.Translate(-Vector3.up * Time.deltaTime);
        }
            
        
        
    }
}
