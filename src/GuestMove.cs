/*
 * Moves a guest tile by tile on a grid, one step per processed frame, using TileMgr to convert
 * between world positions and tile indices. Initialize binds the guest and must run before Update
 * does anything. InitWalk or StartMove then lets Update run. Update runs a small state machine:
 * state 0 calls Check to list the open straight neighbours and picks one, preferring to keep its
 * heading, and state 1 slides the transform toward that tile and returns to state 0 on arrival.
 * Update returns 1 when no neighbour is open, so the caller can re-place the guest. NextDirection
 * and NextIndex are shared scratch arrays that Check or ProcessDest fill.
 */
using UnityEngine;


/// <summary>
/// One instance sits on each guest's GameObject and is driven by the owning Guest's Update, not by
/// Unity's own Update message, because this Update returns an int result.
/// </summary>
public class GuestMove : MonoBehaviour
{
    /// <summary>
    /// Set by Initialize. Its m_IsManager flag decides whether a neighbour tile is tested with
    /// IsEmptyOnTheTile or with IsMovingPlace_InTheGlobe.
    /// </summary>
    private Guest m_pGuest;
    /// <summary>
    /// Update returns 0 immediately until this is true, so a guest whose Initialize was never
    /// called never moves.
    /// </summary>
    private bool IsInit=false; // GuestManager Open시에만 초기화를 한다.

    /// <summary>
    /// It persists across decisions and is not advanced after a successful pick, so the next turn
    /// search starts from the slot that last succeeded.
    /// </summary>
    private int ChoiceIndex=0; // 판단시에 헷갈리지 않게 간섭하지 않는 인덱스만 줄대 0,2,4,6만 가능하게
    /// <summary>
    /// Cycles 0 → 1 → 2 → 0, and only the call that finds 0 does any work.
    /// </summary>
    private int CheckCount=0; // 3프레임마다 짤라서 검사하기 위한 체크 카운터
    /// <summary>
    /// It is used only by ProcessDest; Update steers by New_Current_Direction instead.
    /// </summary>
    private int Current_Direction=2; // 현재 방향을 표시한다. 0부터 7까지 사용한다.
    private int Gap = 1; //플레이어의 위치가 iso좌표에서 - , +가 각각 3칸씩을 차지한다. 그래서 도착지 픽스시에 약간의 포인트 조절이 필요하다.
    /// <summary>
    /// Copy of the starting position taken in ProcessDest. A chosen destination is compared with it
    /// exactly, component by component, to spot a pick that lands back on the start.
    /// </summary>
    private Vector3 _pBackupDest = Vector3.zero;
    /// <summary>
    /// Value given to Gap after ProcessDest picks a destination that differs from the start.
    /// </summary>
    private int InsertGap = 1;
    /// <summary>
    /// Value given to Gap when the picked destination equals the start. Both this and InsertGap are
    /// 1, so Gap stays 1 either way.
    /// </summary>
    private int InsertTempGap = 1;

    /// <summary>
    /// Slot d is true when the neighbour in direction d (0 to 7) passed the tile test on the latest
    /// Check or ProcessDest.
    /// </summary>
    private bool[] NextDirection = new bool[8];
    /// <summary>
    /// Slot d holds the neighbour tile index for direction d. It is only meaningful where
    /// NextDirection[d] is true and is (0,0) otherwise.
    /// </summary>
    private Point[] NextIndex = new Point[8];

    /// <summary>
    /// Also sets IsStop, so the guest stays still until InitWalk or StartMove clears it. The loops
    /// give every NextIndex slot its own Point, so later writes never alias.
    /// </summary>
    public void Initialize(Guest _pGuest) // GuestManager Open시에만 초기화를 한다.
    {
        IsInit = true;
        IsStop = true;
        m_pGuest = _pGuest;
        for (int i = 0; i < 8; ++i)
        {
            NextIndex[i] = new Point();
            NextDirection[i] = false;
        }
        for (int i = 0; i < 3; ++i)
        {
            ChoiceIndexBox[i] = 0;
        }
    }

