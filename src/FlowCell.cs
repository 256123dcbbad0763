/*
 * Tracks whether a grid cell is taken and splits taken cells in two: a cell with a FlowCircle
 * child counts as a circle, one without counts as a line.
 */
using UnityEngine;

public class FlowCell : MonoBehaviour
{
    public FlowCircle child
    {
        get
        {
            return gameObject.GetComponentInChildren<FlowCircle>();
        }
    }

    public bool occupied = false;

    public bool isLine
    {
        get
        {
            if (!occupied)  return false;
            if (child == null)  return true;
            return false;
        }
    }

    public bool isCircle
    {
        get
        {
            if (!occupied)  return false;
            if (child != null)  return true;
            return false;
        }
    }
}
