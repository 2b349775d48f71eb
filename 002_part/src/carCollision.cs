/*
 * Sends a numbered tooltip to MarkCube when the car hits or enters something, choosing the code by
 * the root object's name. "Retrpgradeway" gives 106. Solid hits on anything else give 102.
 * Triggers give 102 only for "car" and are otherwise ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class carCollision : MonoBehaviour
{
    public MarkCube markCube;

    public void Start()
    {
        GameObject go = GameObject.Find("CubeMark");
        // When "CubeMark" is absent, markCube stays null and both handlers return early.
        if (go)
            markCube = (MarkCube)go.GetComponent(typeof(MarkCube));
    }

    public void OnCollisionEnter(Collision collision)
    {
        if (markCube == null)
            return;

        if (collision.transform.root.name == "stock")//箱子
        {
            markCube.tooltip(102);
        }
        else if (collision.transform.root.name == "Retrpgradeway")
        {
            markCube.tooltip(106);
        }
        else if (collision.transform.root.name == "car")
        {
            markCube.tooltip(102);
        }
        else
        {
            Debug.Log("碰撞其他~~~~~" + collision.transform.root.name);
            markCube.tooltip(102);
        }
    }
    /// <summary>
    /// Unlike collisions, unmatched trigger names produce no tooltip.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        if (markCube == null)
            return;
        if (other.transform.root.name == "Retrpgradeway")
        {
            markCube.tooltip(106);
        }
        else if (other.transform.root.name == "car") //撞车了
        {
            markCube.tooltip(102);
        }
    }

    public void Main() { }
}