    /// <summary>
    /// Starts a fresh walk from wherever the transform currently is. It picks a random straight
    /// heading, snaps the logical tile index to the current position and enters state 0, so the
    /// next processed Update chooses a target.
    /// </summary>
    public void InitWalk()
    {
        IsStop = false;
        // Random.Range with int arguments excludes the maximum, so this yields 0 to 7. The checks
        // below fold each odd value onto an even one (1→2, 3→4, 5→6, 7→0), giving each of 0, 2, 4
        // and 6 a 1 in 4 chance, because Update only steers along straight headings.
        New_Current_Direction = UnityEngine.Random.Range(0, 8);
        if (New_Current_Direction == 1)
            New_Current_Direction = 2;
        if (New_Current_Direction == 3)
            New_Current_Direction = 4;
        if (New_Current_Direction == 5)
            New_Current_Direction = 6;
        if (New_Current_Direction == 7)
            New_Current_Direction = 0;

        // The tile under the current position becomes NewCurrentIndex, the origin from which Check
        // measures neighbours.
        NewCurrentDest = gameObject.transform.localPosition;
        TileMgr.CenterPosToIndex_Quality(ref NewCurrentDest, out NewCurrentIndex);
        New_State = 0;
        // Faces the model along the new heading right away, before any movement.
        CheckRotation();
    }

    /// <summary>
    /// Rebuilds NextDirection and NextIndex around NewCurrentIndex and returns true if at least one
    /// straight neighbour passes the tile test. Slots 1, 3, 5 and 7 are always cleared and left
    /// false.
    /// </summary>
    public bool Check()
    {
        bool IsMove = false;
        for (int i = 0; i < 8; ++i)
        {
            NextDirection[i] = false;
            NextIndex[i].x = 0;
            NextIndex[i].y = 0;
            // A fresh copy per direction keeps the offsets from piling up. Direction 2 from (5,5)
            // with NewGap 1 tests (6,5), not a position already shifted by an earlier direction.
            Point curr_index = new Point();
            curr_index.x = NewCurrentIndex.x;
            curr_index.y = NewCurrentIndex.y;
            // Direction 0 steps y by −NewGap, 2 steps x by +NewGap, 4 steps y by +NewGap and 6
            // steps x by −NewGap. The odd cases leave the index unchanged, but the filter below
            // skips them anyway.
            switch (i)
            {
                case 0:
                    curr_index.y -= NewGap;
                    break;
                case 1:
                    break;
                case 2:
                    curr_index.x += NewGap;
                    break;
                case 3:
                    break;
                case 4:
                    curr_index.y += NewGap;
                    break;
                case 5:
                    break;
                case 6:
                    curr_index.x -= NewGap;
                    break;
                case 7:
                    break;
            }

            // Only the four straight directions are ever marked, so Update can never choose a
            // diagonal step.
            if(i==0 || i==2 || i==4 || i==6) // 일직선으로만 움직인다.
            {
                // Managers may only enter tiles that IsEmptyOnTheTile accepts, while other guests
                // use IsMovingPlace_InTheGlobe. The recorded result is the same in both branches.
                if (m_pGuest.m_IsManager)
                {
                    if (TileMgr.IsEmptyOnTheTile(curr_index))
                    {
                        NextDirection[i] = true;
                        NextIndex[i].x = curr_index.x;
                        NextIndex[i].y = curr_index.y;
                        IsMove = true;
                    }
                }
                else
                {
                    if (TileMgr.IsMovingPlace_InTheGlobe(curr_index))
                    {
                        NextDirection[i] = true;
                        NextIndex[i].x = curr_index.x;
                        NextIndex[i].y = curr_index.y;
                        IsMove = true;
                    }
                }
            }
        }

        // True as soon as any one of the four straight neighbours is open. A false result makes
        // Update return 1.
        return IsMove;
    }
    /// <summary>
    /// Heading that Update steers by. It stays −1 until InitWalk sets it; with −1, no case in the
    /// Update switches or in CheckRotation matches.
    /// </summary>
    private int New_Current_Direction = -1;
    /// <summary>
    /// −1 idle, 0 choosing the next tile, 1 moving toward NewNextDest, 2 does nothing. InitWalk
    /// sets 0.
    /// </summary>
    private int New_State = -1;
    /// <summary>
    /// World units added to one or two axes per processed Update. Because only one call in three is
    /// processed, a distance d takes about d / 0.005 processed calls, which is three times as many
    /// Update calls.
    /// </summary>
    private float New_Speed = 0.005f;

