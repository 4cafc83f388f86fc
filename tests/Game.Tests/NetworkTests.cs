/*
 * Runs the client networking layer CNetWorkGlobal against a local scripted server or a closed port
 * and checks what its callbacks report. Recorder collects the callbacks, which arrive only while
 * PumpUntil calls Update, so every wait goes through it. The first test sends one auth request and
 * follows the connection from connect to disconnect. The second checks that a failed connect
 * reaches the state listener with the address it tried.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GameServer;
using net_protocol;
using Xunit;

public class NetworkTests
{
    /// <summary>
    /// Keeps every message and state in arrival order, with the address from the latest state
    /// callback.
    /// </summary>
    private class Recorder : ILogicHandleMessage
    {
        public List<CNetRecvMsg> m_Messages = new List<CNetRecvMsg>();
        public List<EClientNetWorkState> m_States = new List<EClientNetWorkState>();
        public string m_Ip;
        public ushort m_Port;

        public void HandleMessage(CNetRecvMsg msg)
        {
            m_Messages.Add(msg);
        }

        public void OnState(EClientNetWorkState state, string ip, ushort port)
        {
            m_States.Add(state);
            m_Ip = ip;
            m_Port = port;
        }
    }

    /// <summary>
    /// Both listeners are registered before Connect, so the first state callback already has a
    /// receiver.
    /// </summary>
    private static CNetWorkGlobal Connect(Recorder recorder, int port)
    {
        CNetWorkGlobal net = new CNetWorkGlobal();
        net.RegisterHandleMessageClient(recorder);
        net.RegisterNetWorkStateLister(new dNetWorkStateCallBack(recorder.OnState));
        net.Connect("127.0.0.1", (ushort)port);
        return net;
    }

    /// <summary>
    /// Polls every 5 ms and calls Update, which is where callbacks reach the recorder. After 30 s
    /// it stops and leaves the assertions to fail.
    /// </summary>
    private static void PumpUntil(CNetWorkGlobal net, System.Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done() && watch.ElapsedMilliseconds < 30000)
        {
            Thread.Sleep(5);
            net.Update();
        }
    }

    [Fact]
    public void ScriptedReplyToAnAuthRequestReachesTheHandlerThroughUpdate()
    {
        StringWriter log = new StringWriter();
        // Port 0 lets the system pick a free port, which is read back through server.Port.
        Server server = new Server(0, ReplyScript.Parse(
            "C2S_AUTH S2C_AUTH S2CAuthResp {\"result\":0,\"roles\":[{\"role_id\":7,\"role_name\":\"Ayla\",\"level\":3}]}"), log);
        server.Start();
        Recorder recorder = new Recorder();
        CNetWorkGlobal net = Connect(recorder, server.Port);
        PumpUntil(net, delegate() { return recorder.m_States.Count > 0; });
        Assert.Equal(new List<EClientNetWorkState> { EClientNetWorkState.E_CNWS_ON_CONNECTED }, recorder.m_States);

        PBString user = new PBString();
        user.str_value = "tester";
        net.SendNetMessage(NetOpcodes_C2SEnum.C2S_AUTH, user);
        PumpUntil(net, delegate() { return recorder.m_Messages.Count > 0; });

        Assert.Single(recorder.m_Messages);
        Assert.Equal(NetOpcodes_S2CEnum.S2C_AUTH, recorder.m_Messages[0].m_nMsgID);
        S2CAuthResp reply = recorder.m_Messages[0].DeSerializeProtocol<S2CAuthResp>();
        Assert.Equal(7L, reply.roles[0].role_id);
        Assert.Equal("Ayla", reply.roles[0].role_name);
        // The server log names the request together with its opcode number.
        Assert.Contains("C2S_AUTH (100013)", log.ToString());

        // Stopping the server must arrive as a second state, a disconnect.
        server.Stop();
        PumpUntil(net, delegate() { return recorder.m_States.Count > 1; });
        Assert.Equal(EClientNetWorkState.E_CNWS_ON_DISCONNECTED, recorder.m_States[1]);
        Assert.False(net.IsConnected());
    }

    [Fact]
    public void RefusedConnectionReachesTheStateListener()
    {
        // Binding to port 0 and closing again gives a port nothing listens on, so the connect is
        // refused.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        Recorder recorder = new Recorder();
        CNetWorkGlobal net = Connect(recorder, port);
        PumpUntil(net, delegate() { return recorder.m_States.Count > 0; });

        Assert.Equal(new List<EClientNetWorkState> { EClientNetWorkState.E_CNWS_ON_CONNECTED_FAILED }, recorder.m_States);
        Assert.Equal("127.0.0.1", recorder.m_Ip);
        Assert.Equal(port, recorder.m_Port);
        Assert.False(net.IsConnected());
    }
}
