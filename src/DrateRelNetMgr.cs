/*
 * Keeps one static connection to a DrateRel server and turns its received packets into handled
 * packets. Connect drops any existing server object, creates a new one and records the outcome in
 * m_eConnectState, and Connect_ReTry repeats Connect on failure. Process checks the receive queue,
 * pops one packet and passes it to DrateRelPacketProcess.execute. The server object and the state
 * are static, so every caller and every instance share them.
 */
using System;


public class DrateRelNetMgr
{
    public static DrateRelNetServer m_pServer = null;
    /// <summary>
    /// Set to connecting only after a successful Connect; it is try_connection during an attempt
    /// and disconnect after a failure or DisConnect.
    /// </summary>
    static eConncectState m_eConnectState;

    /// <summary>
    /// Because both fields are static, constructing an instance resets the shared state for every
    /// caller.
    /// </summary>
    public DrateRelNetMgr()
    {
        m_pServer = null;
        m_eConnectState = eConncectState.disconnect;
    }

    /// <summary>
    /// Returns true only when the state is connecting, a server object exists and that object
    /// reports itself connected.
    /// </summary>
    public static bool IsConnect()
    {
        if (m_eConnectState != eConncectState.connecting)
        {
            return false;
        }

        if (m_pServer == null)
        {
            return false;
        }

        return m_pServer.IsConnected();
    }

    /// <summary>
    /// Makes at most four Connect calls: if index 0, 1 and 2 fail, each is followed by a 1 ms
    /// sleep, and the failure at index 3 breaks out and returns false.
    /// </summary>
    public static bool Connect_ReTry(string _Ip, int _Port)
    {
        int RetryCount = 3;
        int ReTryIndex = 0;

        while (true)
        {
            if (true == Connect(_Ip, _Port))
            {
                return true;
            }

            if (ReTryIndex == RetryCount)
            {
                break;
            }

            System.Threading.Thread.Sleep(1);

            ++ReTryIndex;
        }

        return false;
    }

    public static bool Connect(string _Ip, int _Port)
    {
        if (Util.IsLoging)
        {
		    Util.Log("start Connect( Ip :" + _Ip + ", Port :" + _Port);
        }

        // An existing server is torn down first, and DisConnect already sleeps 100 ms, so this
        // path waits about 200 ms before the new attempt.
        if (m_pServer != null)
        {
            if (Util.IsLoging)
            {
                Util.Log("if (m_pServer != null");
            }
            DisConnect();

            System.Threading.Thread.Sleep(100);
        }

        // While the attempt runs, IsConnect returns false because the state is not yet connecting.
        m_eConnectState = eConncectState.try_connection;

        // 연결 객체 생성
        try
        {
            m_pServer = new DrateRelNetServer("DrateRelServer");
            if (Util.IsLoging)
            {
                Util.Log(" new DrateRelServer ");
            }
        }
        catch (Exception ex)
        {
            if (Util.IsLoging)
            {
                Util.Log("new DrateRelServer ex : " + ex.Message);
            }
            m_eConnectState = eConncectState.disconnect;
            return false;
        }

        // 시도.
        try
        {
            if (Util.IsLoging)
            {
                Util.Log(" try -- Connect -- ");
            }
	        if (false == m_pServer.Connect(_Ip, _Port, true))
	        {
                if (Util.IsLoging)
                {
                    Util.Log(" m_pServer.Connect   ---- FAIL");
                }
		        m_eConnectState = eConncectState.disconnect;
		        return false;
	        }
     
        }
        catch (Exception ex)
        {
            if (Util.IsLoging)
            {
                Util.Log(" m_pServer.Connect  Ex :: " + ex.Message);
            }
            m_eConnectState = eConncectState.disconnect;
            return false;
        }

        // 연결 성공.
        m_eConnectState = eConncectState.connecting;

        if (Util.IsLoging)
        {
            Util.Log(" m_pServer.Connect  Success!! ");
        }

        return true;
    }

    public static void DisConnect()
    {
        if (Util.IsLoging)
        {
            Util.Log("DisConnectRoutServer");
        }
        // The state is marked disconnected before the null check, so even a call with no server
        // leaves it as disconnect.
        m_eConnectState = eConncectState.disconnect;
        if (null == m_pServer)
        {
            return;
        }

        m_pServer.Disconnect();
        m_pServer = null;
        System.Threading.Thread.Sleep(100);
    }

    /// <summary>
    /// Returns true only when a server exists, reports connected and has a non-empty receive queue.
    /// A server that reports disconnected has its reference dropped without Disconnect and without
    /// a state change, so later IsConnect calls fail on the null check.
    /// </summary>
    static bool Inspect_Received_Packet()
    {
        if (null == m_pServer)
            return false;

        if (false == m_pServer.IsConnected())
        {
            m_pServer = null;
            return false;
        }

        if (true == m_pServer.IsRecvQueueEmpty())
        {
            return false;
        }

        return true;
    }

    public static DRATEREL_PACKET Process()
    {
        if (false == Inspect_Received_Packet())
        {
            return null;
        }

        // The pop happens only after the queue was found non-empty.
        DRATEREL_PACKET pkt = m_pServer.PopPacket();

        if ( null != pkt)
        {
            // The packet goes by ref, so the value returned is whatever execute leaves in pkt.
            DrateRelPacketProcess.execute(ref pkt);
        }

        return pkt;
    }
}
