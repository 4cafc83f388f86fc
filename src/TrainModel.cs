/// <summary>
/// Plain data holder for three integers, TrainID, TrainGrade and TrainProb, each behind a get/set
/// property with no checks.
/// </summary>
public class TrainModel
{
    int m_trainID;
    int m_traingrade;
    int m_trainProb;

    public int TrainID { get { return m_trainID; } set { m_trainID = value; } }
    public int TrainGrade { get { return m_traingrade; } set { m_traingrade = value; } }
    public int TrainProb { get { return m_trainProb; } set { m_trainProb = value; } }
}
