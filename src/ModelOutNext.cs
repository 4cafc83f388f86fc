/// <summary>
/// One weighted thing a crossable can release: its type, table id and probability out of 10000.
/// </summary>
public class ModelOutNext
{
    public int Id;
    public int Type;
    public int Probability;

    public ModelOutNext()
    {
    }
}
