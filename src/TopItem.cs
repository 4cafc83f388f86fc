/*
 * SetData copies a rank's role name, highest floor, piece sum and remaining PVE count into the
 * row's four labels.
 */
using UnityEngine;

/// <summary>
/// A row of the gang PVE ranking list.
/// </summary>
public class TopItem : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel FloorLabel;
    public UILabel PieceLabel;
    public UILabel CountLabel;

    public void SetData(CRankPve rank)
    {
        // A null rank leaves the row showing what it held before.
        if (rank == null)
        {
            return;
        }
        SetText(NameLabel, rank.RoleName);
        SetText(FloorLabel, rank.HighestFloor.ToString());
        SetText(PieceLabel, rank.AlterPieceSum.ToString());
        SetText(CountLabel, rank.LeftPveCount.ToString());
    }

    /// <summary>
    /// An unassigned label is skipped.
    /// </summary>
    private static void SetText(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }
}
