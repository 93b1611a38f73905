/// <summary>
/// The three level kinds, Bank, Museum and House; UISystem branches on House and Museum.
/// </summary>
public enum GameType
{
    Bank = 0,
    Museum = 1,
    House = 2,
}
