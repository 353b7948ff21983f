/*
 * Pressing, dragging and releasing the mouse on this object's collider move a particle effect and
 * two eye objects, which step toward the cursor each drag frame. Each phase then raises its own
 * event. Cursor positions come from the main camera's screen-to-world mapping at screen depth
 * zero.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class DragGalrifen : MonoBehaviour
{
    private Vector3 screenPoint;
    private Vector3 offset;

    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;

    Vector3 myPos;
    /// <summary>
    /// Units per second, scaled by Time.deltaTime: at 60 fps each drag frame moves an eye about
    /// 0.17 units.
    /// </summary>
    float speed = 10f;
    //the draggable script
    void Start()
    {
        myPos = transform.localPosition;
    }
    void OnMouseDown()
    {
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }


    }

    void OnMouseDrag()
    {
        Vector3 position = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(position);
       
        GameObject.Find("DragParticles").GetComponent<ParticleSystem>().Play();
        // The z is forced to 0 so the particles stay on the zero plane.
        GameObject.Find("DragParticles").transform.position = new Vector3(curPosition.x, curPosition.y, 0);

        GameObject.Find("EyeBall1").transform.LookAt(curPosition);
        GameObject.Find("EyeBall1").transform.Translate(Vector3.forward * speed * Time.deltaTime);
        // LookAt only aims the forward step; the eye's rotation is then reset while its new
        // position is kept.
        GameObject.Find("EyeBall1").transform.localRotation = Quaternion.Euler(0, 0, 0);

        GameObject.Find("EyeBall2").transform.LookAt(curPosition);
        GameObject.Find("EyeBall2").transform.Translate(Vector3.forward * speed * Time.deltaTime);
        GameObject.Find("EyeBall2").transform.localRotation = Quaternion.Euler(0, 0, 0);

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        Cursor.visible = true;
        // Stops the particles that the drag started.
        GameObject.Find("DragParticles").GetComponent<ParticleSystem>().Stop();

        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }
}
