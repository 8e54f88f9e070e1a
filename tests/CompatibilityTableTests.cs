/*
 * Checks CompatibilityTable's three lookups: scores for a pair of entries, the thoughts for one
 * entry, and the lines shown when two shoppers pair. Picks turns a random lookup into the set of
 * lines it can return, so a test compares which lines come up rather than their order; other test
 * classes reuse it.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class CompatibilityTableTests
{
    /// <summary>Every line that a random pick returns, drawn often enough to see them all.</summary>
    internal static HashSet<string> Picks(System.Func<string> pick)
    {
        // Three hundred draws make missing any line unlikely, and the set drops repeats, so its
        // count is the number of distinct lines.
        return new HashSet<string>(Enumerable.Range(0, 300).Select(i => pick()));
    }

    [Fact]
    public void ScoresThoughtsAndLinesComeFromTheTable()
    {
        // The score depends on argument order: (4, 5) gives 5 while (5, 4) gives 4. Entry 0 is
        // valid with itself, but (1, 0) and (11, 10) throw.
        Assert.Equal(5, CompatibilityTable.GetScore(4, 5));
        Assert.Equal(4, CompatibilityTable.GetScore(5, 4));
        Assert.Equal(4, CompatibilityTable.GetScore(3, 2));
        Assert.Equal(0, CompatibilityTable.GetScore(0, 0));
        Assert.Throws<KeyNotFoundException>(() => CompatibilityTable.GetScore(1, 0));
        Assert.Throws<KeyNotFoundException>(() => CompatibilityTable.GetScore(11, 10));

        HashSet<string> outdoors = Picks(() => CompatibilityTable.GetDialogue(1));
        // Entry 1 has eight distinct thoughts and shares none with entry 2; entries 0 and 11 have
        // none and throw.
        Assert.Equal(8, outdoors.Count);
        Assert.Contains("Man.  Working too\nmuch. I should hit\nthe beach\nthis weekend.", outdoors);
        Assert.Empty(outdoors.Intersect(Picks(() => CompatibilityTable.GetDialogue(2))));
        Assert.Throws<KeyNotFoundException>(() => CompatibilityTable.GetDialogue(0));
        Assert.Throws<KeyNotFoundException>(() => CompatibilityTable.GetDialogue(11));

        // Connection text is keyed by score, then by the first shopper's entry.
        Assert.Equal(new HashSet<string> {
            "We should totally buy matching hiking boots!  <3",
            "Come to my tent later!  <3",
            "Let's go take a long walk on the beach.  Really!  <3" },
            Picks(() => CompatibilityTable.GetConnectionText(5, 1)));
        Assert.Equal(new HashSet<string> { "You're the one for me [this week]!" },
            Picks(() => CompatibilityTable.GetConnectionText(4, 7)));
        Assert.Equal(new HashSet<string> { "I like you, but there's just no chemistry..." },
            Picks(() => CompatibilityTable.GetConnectionText(2, 3)));
        Assert.Equal(2, Picks(() => CompatibilityTable.GetConnectionText(1, 9)).Count);
        Assert.Throws<KeyNotFoundException>(() => CompatibilityTable.GetConnectionText(0, 1));
    }
}
