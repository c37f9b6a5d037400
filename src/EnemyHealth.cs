using UnityEngine;

public class EnemyHealth : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Fill is current over max health. For example, 30 of 120 gives 0.25. mh must be nonzero.
    /// </summary>
    public void showCurrentHealth(float ch, float mh)
    {
        ch = ch / mh;
        gameObject.GetComponent<UnityEngine.UI.Image>().fillAmount = ch;
    }
}
