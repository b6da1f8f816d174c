using Xunit;

/// <summary>The game's state is static: every test class joins this one collection, so none runs in parallel.</summary>
[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection
{
}
