/*
 * Each frame sets the head's world rotation and uniform local scale from the inspector values,
 * overwriting changes made elsewhere.
 */
using UnityEngine;

public class HeadRotator : MonoBehaviour
{
    [SerializeField] private Transform m_head;
    [SerializeField] private float X_angle;
    [SerializeField] private float Y_angle;
    [SerializeField] private float Z_angle;
    [SerializeField] private float scale;

    //Unity function
    private void Update()
    {
        m_head.transform.eulerAngles = new Vector3(X_angle, Y_angle, Z_angle);
        m_head.transform.localScale = new Vector3(scale, scale, scale);
    }
}
