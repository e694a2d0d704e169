/*
 * A plain grid cell: the constructor stores x as the row index, y as the column index, and the
 * world position.
 */
using UnityEngine;
public class WorldNode
{
	public WorldNode(int x, int y, Vector3 worldPosition)
	{
		this.gridRowIndex = x;
		this.gridColumnIndex = y;
		this.WorldPosition = worldPosition;
	}
	public int gridRowIndex
	{
		get;
		set;
	}
	public int gridColumnIndex
	{
		get;
		set;
	}
	public Vector3 WorldPosition
	{
		get;
		set;
	}
}
