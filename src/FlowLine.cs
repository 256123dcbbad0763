/*
 * Builds one coloured path across the grid from a source circle, cell by cell, and keeps the
 * cells' occupied flags in step with it. addPoint accepts a cell only if it is adjacent to the
 * last one and either free or holding the matching circle other than the source. Reaching that
 * circle marks both circles connected and fires CompleteEvent. Render turns the stored grid points
 * into LineRendererPro points and nudges corner points by fixed offsets. GoAway marks the line
 * killed, frees its line cells and destroys the renderer object. After that, addPoint fails and
 * Render does nothing.
 */
using System;
using System.Collections.Generic;
using TheKnightsOfUnity.LineRendererPro;
using UnityEngine;
using SelbeRio.GameUtil;
using UnityEngine.Events;

[Serializable]
public class FlowLine
{
    private GridRep grid;

    private LineRendererPro line;

    private FlowCell sourceCell;

    public bool shouldRender = false;

    public UnityAction CompleteEvent;

    /// <summary>
    /// Grid coordinates in drawing order; the first entry is the source cell.
    /// </summary>
    private List<GridPoint> points = new List<GridPoint>();

    private bool killed = false;

    public FlowLine(GridRep grid, LineRendererPro line, FlowCell sourceCell)
    {
        this.grid = grid;
        this.line = line;
        // The renderer takes the source circle's colour, so sourceCell must hold a FlowCircle
        // child.
        line.gameObject.GetComponent<Renderer>().material.color = sourceCell.child.flowColor;
        this.sourceCell = sourceCell;
    }

    public bool canRender
    {
        get
        {
            // Two points are needed before anything is drawn; a lone start point leaves the
            // renderer empty.
            return points.Count >= 2;
        }
    }

    public bool addPoint(GridPoint p)
    {
        Debug.Log("addPoint: " + p);
        if (killed) 
        {
            return false; //Can't add anymore points to a killed line
        }

        FlowCell targetCell = this.grid[p.x][p.y].GetComponent<FlowCell>();
        // The first point, and any point already in the list, skip every check and are appended
        // again.
        if (this.points.Count > 0 && !this.points.Contains(p)) //Make sure to allow the same point to be added twice (ignored based on enter event)
        {
            
            if (!this.grid.isNeighbor(p, this.points[this.points.Count - 1])) //Checking for neighborhood
            {
                Debug.Log("Invalid, not neighbor!");
                return false;
            }

            else if (targetCell.occupied) //Check wether we tried going in a tile that is occupied
            {
                if (targetCell.isLine)
                {
                    Debug.Log("Invalid, already has line!");
                    return false;
                }

                else if (targetCell.child.color != sourceCell.child.color || targetCell == sourceCell) //Trying to earse line for some other color or the same flag and it's color
                {
                    Debug.Log("Target circle different color or same as source!");
                    return false;
                }
            }
        }

        Debug.Log("Adding: " + p.ToString());

        this.points.Add(p);
        this.shouldRender = true;

        // Completion means the cell holds a circle of the source's colour that is not the source
        // itself. Both circles are flagged before CompleteEvent fires, so the listener already
        // sees them connected.
        if (targetCell.occupied && !targetCell.isLine && targetCell.child.color == sourceCell.child.color && targetCell != sourceCell) //A line ended on the same color as it started
        {
            targetCell.child.connectedToSibling = true;
            this.sourceCell.child.connectedToSibling = true;
            if (CompleteEvent != null)
            {
                CompleteEvent.Invoke();
            }
        }

        // A circle cell is marked taken as well; isLine still reports false for it because the
        // cell has a child.
        targetCell.occupied =  true;
        return true;
    }

