/*
 * A UI panel whose Initialize and Refresh only run the UiBase behavior.
 */
using UnityEngine;

public class C_ui_chef_scroll_con_objList : UiBase
{
	public override void Initialize( eUI _ui )
	{
		base.Initialize( _ui );
	}
	public override void Refresh()
	{
		base.Refresh();
	}
}
