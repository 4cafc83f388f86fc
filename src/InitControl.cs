/*
 * Places a spawned actor for its entrance and plays its opening action. SetInitData supplies a
 * grid and a target. Init then applies scale, picks a random target if none is set, and dispatches
 * on type either to a grid cell or to an off-screen spawn on the left or right. Off-screen spawns
 * make the actor stand facing inward and, when IsSendMsg is set, send the spawn to the server;
 * InitPositionMsg applies such a position with the target session. MoveEnter and PositionEnter are
 * separate entrances that drive MoveControl or the action control directly.
 */
using UnityEngine;

public class InitControl : ControlActionBase
{
    /// <summary>
    /// Action names passed to ActionControl: the enter action for grid and positioned entrances,
    /// and the stand action for off-screen spawns.
    /// </summary>
    private string m_sInitAction = "enter";
    private string m_sStandAction = "stand";
    /// <summary>
    /// Grid origin and cell size used by FixureInit(row, column); SetInitData does not keep its top
    /// and right arguments.
    /// </summary>
    private float m_fBottom = 0;
    private float m_fLeft = 0;
    private float m_fCellWidth = 0;
    private float m_fCellHeight = 0;
    private ModelGameObject m_TargetObj;

	EasyMotion2D.Camera2D m_Camera2D;
	/// <summary>
	/// Level move bounds. When null, the off-screen spawns use the 2D camera's screen edges
	/// instead.
	/// </summary>
	private MoveRange m_Range;
		
	MoveControl m_CMove;


    void Awake()
    {
        Start();

        if (m_aActionControl == null)
            m_aActionControl = GetComponent<ActionControl>();

		if (m_CMove == null)
			m_CMove = GetComponent<MoveControl>();

		// Requires SceneControl.mSelf to exist before this component wakes.
		m_Camera2D = SceneControl.mSelf.m_Camera2D;

		SetRange();
    }

	public void SetRange()
	{
		m_Range = LevelMgr.gMoveRange;
	}
	
    public void SetInitData(ModelGameObject targetObj,float top, float bottom, float left, float right, float cellWidth, float cellHeight)
    {
        m_fBottom = bottom;
        m_fLeft = left;
        m_fCellWidth = cellWidth;
        m_fCellHeight = cellHeight;
        m_TargetObj = targetObj;
    }

    public void Init(int type, int orderId, int row, int column, float zoom)
    {
        if (m_aActionControl == null)
            m_aActionControl = GetComponent<ActionControl>();

        // A non-positive zoom keeps the current scale.
        if (m_aActionControl != null && zoom > 0)
        {
            m_aActionControl.Scale = zoom;
        }

        if (m_TargetObj == null)
        {
            SetTargetObj();
        }

        // Type 1 picks a random side, 4 uses the grid cell, and 6 always enters from the right.
        // Any other type only sets scale and target.
        switch (type)
        {
            case 1:
                RandomRightLeft(orderId);
                break;
            case 4:
                FixureInit(row, column);
                break;
            case 6:
                RandomRight(orderId);
                break;
        }

    }

	public void MoveEnter( Point stop, float speed)
	{
		// Speed is set before BeginMove so the move uses it.
		m_CMove.m_fSpeed = speed;
		m_CMove.BeginMove( 0, stop, Vector3.zero, null );
	}

    public void PositionEnter( Vector3 position, int dir)
    {
        transform.position = position;
        Vector3 _Dir = Vector3.zero;
        _Dir.y = 1;
        _Dir.x = dir;

		if(position.x < transform.position.x)
		{
			_Dir.x = -1;
		}
        
        m_aActionControl.Init(m_sInitAction, _Dir);
    }

    public void FixureInit(int row, int column)
    {
        Vector3 _Position = transform.position;
        // Rows and columns are 1-based and land on cell centres. Example: left 100, cell width 80,
        // column 3 gives x = 100 + 160 + 40 = 300.
        _Position.x = m_fLeft + (column - 1) * m_fCellWidth + m_fCellWidth / 2;
        _Position.y = m_fBottom + (row - 1) * m_fCellHeight + m_fCellHeight / 2;
        transform.position = _Position;

        if (m_aActionControl != null)
        {
            Vector3 _Dir = Vector3.zero;
            _Dir.x = 1;
            // Faces right unless the target stands to the left; with no target it faces right.
            if (m_TargetObj != null)
            {
                if (m_TargetObj.GObject.transform.position.x < _Position.x)
                {
                    _Dir.x = -1;
                }
            }
            m_aActionControl.Init(m_sInitAction, _Dir);
        }
    }

    /// <summary>
    /// Uses the given grid and direction instead of the values stored by SetInitData.
    /// </summary>
    public void FixureInit(int dir, float left, float bottom, float cellWidth, float cellHeight, int row, int column)
    {
        Vector3 _Position = transform.position;
        _Position.x = left + (column - 1) * cellWidth + cellWidth / 2;
        _Position.y = bottom + (row - 1) * cellHeight + cellHeight / 2;
        transform.position = _Position;

        if (m_aActionControl != null)
        {
            Vector3 _Dir = Vector3.zero;
            _Dir.x = dir;
            _Dir.y = 1;
            
            m_aActionControl.Init(m_sInitAction, _Dir);
        }
    }


