/*
 * Loads every table in-process on a reset engine host, then checks that no errors were logged and
 * that two literal ids resolve.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class TablesTest
{
	[Fact]
	public void EveryTableLoadsAndLiteralIdsResolve()
	{
		// Fixes the culture so culture-sensitive parsing behaves the same on every machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		EngineHost.Reset(Path.Combine(Path.GetTempPath(), "game-tests-tables"));
		Global.m_Language = "en";
		csvLoader.Initialize();

		Assert.Empty(EngineHost.Errors);
		Assert.Equal(8, csvLoader.m_item_sg_attribute.GetExpandSize(32000008));
		Assert.False(string.IsNullOrEmpty(csvLoader.m_string_common.GetName(70000182)));
	}
}
