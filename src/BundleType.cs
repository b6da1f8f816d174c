/// <summary>
/// Asset bundle slot, one per line of the patch list (C_ui_login_patch counts 4 files).
/// Invalid sits just before the first slot, since PatchLoader steps from it to index 0.
/// </summary>
public enum BundleType
{
	Invalid = -1,
	Bundle_0,
	Bundle_1,
	Bundle_2,
	Bundle_3,
	Count,
}
