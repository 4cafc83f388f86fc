/*
 * FServerTime estimates the server clock from the local UTC clock. It pins the server timestamp
 * from the first response against the local time at that moment, and adds a measured network
 * delay. A request is started with SendGetServerTime. Each response adds one delay sample and sets
 * a 5-second countdown, which Update runs down each frame before sending the next request. After
 * five samples, a filtered average becomes the delay and the countdown stops. CClientInfo holds
 * the session id and one FServerTime, and passes clear and Update on to it.
 */
using System;
using UnityEngine;

public class FServerTime
{
    public FServerTime()
    {
        clear();
    }

    public void clear()
    {
        m_lLocalTimeAdjust = 0;
        m_lServerTicks = 0;
        m_lNetWorkDeltaTicks = 0;
        m_nGetServerTimeCountRemain = 5;
        m_DeltaArray.Clear();
        m_fTickTime = -1;
    }

    private static readonly DateTime time197011 = new DateTime(1970, 1, 1);

    //设置服务器时间（毫秒）
    public void SetServerTimeMills(Int64 time)
    {
        // Only the first response after clear sets the anchor, so later responses refine the delay
        // without moving the clock base.
        if (m_lServerTicks == 0)
        {
            m_lLocalTimeAdjust = DateTime.UtcNow.Ticks;
            // Milliseconds times 10000 gives ticks, and adding the 1970 epoch ticks makes them
            // absolute; e.g. 1000 ms becomes 10,000,000 ticks, one second past the epoch.
            m_lServerTicks = time * 10000 + time197011.Ticks;
        }
    }

    //获取服务器时间（Ticks）
    public Int64 GetServerTimeTicks()
    {
        // Local ticks elapsed since the anchor are added to the server anchor and the measured
        // delay.
        return DateTime.UtcNow.Ticks - m_lLocalTimeAdjust + m_lServerTicks + m_lNetWorkDeltaTicks;
    }

    //获取服务器时间（Ticks），与1970-01-1的差
    public Int64 GetServerTimeTicks1970()
    {
        Int64 nTick = GetServerTimeTicks();
        return nTick - time197011.Ticks;
    }

    //获取服务器时间
    public DateTime GetServerTime()
    {
        return new DateTime(GetServerTimeTicks());
    }
    //获取服务器时间，东八区
    public DateTime GetServerTimeChina()
    {
       // A fixed 8-hour offset is added to the UTC-based server time.
       double timeZoneOffset = 8;

       return GetServerTime().AddHours(timeZoneOffset);

    }

    //网络延时（毫秒）
    public Int64 NetWorkDeltaMills
    {
        get { return m_lNetWorkDeltaTicks / 10000; }
    }


    ///////////////////////////
    public void SendGetServerTime()
    {
        CClientSendMessage.SendGetServerTime(DateTime.UtcNow.Ticks);
    }

    //客户端与服务器时间差
    public void HandleGetServerTimeResp(net_protocol.S2CGetServerTimeResp msg)
    {
        SetServerTimeMills(msg.server_time);

        // client_time echoes the ticks sent at request time, so half the round trip is taken as
        // the one-way delay; e.g. 2,000,000 ticks round trip gives 1,000,000, which is 100 ms.
        Int64 lDelta = (DateTime.UtcNow.Ticks - msg.client_time) / 2;
        m_DeltaArray.Add(lDelta);
        m_nGetServerTimeCountRemain--;
        if (m_nGetServerTimeCountRemain <= 0)
        {
            m_DeltaArray.Sort();
            // The median sample; with five samples it sits at index 2.
            Int64 middle = (Int64)m_DeltaArray[m_DeltaArray.Count / 2];
            Int64 deltaTotal = 0;
            int deltaCount = 0;
            for (int i = 0; i < m_DeltaArray.Count; i++)
            {
                Int64 t = (Int64)m_DeltaArray[i];
                // Samples more than 2.5 times the median are dropped; with a 100 ms median, 200 ms
                // is kept (100 < 150) and 300 ms is dropped (200 > 150).
                if (t - middle < 1.5 * middle)
                {
                    deltaTotal += t;
                    deltaCount++;
                }
            }
            // If no sample passes the filter, the median is used.
            m_lNetWorkDeltaTicks = deltaCount > 0 ? deltaTotal / deltaCount : middle;
            // -1 stops the countdown in Update, which ends the sampling.
            m_fTickTime = -1;
        }
        else
        {
            m_fTickTime = 5;
        }
    }
    public void Update()
    {
        // A negative timer means no request is waiting; Update has to be called each frame for the
        // countdown to run.
        if (m_fTickTime >= 0)
        {
            m_fTickTime -= Time.deltaTime;
            if (m_fTickTime <= 0)
            {
                SendGetServerTime();
            }
        }
    }

    private Int64 m_lLocalTimeAdjust;//本机时间减去时间戳
    private Int64 m_lServerTicks;
    private Int64 m_lNetWorkDeltaTicks;//网络延时

    private int m_nGetServerTimeCountRemain;
    private float m_fTickTime;
    /// <summary>
    /// The samples are stored boxed in the ArrayList and are cast back to Int64 when read.
    /// </summary>
    private System.Collections.ArrayList m_DeltaArray = new System.Collections.ArrayList(5);
}

public class CClientInfo
{
    public CClientInfo()
    {

    }

    /// <summary>
    /// MaxValue marks that no session has been set, and it is the starting value.
    /// </summary>
    public static readonly Int64 INVALID_SESSION = System.Int64.MaxValue;

    public Int64 SessionID
    {
        get { return m_lSessionID; }
        set { m_lSessionID = value; }
    }

    public FServerTime ServerTime
    {
        get { return m_ServerTime; }
    }

    public void clear()
    {
        m_ServerTime.clear();
    }
    public void Update()
    {
        m_ServerTime.Update();
    }

    private Int64 m_lSessionID = INVALID_SESSION;
    private FServerTime m_ServerTime = new FServerTime();
}