    /// <summary>
    /// Tile index of the target chosen in state 0. It is copied into NewCurrentIndex on arrival.
    /// </summary>
    private Point NewNextIndex=new Point();
    /// <summary>
    /// Logical tile the guest occupies. It is set from the position in InitWalk and is only updated
    /// on arrival, so during a move it still names the tile being left.
    /// </summary>
    private Point NewCurrentIndex = new Point();
    /// <summary>
    /// World-space centre of NewNextIndex, produced by IndexToCenterPos_Quality. The arrival test
    /// compares against its x and z only.
    /// </summary>
    private Vector3 NewNextDest = Vector3.zero;
    /// <summary>
    /// Working copy of the transform position. It is re-read at the start of every processed
    /// Update, advanced, then written back.
    /// </summary>
    private Vector3 NewCurrentDest = Vector3.zero;
    /// <summary>
    /// Neighbour distance, in tile indices, that Check uses.
    /// </summary>
    private int NewGap = 1;
    /// <summary>
    /// Reused Euler buffer so CheckRotation builds its rotation without a new vector per call.
    /// </summary>
    private Vector3 RotationVector = Vector3.zero;

    /// <summary>
    /// The three candidate headings other than the current one, including its reverse. Update
    /// rewrites it per heading, for example {2,4,6} when heading 0.
    /// </summary>
    private int[] ChoiceIndexBox = new int[3];

