/// <summary>
/// Buy-store answer that logs its runtime type name through __Log and then runs the shared
/// PK_MC_BUY_STORE processing.
/// </summary>
public class PK_MC_BUY_STORE_NORMAL : PK_MC_BUY_STORE
{
    public PK_MC_BUY_STORE_NORMAL(ref PACKET data)
        : base(ref data)
    {
    }

    public override void Process()
    {
        if (Util.IsLoging)
        {
            string sName = GetType().ToString();
            __Log(sName);
        }

        base.Process();
    }
}
