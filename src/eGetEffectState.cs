/// <summary>
/// Life of a pick-up effect (GetEffect).
/// </summary>
public enum eGetEffectState
{
	Happen,
	Waiting_to_Fly,
	Flying,
	Arrive,
	End,
}
