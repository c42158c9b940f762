/*
 * Draws a cube gizmo of the given size at the object's position in the Scene view, in edit mode as
 * well.
 */
using UnityEngine;
//小圖示的部屬方式
[ExecuteInEditMode]
public class dalletroGizmo : DALLETROBase
{
    public Vector3 size = new Vector3(.2f, .2f, .2f);

    void Start()
    {
    }

    void Update()
    {
    }
    void OnDrawGizmos()
    {
        Gizmos.DrawCube(transform.position, size);
    }
}
