// Stand-in for the third-party sniper kit: only the members the scripts and the host use.
// A shot is a ray forward from the player camera that kills the Enemy it hits; an Enemy walks to its target.
using UnityEngine;

public class FPSInputControllerMobile : MonoBehaviour
{
}

public class GunHanddle : MonoBehaviour
{
    public Gun gun;

    public void Shoot()
    {
        gun.Shoot();
    }

    public void ZoomToggle()
    {
        gun.cam.fieldOfView = gun.cam.fieldOfView == 60 ? 15 : 60;
    }
}

public class Gun : MonoBehaviour
{
    public Camera cam;

    public void Shoot()
    {
        RaycastHit hit;
        if (!enabled || !gameObject.activeInHierarchy || !Physics.Raycast(cam.transform.position, cam.transform.forward, out hit)) return;
        Enemy enemy = hit.collider.GetComponent<Enemy>() ?? hit.collider.transform.parent?.GetComponent<Enemy>();
        enemy?.Kill();
    }
}

public class Enemy : MonoBehaviour
{
    public Transform target;
    bool dead;

    void Start()
    {
        GetComponent<Animation>().Play("run");
    }

    void Update()
    {
        if (dead) return;
        Vector3 way = target.position - transform.position;
        float step = Time.deltaTime;
        transform.position = way.magnitude <= step ? target.position : transform.position + way * (step / way.magnitude);
    }

    public void Kill()
    {
        if (dead) return;
        dead = true;
        GameManager.Instance.numofchickenkill++;
        GetComponent<Animation>().Play("death");
    }
}