    /// <summary>
    /// Returns 1 only when the guest is in state 0 and no straight neighbour is open, and 0 in
    /// every other case, including frames that are skipped. A caller treats 1 as "stuck" and must
    /// relocate or re-initialise the guest.
    /// </summary>
    public int Update()
    {
        if (!IsInit)
            return 0;

        if (IsStop)
            return 0;

        // Throttle: the call that sees 0 proceeds and sets 1, the next two calls just advance the
        // counter and return. Work therefore happens on calls 1, 4, 7 and so on, a third of the
        // rate at which Update is called.
        if (CheckCount == 0)
            CheckCount = 1;
        else if (CheckCount == 1)
        {
            CheckCount = 2;
            return 0;
        }
        else if (CheckCount == 2)
        {
            CheckCount = 0;
            return 0;
        }

        // Picks up any outside change to the transform, such as a teleport, so movement always
        // continues from the actual position.
        NewCurrentDest = gameObject.transform.localPosition;

        if (New_State == -1)
            return 0;
        if (New_State == 0) // 목적지를 찾아야 하는 스테이트
        {
            // Check also refreshes NextDirection and NextIndex, which the choice below depends on.
            if (!Check())
            {
                return 1; // 도착지를 찾지 못했고, 목적지도 찾을수 없다면 길찾이 실패다.
            }

            // 0 to 6 inclusive. Each heading compares it with a different single value (0, 2, 4 or
            // 6 against 0, 1, 2 or 3), so while the forward tile is open there is a 1 in 7 chance
            // of trying a turn.
            int Test = UnityEngine.Random.Range(0, 7);
            // Only the straight headings have branches. The odd cases just break, leaving state 0
            // so the choice is retried on the next processed call.
            switch (New_Current_Direction)
            {
                case 0:
                    // Heading 0: the candidates are 2, 4 and 6, that is every straight direction
                    // except the current one.
                    ChoiceIndexBox[0] = 2;ChoiceIndexBox[1] = 4;ChoiceIndexBox[2] = 6;
                    // Forward open: usually keep going, and occasionally try a turn.
                    if (NextDirection[New_Current_Direction])
                    {
                        if (Test == 0)
                        {
                            // Round-robin over ChoiceIndexBox starting at ChoiceIndex, trying each
                            // of the three candidates once. For example, with ChoiceIndex 1 and
                            // only 6 open, 4 fails, ChoiceIndex becomes 2, 6 is taken and
                            // ChoiceIndex stays 2.
                            for (int i = 0; i < 3; ++i)
                            {
                                if (NextDirection[ChoiceIndexBox[ChoiceIndex]])
                                {
                                    New_State = 1;
                                    // A change of heading needs a new target and a new facing,
                                    // hence the index copy, the position lookup and CheckRotation.
                                    New_Current_Direction = ChoiceIndexBox[ChoiceIndex];
                                    NewNextIndex.x = NextIndex[New_Current_Direction].x;
                                    NewNextIndex.y = NextIndex[New_Current_Direction].y;
                                    TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                                    CheckRotation();
                                    return 0;
                                }
                                // Wraps ChoiceIndex 2 back to 0, keeping it inside the three-slot
                                // box.
                                if (ChoiceIndex == 2)
                                    ChoiceIndex = 0;
                                else
                                    ChoiceIndex++;
                            }
                        }
                        else
                        {
                            // Straight ahead: the heading is unchanged, so the facing already
                            // matches and CheckRotation is not called.
                            New_State = 1;
                            NewNextIndex.x = NextIndex[New_Current_Direction].x;
                            NewNextIndex.y = NextIndex[New_Current_Direction].y;
                            TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                            return 0;
                        }
                    }
                    else
                    {
                        // Forward blocked. Check returned true, so at least one of the three
                        // candidates is open, and this loop always finds it within three tries.
                        for (int i = 0; i < 3; ++i)
                        {
                            if (NextDirection[ChoiceIndexBox[ChoiceIndex]])
                            {
                                New_State = 1;
                                New_Current_Direction = ChoiceIndexBox[ChoiceIndex];
                                NewNextIndex.x = NextIndex[New_Current_Direction].x;
                                NewNextIndex.y = NextIndex[New_Current_Direction].y;
                                TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                                CheckRotation();
                                return 0;
                            }
                            if (ChoiceIndex == 2)
                                ChoiceIndex = 0;
                            else
                                ChoiceIndex++;
                        }
                    }
                    break;
                case 1:
                    break;
                case 2:
                    // Heading 2: the candidates are 0, 4 and 6. The turn is tried when Test is 1.
                    ChoiceIndexBox[0] = 0; ChoiceIndexBox[1] = 4; ChoiceIndexBox[2] = 6;
                    if (NextDirection[New_Current_Direction])
                    {
                        if (Test == 1)
                        {
                            for (int i = 0; i < 3; ++i)
                            {
                                if (NextDirection[ChoiceIndexBox[ChoiceIndex]])
                                {
                                    New_State = 1;
                                    New_Current_Direction = ChoiceIndexBox[ChoiceIndex];
                                    NewNextIndex.x = NextIndex[New_Current_Direction].x;
                                    NewNextIndex.y = NextIndex[New_Current_Direction].y;
                                    TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                                    CheckRotation();
                                    return 0;
                                }
                                if (ChoiceIndex == 2)
                                    ChoiceIndex = 0;
                                else
                                    ChoiceIndex++;
                            }
                        }
                        else
                        {
                            New_State = 1;
                            NewNextIndex.x = NextIndex[New_Current_Direction].x;
                            NewNextIndex.y = NextIndex[New_Current_Direction].y;
                            TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                            return 0;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 3; ++i)
                        {
                            if (NextDirection[ChoiceIndexBox[ChoiceIndex]])
                            {
                                New_State = 1;
                                New_Current_Direction = ChoiceIndexBox[ChoiceIndex];
                                NewNextIndex.x = NextIndex[New_Current_Direction].x;
                                NewNextIndex.y = NextIndex[New_Current_Direction].y;
                                TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                                CheckRotation();
                                return 0;
                            }
                            if (ChoiceIndex == 2)
                                ChoiceIndex = 0;
                            else
                                ChoiceIndex++;
                        }
                    }
                    break;
                case 3:
                    break;
                case 4:
                    // Heading 4: the candidates are 0, 2 and 6. The turn is tried when Test is 2.
                    ChoiceIndexBox[0] = 0; ChoiceIndexBox[1] = 2; ChoiceIndexBox[2] = 6;
                    if (NextDirection[New_Current_Direction])
                    {
                        // Unlike headings 0 and 2, a failed turn attempt here does not end the
                        // choice. Control falls through to the straight step below, so heading 4
                        // always leaves state 0 on this call.
                        if (Test == 2)
                        {
                            for (int i = 0; i < 3; ++i)
                            {
                                if (NextDirection[ChoiceIndexBox[ChoiceIndex]])
                                {
                                    New_State = 1;
                                    New_Current_Direction = ChoiceIndexBox[ChoiceIndex];
                                    NewNextIndex.x = NextIndex[New_Current_Direction].x;
                                    NewNextIndex.y = NextIndex[New_Current_Direction].y;
                                    TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                                    CheckRotation();
                                    return 0;
                                }
                                if (ChoiceIndex == 2)
                                    ChoiceIndex = 0;
                                else
                                    ChoiceIndex++;
                            }
                        }
                        // Reached when no turn was tried or none was open. It continues forward
                        // without re-facing.
                        New_State = 1;
                        NewNextIndex.x = NextIndex[New_Current_Direction].x;
                        NewNextIndex.y = NextIndex[New_Current_Direction].y;
                        TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                        return 0;
                    }
                    else
                    {
                        for (int i = 0; i < 3; ++i)
                        {
                            if (NextDirection[ChoiceIndexBox[ChoiceIndex]])
                            {
                                New_State = 1;
                                New_Current_Direction = ChoiceIndexBox[ChoiceIndex];
                                NewNextIndex.x = NextIndex[New_Current_Direction].x;
                                NewNextIndex.y = NextIndex[New_Current_Direction].y;
                                TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                                CheckRotation();
                                return 0;
                            }
                            if (ChoiceIndex == 2)
                                ChoiceIndex = 0;
                            else
                                ChoiceIndex++;
                        }
                    }
                    break;
                case 5:
                    break;
                case 6:
                    // Heading 6: the candidates are 0, 2 and 4. The turn is tried when Test is 3,
                    // and, as with heading 4, a failed turn falls through to going straight.
                    ChoiceIndexBox[0] = 0; ChoiceIndexBox[1] = 2; ChoiceIndexBox[2] = 4;
                    if (NextDirection[New_Current_Direction])
                    {
                        if (Test == 3)
                        {
                            for (int i = 0; i < 3; ++i)
                            {
                                if (NextDirection[ChoiceIndexBox[ChoiceIndex]])
                                {
                                    New_State = 1;
                                    New_Current_Direction = ChoiceIndexBox[ChoiceIndex];
                                    NewNextIndex.x = NextIndex[New_Current_Direction].x;
                                    NewNextIndex.y = NextIndex[New_Current_Direction].y;
                                    TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                                    CheckRotation();
                                    return 0;
                                }
                                if (ChoiceIndex == 2)
                                    ChoiceIndex = 0;
                                else
                                    ChoiceIndex++;
                            }
                        }
                        New_State = 1;
                        NewNextIndex.x = NextIndex[New_Current_Direction].x;
                        NewNextIndex.y = NextIndex[New_Current_Direction].y;
                        TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                        return 0;
                    }
                    else
                    {
                        for (int i = 0; i < 3; ++i)
                        {
                            if (NextDirection[ChoiceIndexBox[ChoiceIndex]])
                            {
                                New_State = 1;
                                New_Current_Direction = ChoiceIndexBox[ChoiceIndex];
                                NewNextIndex.x = NextIndex[New_Current_Direction].x;
                                NewNextIndex.y = NextIndex[New_Current_Direction].y;
                                TileMgr.IndexToCenterPos_Quality(ref NewNextIndex, out NewNextDest);
                                CheckRotation();
                                return 0;
                            }
                            if (ChoiceIndex == 2)
                                ChoiceIndex = 0;
                            else
                                ChoiceIndex++;
                        }
                    }
                    break;
                case 7:
                    break;
            }
        }
        else if (New_State == 1) // 목적지까지 움직이는 스테이트
        {
            // Arrival is when both x and z are within one step of the target centre; y is ignored.
            // The position is not snapped to NewNextDest, so it can end up to one step short of
            // the exact centre.
            if (
                ((System.Math.Abs(NewCurrentDest.x - NewNextDest.x) < New_Speed) == true) &&
                ((System.Math.Abs(NewCurrentDest.z - NewNextDest.z) < New_Speed) == true))
            {
                // 여기서 멈춘다.
                NewCurrentIndex.x = NewNextIndex.x;
                // Completes the tile move. From here, Check measures from the tile just reached.
                NewCurrentIndex.y = NewNextIndex.y;
                New_State = 0; // 도착하면 다시 목적지를 찾아내야 한다.
                return 0;
            }

            // 움직이는중 체크부분
            switch (New_Current_Direction)
            {
                case 0:
                    NewCurrentDest.z += New_Speed;
                    break;
                case 1:
                    NewCurrentDest.x += New_Speed;
                    NewCurrentDest.z += New_Speed;
                    break;
                case 2:
                    NewCurrentDest.x += New_Speed;
                    break;
                case 3:
                    NewCurrentDest.x += New_Speed;
                    NewCurrentDest.z -= New_Speed;
                    break;
                case 4:
                    NewCurrentDest.z -= New_Speed;
                    break;
                case 5:
                    NewCurrentDest.x -= New_Speed;
                    NewCurrentDest.z -= New_Speed;
                    break;
                case 6:
                    NewCurrentDest.x -= New_Speed;
                    break;
                case 7:
                    NewCurrentDest.x -= New_Speed;
                    NewCurrentDest.z += New_Speed;
                    break;
            }
            // Writes back local position, the same space that InitWalk and the arrival test read.
            gameObject.transform.localPosition = NewCurrentDest;
        }
        else if (New_State == 2)
        {
        }
        return 0;
    }

