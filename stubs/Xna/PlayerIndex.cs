// Stand-in for XNA (Microsoft.Xna.Framework), a host that is not rebuilt
// here: only the PlayerIndex that the library uses, in XNA's order.
namespace Microsoft.Xna.Framework
{
    public enum PlayerIndex
    {
        One,
        Two,
        Three,
        Four
    }
}
