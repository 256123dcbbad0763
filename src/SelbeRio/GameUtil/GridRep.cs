/*
 * Treats a transform's direct children as cells of a grid laid out by their local x and y
 * positions. On first access the grid is built: distinct column and row positions are collected
 * within a 0.01 tolerance, sorted ascending, and each child is placed at its column and row index.
 * The result is cached and not serialized, so children moved after the first access keep the cell
 * they were given.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SelbeRio.GameUtil
{
	public class GridRep : MonoBehaviour, IEnumerable<GameObject>
	{
		private const float SAME_LINE = 0.01f;

		[System.NonSerialized]
		private GameObject[][] cells;

		private GameObject[][] grid
		{
			get
			{
				if(this.cells == null)
				{
					this.build();
				}
				return this.cells;
			}
		}

		public GameObject[] this[int x]
		{
			get
			{
				return this.grid[x];
			}
		}

		public GridPoint getPositionOfDirectChild(GameObject child)
		{
			for(int x = 0; x < this.grid.Length; x++)
			{
				for(int y = 0; y < this.grid[x].Length; y++)
				{
					if(this.grid[x][y] == child)
					{
						return new GridPoint(x, y);
					}
				}
			}
			throw new System.ArgumentException(child.name + " is not a direct child of " + this.name);
		}

		public bool isNeighbor(GridPoint a, GridPoint b)
		{
			// Neighbors share an edge: (1,1) and (1,2) qualify, (1,1) and (2,2) do not, and a
			// point is not its own neighbor.
			return Mathf.Abs(a.x - b.x) + Mathf.Abs(a.y - b.y) == 1;
		}

		public IEnumerator<GameObject> GetEnumerator()
		{
			foreach(GameObject[] column in this.grid)
			{
				foreach(GameObject cell in column)
				{
					// Positions with no child stay null and are skipped.
					if(cell != null)
					{
						yield return cell;
					}
				}
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		private void build()
		{
			List<float> columns = new List<float>();
			List<float> rows = new List<float>();
			foreach(Transform child in this.transform)
			{
				if(indexOf(columns, child.localPosition.x) == -1)columns.Add(child.localPosition.x);
				if(indexOf(rows, child.localPosition.y) == -1)rows.Add(child.localPosition.y);
			}
			// Children are placed only after sorting, since sorting changes the indexes.
			columns.Sort();
			rows.Sort();
			this.cells = new GameObject[columns.Count][];
			for(int x = 0; x < columns.Count; x++)
			{
				this.cells[x] = new GameObject[rows.Count];
			}
			foreach(Transform child in this.transform)
			{
				this.cells[indexOf(columns, child.localPosition.x)][indexOf(rows, child.localPosition.y)] = child.gameObject;
			}
		}

		private static int indexOf(List<float> lines, float value)
		{
			for(int i = 0; i < lines.Count; i++)
			{
				if(Mathf.Abs(lines[i] - value) < SAME_LINE)
				{
					// Example: children at x 0, 1.005 and 1.0 give columns 0 and 1.005, since 1.0
					// is within 0.01 of 1.005.
					return i;
				}
			}
			return -1;
		}
	}
}
