/// <summary>
/// One row of the gang PVE ranking: who, the tower floor reached, the altar pieces won and the PVE
/// runs left.
/// </summary>
public class CRankPve
{
    public string RoleName;
    public int LeftPveCount;
    public int AlterPieceSum;
    public int HighestFloor;

    public CRankPve(string roleName, int leftPveCount, int alterPieceSum, int highestFloor)
    {
        RoleName = roleName;
        LeftPveCount = leftPveCount;
        AlterPieceSum = alterPieceSum;
        HighestFloor = highestFloor;
    }
}
