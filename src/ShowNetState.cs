using System;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Pings an address a given number of times, one after another, and reports each answered round
/// trip in milliseconds to OnPingEvent on the frame that sees it.
/// </summary>
public class ShowNetState : MonoBehaviour
{
	public Action<int> OnPingEvent;

	private string m_Ip;
	private int m_nRemain;
	private System.Net.NetworkInformation.Ping m_Ping;
	private Task<PingReply> m_Pending;

	public void Ping(string ip, int count)
	{
		m_Ip = ip;
		m_nRemain = count;
	}

	private void Update()
	{
		if (m_Pending == null)
		{
			if (m_nRemain > 0 && !string.IsNullOrEmpty(m_Ip))
			{
				m_nRemain--;
				m_Ping = new System.Net.NetworkInformation.Ping();
				m_Pending = m_Ping.SendPingAsync(m_Ip, 1000);
			}
			return;
		}
		if (!m_Pending.IsCompleted)
		{
			return;
		}
		Task<PingReply> done = m_Pending;
		m_Pending = null;
		m_Ping.Dispose();
		m_Ping = null;
		if (done.Status == TaskStatus.RanToCompletion && done.Result.Status == IPStatus.Success && OnPingEvent != null)
		{
			OnPingEvent((int)done.Result.RoundtripTime);
		}
	}
}
