/*
 * Randomize must shuffle in place: sorting gives back 0 to 49, yet the order must differ.
 */
using System.Linq;
using Randomizer;
using Xunit;

public class RandomizerTests
{
    [Fact]
    public void EmbaralharMantemCadaItem()
    {
        var lugares = Enumerable.Range(0, 50).ToArray();
        lugares.Randomize();
        Assert.Equal(Enumerable.Range(0, 50), lugares.OrderBy(i => i));
        Assert.NotEqual(Enumerable.Range(0, 50), lugares);
    }
}
