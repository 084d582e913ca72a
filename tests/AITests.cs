using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AITests
{
    [Fact]
    public void MeilleurMove_GagneAvantDeBloquer_BloqueSinon_JoueUneCaseLibre()
    {
        AI ai = new AI();

        // O can finish the top row and X the middle one: O wins first.
        Assert.Equal(2, ai.MeilleurMove("O", new[] { "O", "O", "", "X", "X", "", "", "", "X" }));
        // O has no line to finish: it blocks X's column.
        Assert.Equal(6, ai.MeilleurMove("O", new[] { "X", "O", "", "X", "", "", "", "", "" }));

        // Nothing to win or block: any free cell, and the board is left as it was.
        string[] tableau = { "X", "O", "X", "", "", "", "", "", "" };
        int coup = ai.MeilleurMove("O", tableau);
        Assert.InRange(coup, 3, 8);
        Assert.Equal(new[] { "X", "O", "X", "", "", "", "", "", "" }, tableau);
    }
}