    /// <summary>
    /// Sets the yaw to heading × 45°, for example 6 × 45 = 270°. Pitch and roll are always zero. A
    /// heading outside 0 to 7 matches no case and yields the identity rotation.
    /// </summary>
    public void CheckRotation()
    {
        RotationVector.x = 0.0f;
        RotationVector.y = 0.0f;
        RotationVector.z = 0.0f;
        switch (New_Current_Direction)
        {
            case 0:
                RotationVector.y = 0.0f;
                break;
            case 1:
                RotationVector.y = 45.0f;
                break;
            case 2:
                RotationVector.y = 90.0f;
                break;
            case 3:
                RotationVector.y = 135.0f;
                break;
            case 4:
                RotationVector.y = 180.0f;
                break;
            case 5:
                RotationVector.y = 225.0f;
                break;
            case 6:
                RotationVector.y = 270.0f;
                break;
            case 7:
                RotationVector.y = 315.0f;
                break;
        }
        gameObject.transform.localRotation = Quaternion.Euler(RotationVector);
    }

    /// <summary>
    /// Starts true, and Initialize sets it true again, so a guest stays still until InitWalk or
    /// StartMove runs.
    /// </summary>
    bool IsStop = true;
    /// <summary>
    /// Pauses Update without touching state, target or throttle counter. StartMove resumes the same
    /// move.
    /// </summary>
    public void StopMove()
    {
        IsStop = true;
    }
    public void StartMove()
    {
        IsStop = false;
    }