    public void Render()
    {
        if (killed) return;
        // addPoint sets shouldRender, so the line is rebuilt only after a new point, not every
        // frame.
        if (shouldRender)
        {
            line.linePoints.Clear();
            line.SetDirty();
            if (this.canRender)
            {
                List<LineRendererPro.LinePoint> linePoints = new List<LineRendererPro.LinePoint>();
                for (int i = 0; i < this.points.Count; i++)
                {
                    GridPoint p = this.points[i];
                    LineRendererPro.LinePoint lPoint = this.convertPoint(p);
                    // Only interior points get corner offsets, since they alone have both a
                    // previous and a next point.
                    if (i > 0 && i < this.points.Count - 1)
                    {
                        GridPoint previous = this.points[i - 1];
                        GridPoint next = this.points[i + 1];
                        // Example: with previous (2,3), p (2,4) and next (1,4), x changes next,
                        // previous.y is below p.y and next.x is below p.x, so z rises by 0.42.
                        if (next.x != p.x) //nem azonos pontban vagyunk, vagy fel, vagy le megyünk
                        {
                            if (previous.y < p.y) //mutyóba azelőtt fel mentünk
                            {
                                if (previous.x == p.x && next.x < p.x)
                                {
                                    Debug.Log("Found corner going up (left to right)!");
                                    lPoint.position.z += 0.42f; 
                                }
                                if (previous.x == p.x && next.x > p.x)
                                {
                                    Debug.Log("Found corner going down(left to right)!");
                                    lPoint.position.z -= 0.32f;
                                }
                            }
                            else //azelőtt le mentünk
                            {
                                if (previous.x == p.x && next.x < p.x)
                                {
                                    Debug.Log("Found corner going up (right to left)!");
                                    lPoint.position.z += 0.19f;
                                }
                                if (previous.x == p.x && next.x > p.x)
                                {
                                    Debug.Log("Found corner going down(right to left)!");
                                    lPoint.position.z -= 0.21f;
                                }
                            }
                        }
                        else if (next.y != p.y) //next.x == p.x (azonos oldalon) és azonos a next és p magassága
                        {
                            // This branch is reached when next differs only in y. The side
                            // previous lies on and the direction of y together pick the x offset;
                            // if previous.x equals p.x, nothing changes.
                            if (previous.x < p.x)
                            {
                                if (p.y > next.y)
                                {
                                    lPoint.position.x -= 0.22f;
                                    Debug.Log("going down and to left");
                                }
                                else
                                {
                                    lPoint.position.x += 0.16f;
                                    Debug.Log("going down and to right; puppy=cute and sleeping!");
                                }
                            }
                            else if (previous.x > p.x)
                            {
                                if (p.y > next.y)
                                {
                                    lPoint.position.x -= 0.30f;
                                    Debug.Log("going up and to left");
                                }
                                else
                                {
                                    lPoint.position.x += 0.43f;
                                    Debug.Log("going up and to right; puppy=cute and sleeping!");
                                }
                            }
                        }
                    }
                    linePoints.Add(lPoint);
                }
                line.linePoints = linePoints;
                line.SetDirty();
                // The flag is cleared only after a full rebuild. With fewer than two points it
                // stays set, and the renderer is cleared again the next frame.
                shouldRender = false;
                line.SetDirty();
            }
        }
    }

    public void GoAway()
    {
        killed = true;
        foreach (GridPoint p in this.points)
        {
            FlowCell current = this.grid[p.x][p.y].GetComponent<FlowCell>(); //Masive security hole, if the grid changes in any way after it is created, it will come back to bite you!
            // Only line cells are freed; circle cells stay occupied and keep counting as circles.
            if (current.isLine)
            {
                current.occupied = false;
            }
        }
        GameObject.DestroyImmediate(line.gameObject);
    }

    private LineRendererPro.LinePoint convertPoint(GridPoint point)
    {
        Vector3 pos = this.grid[point.x][point.y].transform.position;
        // The cell's world x and y become the line point's x and z, with y set to 0.
        Vector3 convertedPos = new Vector3(pos.x, 0, pos.y);
        LineRendererPro.LinePoint p = new LineRendererPro.LinePoint(convertedPos, 0.3f, Color.red, 5);
        return p;

    }
}
