/*
 * Read-only view of a signed-in gamer, exposing only the gamertag.
 */
namespace Quasar.GameUtils.Game
{
    public interface ISignedInGamer
    {
        string Gamertag { get; }
    }
}
