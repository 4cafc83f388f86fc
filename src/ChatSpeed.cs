/// <summary>
/// Rate-limits chat on 8 channels. Limits are read once, lazily, with TalkTime.GetDataByNumber(0, i
/// + 1). canChat allows a channel only when more than its limit in server milliseconds has passed
/// since MarkTime last stamped it. Channels that were never stamped start at time 0, and
/// out-of-range channels are refused.
/// </summary>
public class ChatSpeed
{
    private int[] limit;
    private long[] time = new long[8];

    public ChatSpeed()
    {
    }

    public void Init()
    {
        if (limit == null)
        {
            limit = new int[8];
            int count = 8;
            for (int i = 0; i < count; ++i)
            {
                limit[i] = CDataMgr.TalkTime.GetDataByNumber<int>(0, i + 1);
            }
        }
    }

    public bool canChat(int channel)
    {
        Init();
        if (channel >= 0 && channel < 8)
        {
            return (Client.GetServerTimeMills() - time[channel]) > limit[channel];
        }
        return false;
    }

    public void MarkTime(int channel)
    {
        if (channel >= 0 && channel < 8)
        {
            time[channel] = Client.GetServerTimeMills();
        }
    }
}
