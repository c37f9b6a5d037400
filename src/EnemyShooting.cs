/*
 * Keeps the gun aimed at the player car every frame and fires through its WeaponLauncher while
 * isshooting is set. The trigger callbacks set the flag when an object tagged playercar enters
 * this trigger and clear it when that object leaves.
 */
using UnityEngine;

public class EnemyShooting : MonoBehaviour
{
    public GameObject playercar;
    public GameObject gun;

    public bool isshooting = false;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        gun.transform.LookAt(playercar.transform.position);
        if (isshooting)
        {
            gun.gameObject.GetComponent<WeaponLauncher>().Shoot();
        }
    }

    //检测碰撞
    void OnTriggerEnter(Collider other)
    {
        // Checks this component's own enabled flag, since Unity still sends trigger messages to
        // disabled scripts.
        if (GetComponent<EnemyShooting>().enabled && other.gameObject.CompareTag("playercar"))
        {
            //进入发射子弹程序
            isshooting = true;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (GetComponent<EnemyShooting>().enabled  && other.gameObject.CompareTag("playercar"))
        {
            isshooting = false;
        }
    }
}
