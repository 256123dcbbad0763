using UnityEngine;
using SelbeRio.GameUtil;

public class FlowCircle : MonoBehaviour
{
    /// <summary>
    /// FlowLine pairs circles by comparing this value. flowColor only tints the line.
    /// </summary>
    public FlowColor color;

    public GridPoint positionOnGrid;

    public Color flowColor;
    /// <summary>
    /// For determining wether this circle is done
    /// </summary>
    public bool connectedToSibling = false;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
