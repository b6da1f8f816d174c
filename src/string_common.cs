/// <summary>
/// string_common IDs used by C_PK_RANKING, which the game's code does not number; numbered after
/// eDefineUi_Text's block, and the string table must hold these rows (set_show_count holds a number).
/// </summary>
public enum string_common
{
	set_show_count = 70000941,
	get_rose_str,
	free_rose_get_str,
	give_rose_fail,
}
