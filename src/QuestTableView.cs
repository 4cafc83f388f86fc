/*
 * Table view that restacks the cells after a resized cell, so rows below an expanding quest item
 * follow its height.
 */
using UnityEngine;

public class QuestTableView : LKUITableView
{
	public override void UpdateCellAtIndex (int index)
	{
		if (tableType != TableType.Advance)
		{
			Debug.LogError("Method only used for Advance table");
			return;
		}

		int cellCount = activedCells.Count;
		int targetIndex = -1;
		for (int i = 0; i < cellCount; ++i)
		{
			LKUITableViewCell currentCell = activedCells[i];
			if (currentCell.cellIndex == index)
				targetIndex = i;
			// Each later cell goes below the one before it, by that cell's height plus the
			// padding: a cell at -100 that is 240 high, with padding 10, puts the next one at
			// -350.
			if (targetIndex >= 0 && currentCell.cellIndex > index)
			{
				try {
					LKUITableViewCell lastCell = activedCells[i - 1];
					currentCell.localPostionInTableView = lastCell.localPostionInTableViewIgnoreOffset + new Vector3(0, -1.0f * lastCell.cellSize.y - cellPadding, 0);
				}
				catch (System.Exception e)
				{
					Debug.LogError("Error" + e.Message);
				}
			}
		}
		
		TailorVisibleArea();
		RestrictTableView();
	}
}