    /// <summary>
    /// Alternative picker over all eight directions, steered by Current_Direction and Gap, which
    /// writes a world-space target to _pDest. Every return yields true. When no destination is
    /// found, _pDest is left equal to the current position.
    /// </summary>
    bool ProcessDest(out Vector3 _pDest)
    {
        TileMgr.__clear();

        Vector3 CurrPos = new Vector3();
        CurrPos = gameObject.transform.localPosition;
        // Default result: staying where it is. Any path that finds nothing returns with this
        // value.
        _pDest = CurrPos;

        // Snapshot for the exact-equality check made after each pick.
        _pBackupDest.x = _pDest.x;
        _pBackupDest.y = _pDest.y;
        _pBackupDest.z = _pDest.z;

        Point Curr_Index=new Point();
        TileMgr.CenterPosToIndex_Quality(ref _pDest, out Curr_Index);

        bool IsMove = false;
        // Unlike Check, this fills all eight slots, diagonals included: direction 1 is (+Gap,
        // −Gap), 3 is (+Gap, +Gap), 5 is (−Gap, +Gap) and 7 is (−Gap, −Gap).
        for (int i = 0; i < 8; ++i)
        {
            // Replaces the Point objects that Initialize created, so NextIndex slots filled here
            // are fresh instances.
            NextIndex[i] = new Point();
            NextDirection[i] = false;
            NextIndex[i].x = 0;
            NextIndex[i].y = 0;
            Point curr_index = new Point();
            curr_index.x = Curr_Index.x;
            curr_index.y = Curr_Index.y;
            switch (i)
            {
                case 0:
                    curr_index.y-=Gap;
                    break;
                case 1:
                    curr_index.x += Gap;curr_index.y -= Gap;
                    break;
                case 2:
                    curr_index.x += Gap;
                    break;
                case 3:
                    curr_index.x += Gap; curr_index.y += Gap;
                    break;
                case 4:
                    curr_index.y += Gap;
                    break;
                case 5:
                    curr_index.x -= Gap;curr_index.y += Gap;
                    break;
                case 6:
                    curr_index.x -= Gap;
                    break;
                case 7:
                    curr_index.x -= Gap;curr_index.y -= Gap;
                    break;
            }

            // Same tile rule as Check: managers use IsEmptyOnTheTile and others use
            // IsMovingPlace_InTheGlobe.
            if (m_pGuest.m_IsManager)
            {
                if (TileMgr.IsEmptyOnTheTile(curr_index))
                {
                    NextDirection[i] = true;
                    NextIndex[i].x = curr_index.x;
                    NextIndex[i].y = curr_index.y;
                    IsMove = true;
                }
            }
            else
            {
                if (TileMgr.IsMovingPlace_InTheGlobe(curr_index))
                {
                    NextDirection[i] = true;
                    NextIndex[i].x = curr_index.x;
                    NextIndex[i].y = curr_index.y;
                    IsMove = true;
                }
            }
        }

        // Surrounded on all eight sides, so it returns with _pDest still at the current position.
        if (IsMove == false)
        {
            return true;
        }


        int Count = 0;


        // 0 to 11: 0 tries a "Left" turn and 1 a "Right" turn, each with a 1 in 12 chance, and
        // anything else goes straight. A failed turn resets this to 2, so every later pass of the
        // loop only tries straight.
        int TestRotation = UnityEngine.Random.Range(0, 12);
        while (true)
        {
            ++Count;
            // At most three attempts. Count is 1, 2 and 3 on the tries, and the fourth pass
            // returns with _pDest at the current position.
            if (Count > 3)
            {
                return true;
            }
            // For heading d, Left tries d−1 and Right tries d+1 (mod 8), except heading 5, which
            // tries 6 for Left and 4 for Right. A blocked straight step rotates Current_Direction
            // by +3 mod 8 before the next try.
            switch (Current_Direction)
            {
                case 0:
                    if (TestRotation == 0) // Left
                    {
                        if (NextDirection[7])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[7], out _pDest);
                            Current_Direction = 7;
                            // Exact float equality with the start position picks which gap value
                            // is stored. Since both gap fields are 1, Gap ends at 1 in both
                            // branches.
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation == 1) // Right
                    {
                        if (NextDirection[1])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[1], out _pDest);
                            Current_Direction = 1;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    // Straight attempt, also reached after a failed turn because TestRotation was
                    // reset to 2.
                    if (TestRotation != 0 && TestRotation != 1)
                    {
                        if (NextDirection[Current_Direction])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[Current_Direction], out _pDest);
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            // Forward blocked: heading 0 becomes 3. Current_Direction keeps this
                            // value even if all three attempts fail, so the next call starts from
                            // the rotated heading.
                            Current_Direction = 3;
                        }
                    }
                    break;
                case 1:
                    if (TestRotation == 0) // Left
                    {
                        if (NextDirection[0])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[0], out _pDest);
                            Current_Direction = 0;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation == 1) // Right
                    {
                        if (NextDirection[2])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[2], out _pDest);
                            Current_Direction = 2;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation != 0 && TestRotation != 1)
                    {
                        if (NextDirection[Current_Direction])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[Current_Direction], out _pDest);
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            // Heading 1 blocked becomes 4, following the same +3 pattern: 0→3,
                            // 1→4, 2→5, and so on.
                            Current_Direction = 4;
                        }
                    }
                    break;
                case 2:
                    if (TestRotation == 0) // Left
                    {
                        if (NextDirection[1])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[1], out _pDest);
                            Current_Direction = 1;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation == 1) // Right
                    {
                        if (NextDirection[3])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[3], out _pDest);
                            Current_Direction = 3;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation != 0 && TestRotation != 1)
                    {
                        if (NextDirection[Current_Direction])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[Current_Direction], out _pDest);
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            Current_Direction = 5;
                        }
                    }
                    break;
                case 3:
                    if (TestRotation == 0) // Left
                    {
                        if (NextDirection[2])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[2], out _pDest);
                            Current_Direction = 2;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation == 1) // Right
                    {
                        if (NextDirection[4])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[4], out _pDest);
                            Current_Direction = 4;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation != 0 && TestRotation != 1)
                    {
                        if (NextDirection[Current_Direction])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[Current_Direction], out _pDest);
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            Current_Direction = 6;
                        }
                    }
                    break;
                case 4:
                    if (TestRotation == 0) // Left
                    {
                        if (NextDirection[3])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[3], out _pDest);
                            Current_Direction = 3;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation == 1) // Right
                    {
                        if (NextDirection[5])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[5], out _pDest);
                            Current_Direction = 5;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation != 0 && TestRotation != 1)
                    {
                        if (NextDirection[Current_Direction])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[Current_Direction], out _pDest);
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            Current_Direction = 7;
                        }
                    }
                    break;
                case 5:
                    // Heading 5 tries 6 for Left and 4 for Right.
                    if (TestRotation == 0) // Left
                    {
                        if (NextDirection[6])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[6], out _pDest);
                            Current_Direction = 6;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation == 1) // Right
                    {
                        if (NextDirection[4])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[4], out _pDest);
                            Current_Direction = 4;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation != 0 && TestRotation != 1)
                    {
                        if (NextDirection[Current_Direction])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[Current_Direction], out _pDest);
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            // Heading 5 blocked wraps to 0 ((5+3) mod 8).
                            Current_Direction = 0;
                        }
                    }
                    break;
                case 6:
                    if (TestRotation == 0) // Left
                    {
                        if (NextDirection[7])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[7], out _pDest);
                            Current_Direction = 7;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation == 1) // Right
                    {
                        if (NextDirection[5])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[5], out _pDest);
                            Current_Direction = 5;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation != 0 && TestRotation != 1)
                    {
                        if (NextDirection[Current_Direction])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[Current_Direction], out _pDest);
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            // Heading 6 blocked wraps to 1 ((6+3) mod 8).
                            Current_Direction = 1;
                        }
                    }
                    break;
                case 7:
                    if (TestRotation == 0) // Left
                    {
                        if (NextDirection[0])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[0], out _pDest);
                            Current_Direction = 0;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation == 1) // Right
                    {
                        if (NextDirection[6])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[6], out _pDest);
                            Current_Direction = 6;
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            TestRotation = 2;
                        }
                    }
                    if (TestRotation != 0 && TestRotation != 1)
                    {
                        if (NextDirection[Current_Direction])
                        {
                            TileMgr.IndexToCenterPos_Quality(ref NextIndex[Current_Direction], out _pDest);
                            if (_pBackupDest.x == _pDest.x && _pBackupDest.y == _pDest.y && _pBackupDest.z == _pDest.z)
                            {
                                Gap = InsertTempGap;
                                Util.LogError("중복");
                            }
                            else
                            {
                                Gap = InsertGap;
                            }
                            return true;
                        }
                        else
                        {
                            // Heading 7 blocked wraps to 2 ((7+3) mod 8).
                            Current_Direction = 2;
                        }
                    }
                    break;

            }
        }
    }
    public bool GetNext()
    {
        return true;
    }
    public void Show(bool _IsShow)
    {
    }
}