    public void RandomRightLeft(int orderId)
    {
        // The integer Range excludes its maximum, so proc is 1 or 2 with equal chance.
        int proc = UnityEngine.Random.Range(1, 3);
        Vector3 _Dir = Vector3.zero;
        if (proc == 1)
        {
            RandomLeft(orderId);
            _Dir.x = 1;
        }
        else
        {
            RandomRight(orderId);
            _Dir.x = -1;
        }
    }


    public void RandomRight(int orderId)
    {
        if (m_TargetObj == null)
        {
            SetTargetObj();
        }

        if (m_TargetObj != null)
        {
            Vector3 _Position = transform.position;
            // y is random inside the action control's range, kept 50 in from top and bottom.
            _Position.y = UnityEngine.Random.Range(m_aActionControl.m_Range.bottom + 50, m_aActionControl.m_Range.top - 50);
            
			
			float right = 0f;
			if(m_Range != null)
			{
				right = m_Range.right;
			}
			else
			{
				right = m_Camera2D.transform.position.x + m_Camera2D.screenWidth / 2f; 
			}
			
			Vector3 _Dir = Vector3.zero;

            // Spawns 80 to 150 past the right edge, facing left. Example: an edge at 1000 gives x
            // between 1080 and 1150.
            _Position.x = UnityEngine.Random.Range(right + 80, right + 150);
            _Dir.x = -1;
            transform.position = _Position;

            if (m_aActionControl != null)
            {
                m_aActionControl.Stand(m_sStandAction, _Dir);
            }

			// Depth is refreshed after the position change.
			m_aActionControl.UpdateDepth();

            if (IsSendMsg)
            {

				// In scene type 1 the spawn is sent only when IsPveMoreServer is set; in other
				// scene types it is always sent, with facing as -1 or 1.
				if ( m_sSceneControl.SceneType == 1 )
				{
					if( Client.CurrentScene.IsPveMoreServer )
					{
						CClientSendMessage.SendPveAddMonster(m_sSceneControl.GetJMonstersIndex(), SessionId, Data.Id, orderId, m_TargetObj.SessionId, transform.position, (int)_Dir.x);	
					}
				}
				else
				{
					CClientSendMessage.SendPveAddMonster(m_sSceneControl.GetJMonstersIndex(), SessionId, Data.Id, orderId, m_TargetObj.SessionId, transform.position, (int)_Dir.x);	
				}        
            }
        }
    }

    public void RandomLeft(int orderId)
    {
        if (m_TargetObj == null)
        {
            SetTargetObj();
        }

        if (m_TargetObj != null)
        {
            Vector3 _Position = transform.position;
            _Position.y = UnityEngine.Random.Range(m_aActionControl.m_Range.bottom + 50, m_aActionControl.m_Range.top - 50);

			float left = 0f;
			if(m_Range != null)
			{
				left = m_Range.left;
			}
			else
			{
				left = m_Camera2D.transform.position.x - m_Camera2D.screenWidth / 2f; 
			}

            Vector3 _Dir = Vector3.zero;

            // Mirror of RandomRight: 80 to 150 before the left edge, facing right.
            _Position.x = UnityEngine.Random.Range(left - 150, left - 80);
            _Dir.x = 1;
            transform.position = _Position;

            if (m_aActionControl != null)
            {
                m_aActionControl.Stand(m_sStandAction, _Dir);
            }

			m_aActionControl.UpdateDepth();

            if (IsSendMsg)
            {

				if ( m_sSceneControl.SceneType == 1 )
				{
					if( Client.CurrentScene.IsPveMoreServer )
					{
						CClientSendMessage.SendPveAddMonster(m_sSceneControl.GetJMonstersIndex(), SessionId, Data.Id, orderId, m_TargetObj.SessionId, transform.position, (int)_Dir.x);	
					}
				}
				else
				{
					CClientSendMessage.SendPveAddMonster(m_sSceneControl.GetJMonstersIndex(), SessionId, Data.Id, orderId, m_TargetObj.SessionId, transform.position, (int)_Dir.x);	
				}        
            }
        }
    }

    public void SetTargetObj(ModelGameObject targetObject)
    {
        m_TargetObj = targetObject;
    }

    public void SetTargetObj()
    {
        // Picks a uniformly random index among friend objects and takes it only if its status is
        // not 8; otherwise the target stays null with no retry. An empty collection keeps the
        // previous target.
        if (m_sSceneControl.FriendGamObjs.Count > 0)
        {
            m_TargetObj = null;
            int proc = UnityEngine.Random.Range(0, m_sSceneControl.FriendGamObjs.Count);
            int i = 0;
            foreach (ModelGameObject _Object in m_sSceneControl.FriendGamObjs.Values)
            {
                if (i == proc && _Object.CAction.CurrStatus != 8)
                {
                    m_TargetObj = _Object;
                    break;
                }
                i++;
            }
        }
    }

    public void InitPositionMsg(long targetSession, Vector3 position, int dir)
    {
		// An unknown session keeps the current target.
		if (m_sSceneControl.FriendGamObjs.ContainsKey(targetSession))
		{
			m_TargetObj = m_sSceneControl.FriendGamObjs[targetSession];
		}

        // Sets localPosition, unlike the spawn methods, which set the world position.
        transform.localPosition = position;

        if (m_aActionControl != null)
        {
            Vector3 _Dir = Vector3.zero;
            _Dir.x = dir;
            _Dir.y = 1;
            
            m_aActionControl.Init(m_sInitAction, _Dir);
        }

		m_aActionControl.UpdateDepth();
    }
}
